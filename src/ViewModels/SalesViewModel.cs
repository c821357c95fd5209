/*
 * Drives the sales floor. On navigation it loads the table groups from the database into
 * DataHelper and Source, selects one group, and draws that group's tables as buttons on the Canvas
 * exposed as LayoutRoot. Setting SelectedGroup triggers the redraw, and each button's command
 * navigates SalesRegion to the detail page with its table. Adding a table goes through a dialog,
 * saves through DataHelper, reloads every group and reselects the same position.
 */
using Daltevia.Contracts.Services;
using Daltevia.Models;
using Daltevia.Views;
using DalteviaHub;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media;
using Daltevia.Constants;
using Microsoft.EntityFrameworkCore;
using Prism.Ioc;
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
        /// <summary>
        /// SetProperty returns false for the same reference, so reselecting the current group does
        /// not redraw, while a reloaded group is a new object and does redraw.
        /// </summary>
        public TableGroup SelectedGroup { get => selectedGroup; set { if (SetProperty(ref selectedGroup, value)) OnTableGroupSelect(); } }

        ICollection<TableGroup> source = null!;
        Canvas layoutRoot = new();
        TableGroup selectedGroup = null!;

        public SalesViewModel()
        {
            // The clicked table travels to the detail page as the "CurrentTable" navigation
            // parameter.
            NavigateToDetailCommand = new DelegateCommand<StoreTable>(table =>
                RegisterIoc.Container.Resolve<IRegionManager>().RequestNavigate("SalesRegion", PageKeys.SalesDetail, new NavigationParameters { { "CurrentTable", table } }));
            AddTableComm = new DelegateCommand(OnAddTable);
            GroupSelectComm = new DelegateCommand<int>(OnTableGroupSelect);
        }

        /// <summary>
        /// Reads the table groups, with their tables, from the database.
        /// </summary>
        async Task GetTableGroups()
        {
            using AppDbContext db = new();
            DataHelper.tableGroup.Value = await db.TableGroups.ToListAsync();
            Source = DataHelper.tableGroup.Value;
        }

        /// <summary>
        /// Selects by position; ElementAt throws when the index is outside Source.
        /// </summary>
        void OnTableGroupSelect(int index)
        {
            SelectedGroup = Source.ElementAt(index);
        }

        /// <summary>
        /// Lays the selected group's tables on the floor, six to a row; each opens its table.
        /// </summary>
        void OnTableGroupSelect()
        {
            LayoutRoot.Children.Clear();
            int i = 0;
            foreach (var table in SelectedGroup.StoreTables)
            {
                // TableSize is cast to its enum number, so 1 gives 120 and 2 gives 160 pixels per
                // side.
                double size = 80 + 40 * (int)table.TableSize;
                var element = new Button { Content = table.TableName, Width = size, Height = size, Command = NavigateToDetailCommand, CommandParameter = table };
                if (table.TableShape == TableShapeType.Round) element.Clip = new EllipseGeometry(new Rect(0, 0, size, size));
                // Tables go six per row on a 180-pixel grid starting at 20,20; the eighth table (i
                // = 7) lands at left 200, top 200.
                Canvas.SetLeft(element, 20 + i % 6 * 180);
                Canvas.SetTop(element, 20 + i / 6 * 180);
                LayoutRoot.Children.Add(element);
                i++;
            }
        }

        async void OnAddTable()
        {
            var dialog = RegisterIoc.Container.Resolve<NewTableSetup>();
            if (dialog.ShowDialog() != true) return;
            DataHelper.InsertOrUpdateTable(SelectedGroup, new StoreTable { TableName = dialog.TableName, TableShape = dialog.TableShape, TableSize = dialog.TableSize });
            // The position is taken before reloading because the reload replaces every group
            // object, and the old SelectedGroup would not be found in the new list.
            int index = Source.ToList().IndexOf(SelectedGroup);
            await GetTableGroups();
            OnTableGroupSelect(index);
        }

        public async void OnNavigatedTo(NavigationContext navigationContext)
        {
            // An "index" parameter reselects that group, parsed from its string form; without it
            // the first group is selected.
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
        /// Returning true lets Prism reuse this instance on each navigation to the page.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
    }
}
