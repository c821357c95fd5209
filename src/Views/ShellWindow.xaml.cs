/*
 * Main window of the app. App gives it the second-screen window, and the window asks for
 * confirmation to exit when it is minimized.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;

namespace Daltevia.Views
{
    public partial class ShellWindow : MetroWindow
    {
        /// <summary>
        /// Set by App before the second screen is shown; it is null until then.
        /// </summary>
        public DualWindow? dualScreen;

        public ShellWindow()
        {
            InitializeComponent();
            this.StateChanged += async (o, a) =>
            {
                if (WindowState == WindowState.Minimized)
                {
                    // Confirming closes the window; any other answer leaves it minimized.
                    switch (await DialogCoordinator.Instance.ShowMessageAsync(this, "退出应用程序", "收银服务将在后台继续运行，如果你再次打开APP，服务将重新开始", MessageDialogStyle.AffirmativeAndNegative))
                    {
                        case MessageDialogResult.Affirmative:
                            Close();
                            break;
                        default:
                            break;
                    }

                }
            };
        }
    }
}
