/*
 * Runs the order screen for one table. Navigation passes the table in "CurrentTable"; the view
 * model then loads that table's unpaid order and detail lines and asks the hub for the table
 * through a HubContentPublisher. Choosing an item waits until that grant arrives, adds the item
 * through OrderHelper and reloads the order. The view hands over its panels in its constructor,
 * and loading waits for them before binding the item list.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using MahApps.Metro.Controls;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Prism.Mvvm;
using Prism.Commands;
using Prism.Ioc;
using Prism.Regions;
using Prism.Unity;
using Daltevia.Constants;
using Daltevia.Models;
using DalteviaHub;
using MahApps.Metro.Controls.Dialogs;
using System.Linq.Expressions;

namespace Daltevia.ViewModels
{
    public class SalesDetailViewModel : BindableBase, INavigationAware
    {
        DelegateCommand<SalesDetailViewModel> _itemListInvoked;
        public ICommand ItemListInvokedCommand => _itemListInvoked ?? (_itemListInvoked = new DelegateCommand<SalesDetailViewModel>(OnItemListInvoked));

        /// <summary>
        /// Each read creates a new command object, unlike ItemListInvokedCommand, which is cached.
        /// </summary>
        public ICommand LoadedCommand => new DelegateCommand(LoadedExecute);

        public ICommand UnloadedCommand => new DelegateCommand(UnloadedExecute);

        public ICommand CheckoutComm => new DelegateCommand(CheckoutExec);

        /// <summary>
        /// 显示选单页
        /// </summary>
        public bool IsShowSale { get; set; }


        /// <summary>
        /// True only when the current order has at least one detail line. The setter ignores
        /// assignments; it is raised with Collection.
        /// </summary>
        public bool IsCheckout
        {
            // For example, two detail lines give true, while no order, and so a null Collection,
            // gives false.
            get { return Collection != null && Collection.Count > 0; }
            set { }
        }

        public DelegateCommand GoBackCommand { get; private set; }

        public StoreTable CurrentTable
        {
            get { return _currentTable; }
            set { SetProperty(ref _currentTable, value); }
        }

        public Order CurrentOrder
        {
            get { return _currentOrder; }
            set { SetProperty(ref _currentOrder, value); }
        }

        public ICollection<OrderDetail> Collection
        {
            get { return _collection; }
            // IsCheckout is computed from Collection, so it is raised here to make the view read
            // it again.
            set { SetProperty(ref _collection, value); RaisePropertyChanged(nameof(IsCheckout)); }
        }

        public bool IsEditMode { get; set;}

        bool HasNewUser { get; set; }

        //绑定UI控件
        public StackPanel? GroupList { get; set; }
        public ICollection<Item>? Source { get => source; set => SetProperty(ref source, value); }

        public Item? SelectedItem{ get; set; }


        public WrapPanel? ItemGrid { get; set; }

        /****** test*******/

        public GridLength LeftWidth => leftWidth;
        public GridLength RightWidth => rightWidth;
        public int LeftColumn => leftColumn;
        public int RightColumn => rightColumn;
        public bool LeftSales => leftsales;
        /*****************/

        HubContentPublisher? publisher;

        public async void OnNavigatedTo(NavigationContext navigationContext)
        {
            // Edit mode depends only on the presence of the "CurrentTable" key. Without it, no
            // order is loaded and no publisher is created.
            IsEditMode = navigationContext.Parameters.ContainsKey("CurrentTable");
            //修改
            GoBackCommand = new DelegateCommand(() => { RegisterIoc.Container.Resolve<IRegionManager>().RequestNavigate(Regions.SetupRegion, PageKeys.SetupOption); });
            // The setter of GoBackCommand raises nothing, so the view is told about the new
            // command explicitly.
            RaisePropertyChanged(nameof(GoBackCommand));
            //async load
            if (IsEditMode)
            {
                CurrentTable = (StoreTable)navigationContext.Parameters["CurrentTable"];
                //load orders
                CurrentOrder = OrderHelper.GetUnpaidOrder(CurrentTable.StoreTableId);
                Collection = CurrentOrder?.OrderDetails;
                // the hub grants the table to one POS at a time
                publisher?.Release();
                publisher = new HubContentPublisher(RegisterIoc.Container.Resolve<DevelopHub>(), "StoreTable" + CurrentTable.StoreTableId);
                await publisher.Obtain();
            }

            // Undone in OnNavigatedFrom, which sets the other font back.
            PrismApplication.Current.MainWindow.FontFamily = new FontFamily("Microsoft YaHei");
        }

        private void CheckoutExec()
        {
            // Passes the same table on to the order page in the sales region.
            RegisterIoc.Container.Resolve<IRegionManager>().RequestNavigate("SalesRegion", "OrderPage", new NavigationParameters { { "CurrentTable", CurrentTable } });
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
            PrismApplication.Current.MainWindow.FontFamily = new FontFamily("Segoe UI");
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        /// <summary>
        /// Without a table, the order and lines are cleared. Otherwise the unpaid order is looked
        /// up again, so lines just added by OrderHelper appear.
        /// </summary>
        void LoadOrder()
        {
            if (CurrentTable != null)
            {
                //看是否有未完成的单子哦
                CurrentOrder = OrderHelper.GetUnpaidOrder(CurrentTable.StoreTableId);
            }
            else
            {
                CurrentOrder = null;
            }
            Collection = CurrentOrder?.OrderDetails;

        } 

        /// <summary>
        /// Polls every 500 ms until the view has set GroupList, then binds the loaded item list as
        /// Source.
        /// </summary>
        async void LoadedExecute()
        {
            //保证在加载完成
            while (GroupList == null)
            {
                await Task.Delay(500);
            }
            //注册数据
            Source = DataHelper.items.Value;
        }

        void UnloadedExecute()
        {
            //no init & no granted
            if (publisher != null) publisher.Release();
            
        }

        /// <summary>
        /// Returns at once for a null view model. Otherwise it polls every 250 ms until a publisher
        /// exists and holds the table, which only OnNavigatedTo in edit mode sets up. It then adds
        /// SelectedItem to the current table and order.
        /// </summary>
        async void OnItemListInvoked(SalesDetailViewModel viewModel)
        {
            if (viewModel == null) return;
            //wait publish
            while (publisher == null || publisher.IsObtained == false)
            {
                await Task.Delay(250);
            }

            await OrderHelper.AddNewItem(viewModel.SelectedItem!, viewModel.CurrentTable, viewModel.CurrentOrder);

            LoadOrder();
        }

        private StoreTable _currentTable;

        private Order _currentOrder;

        private ICollection<OrderDetail> _collection;

        private ICollection<Item>? source;

        private GridLength leftWidth;
        private GridLength rightWidth;
        private int leftColumn;
        private int rightColumn;
        private bool leftsales;
    }
}
