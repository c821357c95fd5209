using System.Windows.Input;
using DalteviaHub;
using Prism.Mvvm;
using Prism.Commands;
using Prism.Ioc;
using System;
using Daltevia.Views;

namespace Daltevia.ViewModels
{
    public partial class PrinterListViewItemViewModel : BindableBase
    {
        /// <summary>
        /// Setters notify only on change, so rebinding the same name or path raises nothing.
        /// </summary>
        public string PrinterName { get => printerName; set => SetProperty(ref printerName, value); }
        public string PrinterPath { get => printerPath; set => SetProperty(ref printerPath, value); }
        public ICommand FindPrinterComm { get; }
        public ICommand DeletePrinterComm { get; }

        string printerName = "";
        string printerPath = "";

        /// <summary>
        /// removeRow takes this printer's row out of the list.
        /// </summary>
        public PrinterListViewItemViewModel(Action removeRow)
        {
            FindPrinterComm = new DelegateCommand(() => PrinterPath = FindPrinter() ?? PrinterPath);
            DeletePrinterComm = new DelegateCommand(removeRow);
        }

        /// <summary>
        /// The path of the printer chosen in FindPrinterDialog, or null when it is cancelled.
        /// </summary>
        internal static string? FindPrinter()
        {
            var dialog = RegisterIoc.Container.Resolve<FindPrinterDialog>();
            return dialog.ShowDialog() == true ? ((FindPrinterDialogModel)dialog.DataContext).Selected?.PathName : null;
        }
    }
}
