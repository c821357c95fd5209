/*
 * Checkout of one table. On navigation it loads that table's unpaid order through OrderHelper,
 * Total sums the order's lines, and SettleComm marks the order paid and clears it from the page.
 */
using System.Linq;
using System.Windows.Input;
using DalteviaHub;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;

namespace Daltevia.ViewModels
{
    /// <summary>
    /// The checkout of a table: its unpaid order, the total, and settling it.
    /// </summary>
    public class OrderViewModel : BindableBase, INavigationAware
    {
        Order? order;

        public Order? Order
        {
            get => order;
            // Total is derived from Order, so it is raised by hand after each set.
            set { SetProperty(ref order, value); RaisePropertyChanged(nameof(Total)); }
        }

        /// <summary>
        /// Lines are present because AppDbContext auto-includes OrderDetails, and no order gives 0.
        /// Example: lines of 2 × 3.50 and 1 × 4.00 give 11.00.
        /// </summary>
        public decimal Total => Order?.OrderDetails.Sum(d => d.Quantity * d.UnitPrice) ?? 0;

        public ICommand SettleComm { get; }

        public OrderViewModel()
        {
            SettleComm = new DelegateCommand(() =>
            {
                if (Order == null) return;
                OrderHelper.Settle(Order);
                Order = null;
            });
        }

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            var table = navigationContext.Parameters["CurrentTable"] as StoreTable;
            Order = table == null ? null : OrderHelper.GetUnpaidOrder(table.StoreTableId);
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
