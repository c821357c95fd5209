/*
 * Window helpers used at start-up. They show a MahApps message dialog, place windows maximized on
 * the primary or second monitor, and turn a colour string into a brush. App puts the shell on the
 * primary monitor and the second-screen window on the other.
 */
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Media;
using Microsoft.Win32;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using Daltevia.ViewModels;

namespace Daltevia
{
    internal class FormHelper
    {
        public static async Task ShowMetroMessage(string title, string msg)
        {
            await DialogCoordinator.Instance.ShowMessageAsync(null!, title, msg,
                MessageDialogStyle.Affirmative,
                new MetroDialogSettings()
                {
                    ColorScheme = MetroDialogColorScheme.Theme
                });
        }

        /// <summary>
        /// Moving the window into the screen's working area before maximizing makes it maximize on
        /// that screen. A window that is already maximized is left where it is.
        /// </summary>
        public static void MaximizeToFirstMonitor(Window window)
        {
            var primaryScreen = Screen.PrimaryScreen.WorkingArea;
            if (window.WindowState != WindowState.Maximized)
            {
                window.Left = primaryScreen.Left;
                window.Top = primaryScreen.Top;
                window.Width = primaryScreen.Width;
                window.Height = primaryScreen.Height;
                window.WindowState = WindowState.Maximized;
            }
        }

        /// <summary>
        /// Uses the second entry of Screen.AllScreens. With a single monitor, the window keeps its
        /// size and position.
        /// </summary>
        public static void MaximizeToSecondaryMonitor(Window window)
        {
            if (window.WindowState != WindowState.Maximized &&
            Screen.AllScreens.Length > 1)
            {
                var secondaryScreen = Screen.AllScreens[1].WorkingArea;
                window.Left = secondaryScreen.Left;
                window.Top = secondaryScreen.Top;
                window.Width = secondaryScreen.Width;
                window.Height = secondaryScreen.Height;
                window.WindowState = WindowState.Maximized;
            }
        }

        /// <summary>
        /// Accepts any string ColorConverter understands; for example, "#FF8800" gives an orange
        /// solid brush. A string it cannot parse makes the converter throw.
        /// </summary>
        public static Brush GetBrushFromHex(string hex)
        {
            var co = System.Windows.Media.ColorConverter.ConvertFromString(hex);
            var brush = new System.Windows.Media.SolidColorBrush((System.Windows.Media.Color)co);
            return brush;
        }
    }
}
