/*
 * Loads the POS setup entries and their details through ISetupService when navigated to, selects
 * the first entry, and mirrors the selection's details into SelectedDetails. Invoking an entry in
 * the list navigates SetupRegion to the page named by that entry's PageName.
 */
using Daltevia.Constants;
using Daltevia.Contracts.Services;
using Prism.Ioc;
using System.Collections;
using Daltevia.Models;
using DalteviaHub;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Daltevia.ViewModels
{
    public partial class SetupViewModel : BindableBase, INavigationAware
    {
        public ICommand ListviewInvokedCommand { get; }
        public ICommand LoadedCommand { get; }
        public ICommand UnloadedCommand { get; }

        public PosSetup Selected { get => selected; set => SetProperty(ref selected, value); }
        public ICollection<PosSetupDetails> SelectedDetails { get => selectedDetails; }

        public ICollection<object> GetContentElements { get => menuitems; }

        public ObservableCollection<PosSetup> SetupData { get => dataSource; }

        /// <summary>
        /// Resolved from the container when the view model is built, so ISetupService must be
        /// registered before then.
        /// </summary>
        readonly ISetupService setupSrv = RegisterIoc.Container.Resolve<ISetupService>();
        ObservableCollection<PosSetup> dataSource = new();
        PosSetup selected = null!;
        readonly ObservableCollection<PosSetupDetails> selectedDetails = new();
        readonly ICollection<object> menuitems = new List<object>();

        public SetupViewModel()
        {
            // opens the invoked setup's page beside the list
            ListviewInvokedCommand = new DelegateCommand<IList>(items =>
            {
                // Only the first added item is used; an empty list from a deselection is ignored.
                if (items.Count > 0) RegisterIoc.Container.Resolve<IRegionManager>().RequestNavigate(Regions.SetupRegion, ((PosSetup)items[0]!).PageName);
            });
            PropertyChanged += (o, e) =>
            {
                if (e.PropertyName != nameof(Selected)) return;
                // Clearing and refilling keeps the same collection instance, so bindings to
                // SelectedDetails see the change; a null Selected leaves it empty.
                selectedDetails.Clear();
                foreach (var detail in Selected?.PosSetupDetails ?? Array.Empty<PosSetupDetails>()) selectedDetails.Add(detail);
            };
        }

        public async void OnNavigatedTo(NavigationContext navigationContext)
        {
            dataSource = new ObservableCollection<PosSetup>(await GetData());
            // SetupData has no setter, so replacing its backing collection needs an explicit
            // notification.
            RaisePropertyChanged(nameof(SetupData));
            // Expects at least one entry, since indexing an empty collection throws.
            Selected = dataSource[0];
        }

         private async Task<IEnumerable<PosSetup>> GetData()
        {
            var result = await setupSrv.GetListAsync();
            foreach (var setup in result)
            {
                // Details are fetched one entry at a time, and a null result keeps the entry's
                // existing PosSetupDetails.
                var details = await setupSrv.GetSetupDetailsAsync(setup.SetupId);
                if (details != null)
                {
                    setup.PosSetupDetails = details.ToArray();
                }
            }

            return result;
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
    }
}
