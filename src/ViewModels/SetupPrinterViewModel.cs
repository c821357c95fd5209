/*
 * Keeps the printer setup list as row views, each with its own PrinterListViewItemViewModel. A row
 * is added either blank or, through the find dialog, with the chosen path. Nothing is added when
 * the dialog returns no path.
 */
using Daltevia.Constants;
using Daltevia.Views;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace Daltevia.ViewModels
{
    public partial class SetupPrinterViewModel : BindableBase
    {
        public ICommand FindPrinterDialogCommand { get; }
        public ICommand AddNewPrinterCommand { get; }

        public ObservableCollection<PrinterListViewItemPage> PrinterList { get => printerList; set => SetProperty(ref printerList, value); }

        public static string Title { get { return Properties.Resources.SetupPrinterPageTitle; } }

        ObservableCollection<PrinterListViewItemPage> printerList = new();

        public SetupPrinterViewModel()
        {
            AddNewPrinterCommand = new DelegateCommand(() => AddPrinter(""));
            FindPrinterDialogCommand = new DelegateCommand(() =>
            {
                if (PrinterListViewItemViewModel.FindPrinter() is string path) AddPrinter(path);
            });
        }

        void AddPrinter(string path)
        {
            var row = new PrinterListViewItemPage();
            // The delete callback captures this row so the row removes itself. Names use the count
            // at creation, so after deleting one of three rows the next row is again "Printer 3".
            row.DataContext = new PrinterListViewItemViewModel(() => PrinterList.Remove(row)) { PrinterName = "Printer " + (PrinterList.Count + 1), PrinterPath = path };
            PrinterList.Add(row);
        }
    }
}
