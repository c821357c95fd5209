/*
 * Printer search dialog window. Its OK handler sets DialogResult to true, which closes a window
 * shown with ShowDialog and reports acceptance.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System.Windows.Markup;
using Unity;

namespace Daltevia.Views
{
    public partial class FindPrinterDialog : MetroWindow
    {
        [Dependency]
        public string PrinterPath { get; }

        public FindPrinterDialog()
        {
            InitializeComponent();
        }

        void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }
    }
}
