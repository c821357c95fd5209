/*
 * Names the pages and dialogs used as navigation keys. ShellViewModel stores them in menu item
 * tags and navigates by them, and SalesViewModel uses SalesDetail for table details, so each value
 * must match a view name known to navigation.
 */
namespace Daltevia.Constants
{
    public class PageKeys
    {
        public const string Main = "MainPage";
        public const string Setup = "SetupPage";
        public const string Sales = "SalesPage";
        public const string SalesDetail = "SalesDetailPage";
        public const string Settings = "SettingsPage";
        public const string SetupStore = "SetupStorePage";
        public const string SetupPrinter = "SetupPrinterPage";
        public const string SetupOption = "SetupOptionPage";
        public const string NotificationDialog = "NotificationDialog";
        public const string Report = "ReportPage";
        public const string PrinterListViewItem = "PrinterListViewItemPage";
    }
}
