/*
 * Code-behind of the settings page, which only loads its XAML.
 */
using System.Windows.Controls;
using System.Windows.Markup;

namespace Daltevia.Views
{
    public partial class SettingsPage : UserControl
    {
        public SettingsPage()
        {
            InitializeComponent();
        }
    }
}
