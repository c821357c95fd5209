/*
 * Setup dialog for this POS. It shows the loaded POS name, hub address and mode, and OK writes
 * them back, marks the POS as set up and saves it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;
using MahApps.Metro.Controls;
using System.Windows.Markup;
using MahApps.Metro.Controls.Dialogs;
using DalteviaHub;

namespace Daltevia.Views
{
    public partial class PosSetup : MetroWindow
    {
        public PosSetup()
        {
            InitializeComponent();
            // Needs DataHelper.posInfo to be loaded already. The position in the mode box matches
            // the PosMode value.
            PosInfo pos = DataHelper.posInfo.Value;
            PosNameBox.Text = pos.PosName;
            HubAddrBox.Text = pos.HubAddr;
            PosModeBox.SelectedIndex = (int)pos.PosMode;
        }

        /// <summary>
        /// Saves this POS as set up.
        /// </summary>
        void OnOk(object sender, RoutedEventArgs e)
        {
            PosInfo pos = DataHelper.posInfo.Value;
            pos.PosName = PosNameBox.Text;
            pos.HubAddr = HubAddrBox.Text;
            pos.PosMode = (PosMode)PosModeBox.SelectedIndex;
            pos.Initalized = true;
            DataHelper.SavePosInfo(pos);
            DialogResult = true;
        }

        public void NumberValidationTextBox(object sender, TextCompositionEventArgs e)
        {

            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex("[^0-9]+");

            // Typed text containing any non-digit is marked handled and so is not entered; for
            // example, "7" passes and "a" is dropped.
            e.Handled = regex.IsMatch(e.Text);

        }
    }
}
