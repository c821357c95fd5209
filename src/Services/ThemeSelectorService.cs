/*
 * Applies MahApps app themes and remembers the choice in user settings. InitializeTheme restores
 * the saved theme at startup. SetTheme registers and switches themes and saves the name.
 * GetCurrentTheme reads back which registered theme's resources are merged into the application.
 * SetTheme neither applies nor saves Default.
 */
using System.Linq;
using MahApps.Metro;
using Microsoft.Win32;

using Daltevia.Constants;
using Daltevia.Contracts.Services;
using Daltevia.Models;
using Daltevia.Properties;

namespace Daltevia.Services
{
    public class ThemeSelectorService : IThemeSelectorService
    {
        public void InitializeTheme()
        {
            AppTheme savedTheme;
            // When the saved setting does not parse as an AppTheme, GetDefaultTheme supplies
            // Default, which SetTheme ignores, so the existing theme stays.
            if (System.Enum.TryParse(Settings.Default.SelectedAppTheme, out savedTheme))
            {
                SetTheme(savedTheme);
            }
            else
            {
                SetTheme(GetDefaultTheme());
            }
        }

        public void SetTheme(AppTheme theme)
        {
            if (theme != AppTheme.Default)
            {
                // Registers the theme on first use from its resource dictionary; for example, Dark
                // loads /Resources/Theme.Dark.xaml.
                if (ThemeManager.AppThemes.All(a => a.Name != theme.ToString()))
                {
                    ThemeManager.AddAppTheme(theme.ToString(), new System.Uri("/Resources/Theme." + theme.ToString() + ".xaml", System.UriKind.Relative));
                }

                Theme currentTheme = ThemeManager.GetAppTheme(theme.ToString());
                // The theme being replaced is the first registered theme with a different name.
                Theme otherTheme = ThemeManager.AppThemes.FirstOrDefault(a => a.Name != theme.ToString());
                ThemeManager.ChangeAppTheme(System.Windows.Application.Current, currentTheme, otherTheme);
                // Saving the name here is what lets InitializeTheme restore the choice at the next
                // start.
                Settings.Default.SelectedAppTheme = theme.ToString();
                Settings.Default.Save();
            }
        }

        /// <summary>
        /// Light is checked before Dark; if neither is applied to the application, Default is reported.
        /// </summary>
        public AppTheme GetCurrentTheme()
        {
            // A theme counts as applied when its resource dictionary is among the application's
            // merged dictionaries; the type pattern also rejects a null lookup.
            var applied = System.Windows.Application.Current.Resources.MergedDictionaries;
            if (ThemeManager.GetAppTheme(AppTheme.Light.ToString()) is Theme light && applied.Contains(light.Resources))
            {
                return AppTheme.Light;
            }

            if (ThemeManager.GetAppTheme(AppTheme.Dark.ToString()) is Theme dark && applied.Contains(dark.Resources))
            {
                return AppTheme.Dark;
            }

            return AppTheme.Default;
        }

        private AppTheme GetDefaultTheme()
        {
            return AppTheme.Default;
        }
    }
}
