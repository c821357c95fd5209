/*
 * Code-behind of the sales page, which only loads its XAML.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace Daltevia.Views
{
    public partial class SalesPage : UserControl
    {
        public SalesPage()
        {
            InitializeComponent();
        }
    }
}
