/*
 * Code-behind of the setup options page; it only loads its XAML.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace Daltevia.Views
{
    public partial class SetupOptionPage : UserControl
    {
        public SetupOptionPage()
        {
            InitializeComponent();
        }
    }
}
