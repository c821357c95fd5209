/*
 * Runs the shell's hamburger menus, whose items hold a page key in Tag. Choosing an item navigates
 * the Main region to that key through the region's navigation service. The main page is opened and
 * selected when the shell loads, and back navigation goes through the region's journal.
 */
using MahApps.Metro.Controls;
using Daltevia.Constants;
using Daltevia.Contracts.Services;
using Prism.Commands;
using Prism.Ioc;
using Prism.Mvvm;
using Prism.Regions;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;
using Daltevia.Views;
using DalteviaHub;
using Microsoft.Extensions.DependencyInjection;
using Daltevia.Models;

namespace Daltevia.ViewModels
{
    public partial class ShellViewModel : BindableBase
    {
        public HamburgerMenuItem SelectedMenuItem { get => selectedMenuItem; set => SetProperty(ref selectedMenuItem, value); }
        public HamburgerMenuItem SelectedOptionsMenuItem { get => selectedOptionsMenuItem; set => SetProperty(ref selectedOptionsMenuItem, value); }

        public ObservableCollection<HamburgerMenuItem> MenuItems => menuItems;

        public ObservableCollection<HamburgerMenuItem> OptionMenuItems => optionMenuItems;

        /// <summary>
        /// A new command is created on every read, so raising PropertyChanged for it makes bindings
        /// fetch a fresh one whose CanGoBack reflects the journal after navigation.
        /// </summary>
        public DelegateCommand GoBackCommand => new DelegateCommand(OnGoBack, CanGoBack);

        public ICommand LoadedCommand { get; }
        public ICommand UnloadedCommand { get; }

        public ICommand MenuItemInvokedCommand { get; }
        public ICommand OptionsMenuItemInvokedCommand { get; }

        private async void OnLoaded()
        {
            _navigationService.Navigate(PageKeys.Main, null);
            // The main item's Tag is set only here, so it gets its page key once the shell has
            // loaded.
            mainMenuItem.Tag = PageKeys.Main;
            SelectedMenuItem = mainMenuItem;
        }

        readonly IRegionManager _regionManager = RegisterIoc.Container.Resolve<IRegionManager>();

        /// <summary>
        /// Read afresh from the region manager on each use, so the Main region has to be registered
        /// by the time it is first used.
        /// </summary>
        IRegionNavigationService _navigationService => _regionManager.Regions[Regions.Main].NavigationService;

        HamburgerMenuItem selectedMenuItem = null!;
        HamburgerMenuItem selectedOptionsMenuItem = null!;

        readonly HamburgerMenuGlyphItem mainMenuItem = new() { Label = Properties.Resources.ShellMainPage, Glyph = "\uE80F" };

        readonly ObservableCollection<HamburgerMenuItem> menuItems;

        readonly ObservableCollection<HamburgerMenuItem> optionMenuItems = new()
        {
            new HamburgerMenuGlyphItem { Label = Properties.Resources.ShellSettingsPage, Glyph = "\uE713", Tag = PageKeys.Settings },
        };

        public ShellViewModel()
        {
            menuItems = new()
            {
                mainMenuItem,
                new HamburgerMenuGlyphItem { Label = Properties.Resources.ShellSalesPage, Glyph = "\uE7BF", Tag = PageKeys.Sales },
                new HamburgerMenuGlyphItem { Label = Properties.Resources.ShellSetupPage, Glyph = "\uE90F", Tag = PageKeys.Setup },
                new HamburgerMenuGlyphItem { Label = Properties.Resources.ShellReportPage, Glyph = "\uE9D2", Tag = PageKeys.Report },
            };
            LoadedCommand = new DelegateCommand(OnLoaded);
            // each menu clears the other's selection, so that its entries can be chosen again
            MenuItemInvokedCommand = new DelegateCommand(() =>
            {
                if (SelectedMenuItem == null) return;
                SelectedOptionsMenuItem = null!;
                Navigate(SelectedMenuItem);
            });
            OptionsMenuItemInvokedCommand = new DelegateCommand(() =>
            {
                if (SelectedOptionsMenuItem == null) return;
                SelectedMenuItem = null!;
                Navigate(SelectedOptionsMenuItem);
            });
        }

        void Navigate(HamburgerMenuItem item)
        {
            // Tag must hold a page key; mainMenuItem gets its key in OnLoaded.
            _navigationService.Navigate(item.Tag!.ToString()!, null);
            RaisePropertyChanged(nameof(GoBackCommand));
        }

        void OnGoBack()
        {
            // Going back also refreshes the command, since the journal may now be at its start.
            _navigationService.Journal.GoBack();
            RaisePropertyChanged(nameof(GoBackCommand));
        }

        bool CanGoBack() => _navigationService.Journal.CanGoBack;
    }
}
