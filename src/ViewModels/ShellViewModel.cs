using MahApps.Metro.Controls;
using Daltevia.Constants;
using Daltevia.Contracts.Services;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Events;
using Prism.Regions;
using System.Collections.ObjectModel;
using System.Windows.Controls;
using System.Windows.Input;
using Daltevia.Views;
using PobleHub;
using PobleHub.Model;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Daltevia.Models;

namespace Daltevia.ViewModels
{
    public partial class ShellViewModel : BindableBase
    {
        /// <summary>
        /// Primary and options menus keep separate selections.
        /// </summary>
        public HamburgerMenuItem SelectedMenuItem { get => selectedMenuItem; set => SetProperty(ref selectedMenuItem, value); }
        public HamburgerMenuItem SelectedOptionsMenuItem { get => selectedOptionsMenuItem; set => SetProperty(ref selectedOptionsMenuItem, value); }

        public ObservableCollection<HamburgerMenuItem> MenuItems => menuItems;

        public ObservableCollection<HamburgerMenuItem> OptionMenuItems => optionMenuItems;

        /// <summary>
        /// A new command is created on each read of this property.
        /// </summary>
        public DelegateCommand GoBackCommand => new DelegateCommand(OnGoBack, CanGoBack);

        public ICommand LoadedCommand { get; }
        public ICommand UnloadedCommand { get; }

        public ICommand MenuItemInvokedCommand { get; }
        public ICommand OptionsMenuItemInvokedCommand { get; }

        /// <summary>
        /// Navigates to Main first and only then tags and selects the matching menu item, so the
        /// highlighted entry agrees with the page shown.
        /// </summary>
        private async void OnLoaded()
        {
            _navigationService.Navigate(PageKeys.Main, null);
            _Selected.Tag = PageKeys.Main;
            SelectedMenuItem = _Selected;
        }
    }
}
