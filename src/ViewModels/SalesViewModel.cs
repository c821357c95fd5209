using NetworkClient;
using Daltevia.Contracts.Services;
using Daltevia.Models;
using Daltevia.Views;
using PobleHub;
using PobleHub.Model;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;

namespace Daltevia.ViewModels
{
    public partial class SalesViewModel : BindableBase, INavigationAware
    {
        public ICommand NavigateToDetailCommand { get; }
        public ICommand AddTableComm { get; }

        public ICommand GroupSelectComm { get; }

        public ICollection<TableGroup> Source { get => source; set { SetProperty(ref source, value); } }
        public Canvas LayoutRoot { get => layoutRoot; set { SetProperty(ref layoutRoot, value); } }
        public TableGroup SelectedGroup { get => selectedGroup; set { if (SetProperty(ref selectedGroup, value)) OnTableGroupSelect(); } }

        /// <summary>
        /// Loads the table groups before selecting one, because selection indexes into them. An
        /// "index" parameter picks that group and must parse as an integer. Without it, group 0 is
        /// selected through the command.
        /// </summary>
        public async void OnNavigatedTo(NavigationContext navigationContext)
        {
            var index = navigationContext.Parameters.FirstOrDefault(item => item.Key == "index");
            if (index.Key != null)
            {
                await GetTableGroups();
                OnTableGroupSelect(int.Parse(index.Value.ToString()));
                return;
            }

            await GetTableGroups();

            GroupSelectComm.Execute(0);
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        /// <summary>
        /// Returning true lets Prism reuse this instance on every navigation here, so OnNavigatedTo
        /// reloads the groups each time.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
    }
}
