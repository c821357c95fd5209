/*
 * Code-behind for the second-screen window; it only loads its XAML.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace Daltevia
{
    public partial class DualWindow : Window
    {
        public DualWindow()
        {
            InitializeComponent();
        }
    }
}
