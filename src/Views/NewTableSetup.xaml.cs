/*
 * Dialog for a new table. Its name, shape and size are read from its controls after OK closes it
 * with a true DialogResult.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Markup;
using MahApps.Metro.Controls;
using DalteviaHub;

namespace Daltevia.Views
{
    public partial class NewTableSetup : MetroWindow
    {
        public NewTableSetup()
        {
            InitializeComponent();
        }

        void OnOk(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
        }

        public string TableName => TableNameBox.Text;

        /// <summary>
        /// The shape is the combo box position cast to the enum, so the list order must follow the
        /// enum order. With no selection, the index is -1.
        /// </summary>
        public TableShapeType TableShape
        {
            get
            {
                return (TableShapeType)tableShapeSelection.SelectedIndex;
            }
            set
            {
                tableShapeSelection.SelectedIndex = (int)value;
            }
        }

        public TableSizeType TableSize
        {
            get
            {
                return (TableSizeType)tableSizeSelection.SelectedIndex;
            }
            set
            {
                tableSizeSelection.SelectedIndex = (int)value;
            }
        }
    }
}
