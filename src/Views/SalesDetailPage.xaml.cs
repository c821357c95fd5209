using System.Windows.Controls;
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
    }
}
