namespace Daltevia.Properties {
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        public static Settings Default { get; } = (Settings)Synchronized(new Settings());

        [global::System.Configuration.UserScopedSetting]
        [global::System.Configuration.DefaultSettingValue("")]
        public string SelectedAppTheme {
            get { return (string)this[nameof(SelectedAppTheme)]; }
            set { this[nameof(SelectedAppTheme)] = value; }
        }
    }
}
