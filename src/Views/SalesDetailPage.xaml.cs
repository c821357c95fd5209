using System.Windows;
using System.Windows.Controls;
using DalteviaHub;
using System.Windows.Markup;
using Daltevia.ViewModels;

namespace Daltevia.Views
{
    public partial class SalesDetailPage : UserControl
    {
        /// <summary>
        /// Hands the view's panels to its view model, which waits for them when loaded.
        /// </summary>
        public SalesDetailPage()
        {
            InitializeComponent();
            var viewModel = (SalesDetailViewModel)DataContext;
            viewModel.GroupList = GroupPanel;
            viewModel.ItemGrid = ItemPanel;
        }

        /// <summary>
        /// Selects the chosen item and adds it to the table's order.
        /// </summary>
        void OnItemChosen(object sender, RoutedEventArgs e)
        {
            var viewModel = (SalesDetailViewModel)DataContext;
            viewModel.SelectedItem = (Item)((FrameworkElement)sender).DataContext;
            viewModel.ItemListInvokedCommand.Execute(viewModel);
        }
    }
}
