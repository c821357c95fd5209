/*
 * Code-behind for one printer list entry; it only loads its XAML.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace Daltevia.Views
{
    public partial class PrinterListViewItemPage : UserControl
    {
        public PrinterListViewItemPage()
        {
            InitializeComponent();
        }
    }
}
