using System.Windows.Controls;
using System.Windows.Markup;

namespace Daltevia.Views
{
    public partial class SalesDetailPage : UserControl
    {
        /// <summary>
        /// Code-behind only runs InitializeComponent.
        /// </summary>
        public SalesDetailPage()
        {
            InitializeComponent();
        }
    }
}
