/*
 * Settings page view model. On navigation it reads the app version and current theme from services
 * resolved through RegisterIoc.Container. A theme choice goes straight to the theme service. The
 * privacy command opens the PrivacyStatement address from AppConfig, which App loads from
 * appsettings.json.
 */
using System.Windows.Input;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using MahApps.Metro.Controls.Dialogs;
using Daltevia.Models;
using Daltevia.Contracts.Services;
using Prism.Ioc;

namespace Daltevia.ViewModels
{
    public class SettingsViewModel : BindableBase, INavigationAware
    {
        private AppTheme _theme;
        public AppTheme Theme
        {
            get { return _theme; }
            set { SetProperty(ref _theme, value); }
        }

        private string _versionDescription;
        public string VersionDescription
        {
            get { return _versionDescription; }
            set { SetProperty(ref _versionDescription, value); }
        }

        DelegateCommand<AppTheme>? _setThemeCommand;
        public ICommand SetThemeCommand =>
            _setThemeCommand ?? (_setThemeCommand = new DelegateCommand<AppTheme>(OnSetTheme));

        DelegateCommand? _privacyStatementCommand;
        public ICommand PrivacyStatementCommand =>
            _privacyStatementCommand ?? (_privacyStatementCommand = new DelegateCommand(OnPrivacyStatement));

        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            // For example, display name N and version V give "N - V".
            VersionDescription = $"{Properties.Resources.AppDisplayName} - {RegisterIoc.Container.Resolve<IApplicationInfoService>().GetVersion()}";
            // Read on each visit, so the view shows the theme in effect even if it was changed
            // elsewhere.
            Theme = RegisterIoc.Container.Resolve<IThemeSelectorService>().GetCurrentTheme();
        }

        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }

        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }

        private void OnSetTheme(AppTheme obj)
        {
            // Theme is not updated here; it is read again on the next navigation to the page.
            RegisterIoc.Container.Resolve<IThemeSelectorService>().SetTheme(obj);
        }

        private void OnPrivacyStatement()
        {
            RegisterIoc.Container.Resolve<ISystemService>().OpenInWebBrowser(RegisterIoc.Container.Resolve<AppConfig>().PrivacyStatement);
        }

        private bool _leftsales;
        public bool LeftSales
        {
            get { return _leftsales; }
            set { SetProperty(ref _leftsales, value); }
        }
    }
}
