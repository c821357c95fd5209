/*
 * Code-behind that only loads the page's XAML through InitializeComponent.
 */
using System.Windows.Controls;

namespace Daltevia.Views
{
    public partial class OrderPage : UserControl
    {
        public OrderPage()
        {
            InitializeComponent();
        }
    }
}
