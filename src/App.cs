using System;
using System.CodeDom.Compiler;
using System.Windows;
using Prism.Ioc;
using Prism.Services.Dialogs;
using Prism.Unity;
using Daltevia.Views;
using System.Diagnostics;
using Daltevia.ViewModels;
using MahApps.Metro.Controls.Dialogs;
using MahApps.Metro.Controls;
using Microsoft.Extensions.Configuration;
using Daltevia.Contracts.Services;
using Daltevia.Models;
using Daltevia.Services;

namespace Daltevia
{
    public partial class App : PrismApplication
    {
        protected override Window CreateShell()
        {
            return Container.Resolve<ShellWindow>();
        }

        protected override async void OnInitialized()
        {
            var shell = (ShellWindow)MainWindow;
            Container.Resolve<IThemeSelectorService>().InitializeTheme();
            shell.Title = this.Resources["TitleName"] as string;
            if (!DataHelper.initConfig())
            {
# if !DEBUG
                await FormHelper.ShowMetroMessage("Ошибка", "Файл конфигурации не обнаружен");
                Current.Shutdown(-1);
                return;
#endif
            }
            bool manualSetup = (bool)this.Resources["ManualSetup"];
            bool setupByNetwork = (bool)this.Resources["SetupByNetwork"];

            if (manualSetup)
            {
                try
                {
                    if (setupByNetwork)
                    {
                        await Container.Resolve<DevelopHub>().Connect(DataHelper.posInfo.Value.HubAddr);
                    }
                    else
                    {
                        Container.Resolve<DevelopHub>().UseFiddlerProxy();
                        await Container.Resolve<DevelopHub>().Connect();
                    }
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.Message);
                    MessageBox.Show(string.Format("Не удалось подключиться к серверу {0}", DataHelper.posInfo.Value.HubAddr), "Ошибка подключения");
#                   if !DEBUG
                    Current.Shutdown(-1);
#                   endif
                    return;
                }
                //setup?
                if (!DataHelper.posInfo.Value.Initalized)
                {
                    await Container.Resolve<IDialogService>().ShowDialogAsync("SetupDialog");
                    // the new POS is used from the next start
                    Current.Shutdown();
                    return;
                }
            }

            
            

            shell.dualScreen = Container.Resolve<DualWindow>();
            FormHelper.MaximizeToFirstMonitor(shell);
            base.OnInitialized();
            FormHelper.MaximizeToSecondaryMonitor(shell.dualScreen);
            shell.dualScreen.Show();
        }

        protected override void OnStartup(StartupEventArgs e)
        {
            DataHelper.posInfo.PropertyChanged += (o, v) =>
            {
                if (v.PropertyName == "Value")
                {
                    DalteviaHub.PosInfo pi = DataHelper.posInfo.Value;
                    Resources["PosName"] = pi.PosName;
                    Resources["StoreModeMax"] = pi.PosMode == DalteviaHub.PosMode.Senior;
                }
            };

            DataHelper.storeInfo.PropertyChanged += (o, v) =>
            {
                if (v.PropertyName == "Value" && DataHelper.storeInfo.Value != null)
                {
                    DalteviaHub.StoreInfo si = DataHelper.storeInfo.Value;
                    Resources["ThemeColor"] = FormHelper.GetBrushFromHex(si.StoreThemeColor);
                    Resources["BusinessDate"] = string.Format("营业日：{0}", si.BusinessDate.ToShortDateString());
                    Resources["StoreName"] = si.StoreName;
                    Resources["Tel"] = string.Format("电话 : {0}", si.Tel);
                    Resources["Slogan"] = si.Slogan;
                }
            };

            base.OnStartup(e);
        }

        protected override void RegisterTypes(IContainerRegistry containerRegistry)
        {
            RegisterIoc.Container = Container;
            //services
            containerRegistry.RegisterSingleton<IThemeSelectorService, ThemeSelectorService>();
            containerRegistry.Register<ISystemService, SystemService>();
            containerRegistry.Register<IApplicationInfoService, ApplicationInfoService>();
            containerRegistry.Register<ISetupService, SetupService>();
            containerRegistry.RegisterInstance(new ConfigurationBuilder().AddJsonFile(System.IO.Path.Combine(AppContext.BaseDirectory, "appsettings.json")).Build().GetSection(nameof(AppConfig)).Get<AppConfig>()!);

            //shell
            containerRegistry.RegisterForNavigation<ShellWindow>();

            //forms
            containerRegistry.RegisterDialog<NotificationDialogPage, NotificationDialogViewModel>("NotificationDialog");

            //views
            containerRegistry.RegisterForNavigation<SettingsPage>();
            containerRegistry.RegisterForNavigation<NotificationDialogPage>();
            containerRegistry.Register<FindPrinterDialog>();
            containerRegistry.Register<AddNewItemDialog>();

            //user pages
            containerRegistry.RegisterForNavigation<SetupPage>();
            containerRegistry.RegisterForNavigation<DualWindow>();
            containerRegistry.RegisterForNavigation<SalesPage>();
            containerRegistry.RegisterForNavigation<SalesDetailPage>();
            containerRegistry.RegisterForNavigation<SetupStorePage>();
            containerRegistry.RegisterForNavigation<SetupPrinterPage>();
            containerRegistry.RegisterForNavigation<SetupOptionPage>();
            containerRegistry.RegisterForNavigation<OrderPage>();
            containerRegistry.Register<NewTableSetup>();
            containerRegistry.RegisterDialog<PosSetup>("SetupDialog");
            containerRegistry.Register<FindPrinterDialog>();

            containerRegistry.RegisterSingleton<DevelopHub>();
            //dual screen
            containerRegistry.RegisterForNavigation<MainPage>();

            containerRegistry.RegisterForNavigation<ReportPage>();
        }
    }
}
