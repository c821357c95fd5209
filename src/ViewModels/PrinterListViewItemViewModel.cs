using PobleHub.Model;
using System.Windows.Input;
using PobleHub;
using Prism.Mvvm;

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
    }
}
