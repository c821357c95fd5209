namespace Daltevia.Constants
{
    /// <summary>
    /// These strings are the navigation keys, so each must match the name its view was registered
    /// under.
    /// </summary>
    public class PageKeys
    {
        public const string Main = "Main";
        public const string Setup = "Setup";
        public const string Sales = "Sales";
        public const string SalesDetail = "SalesDetail";
        public const string Settings = "Settings";
        public const string SetupStore = "SetupStore";
        public const string SetupPrinter = "SetupPrinter";
        public const string SetupOption = "SetupOption";
        public const string NotificationDialog = "NotificationDialog";
        public const string Report = "Report";
        public const string PrinterListViewItem = "PrinterListViewItem";
    }
}
