/*
 * Dialog window for a new item. OK sets DialogResult to true, which closes a window opened with
 * ShowDialog and reports acceptance.
 */
using MahApps.Metro.Controls;
using System.Windows.Markup;
using DalteviaHub;
using System.Windows;

namespace Daltevia.Views
{
    public partial class AddNewItemDialog : MetroWindow
    {
        public Item item { get; set; }

        public AddNewItemDialog()
        {
            InitializeComponent();
        }

        void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
