/*
 * Code-behind of the printer setup page; it only loads its XAML.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace Daltevia.Views
{
    public partial class SetupPrinterPage : UserControl
    {
        public SetupPrinterPage()
        {
            InitializeComponent();
        }
    }
}
