// Stand-in for MahApps.Metro, which the package registry does not serve: MetroWindow, the hamburger
// menu items, the message dialogs (shown as plain message boxes) and the ThemeManager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro
{
    public class Theme
    {
        public Theme(string name, ResourceDictionary resources)
        {
            Name = name;
            Resources = resources;
        }

        public string Name { get; }

        public ResourceDictionary Resources { get; }
    }

    public static class ThemeManager
    {
        static readonly List<Theme> appThemes = new();

        public static IEnumerable<Theme> AppThemes => appThemes;

        public static void AddAppTheme(string name, Uri resourceAddress)
        {
            appThemes.Add(new Theme(name, new ResourceDictionary { Source = resourceAddress }));
        }

        /// <summary>
        /// Null when no theme of that name was added.
        /// </summary>
        public static Theme? GetAppTheme(string name) => appThemes.FirstOrDefault(t => t.Name == name);

        /// <summary>
        /// Takes the old theme's dictionary out of the application's resources and puts the new one in.
        /// </summary>
        public static void ChangeAppTheme(Application app, Theme newTheme, Theme? oldTheme)
        {
            var dictionaries = app.Resources.MergedDictionaries;
            if (oldTheme != null) dictionaries.Remove(oldTheme.Resources);
            if (!dictionaries.Contains(newTheme.Resources)) dictionaries.Add(newTheme.Resources);
        }
    }
}

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// A plain Window here with nothing added, unlike MahApps, whose MetroWindow draws its own
    /// title bar and hosts the message dialogs.
    /// </summary>
    public class MetroWindow : Window
    {
    }

    public class HamburgerMenuItem
    {
        public string? Label { get; set; }

        public object? Tag { get; set; }
    }

    public class HamburgerMenuGlyphItem : HamburgerMenuItem
    {
        public string? Glyph { get; set; }
    }

    public class HamburgerMenuImageItem : HamburgerMenuItem
    {
        public ImageSource? Thumbnail { get; set; }
    }
}

namespace MahApps.Metro.Controls.Dialogs
{
    public enum MessageDialogStyle
    {
        Affirmative,
        AffirmativeAndNegative
    }

    public enum MessageDialogResult
    {
        Negative,
        Affirmative
    }

    public enum MetroDialogColorScheme
    {
        Theme,
        Accented,
        Inverted
    }

    public class MetroDialogSettings
    {
        public MetroDialogColorScheme ColorScheme { get; set; }
    }

    public class DialogCoordinator
    {
        public static DialogCoordinator Instance { get; } = new();

        public Task<MessageDialogResult> ShowMessageAsync(object context, string title, string message,
            MessageDialogStyle style = MessageDialogStyle.Affirmative, MetroDialogSettings? settings = null)
        {
            var buttons = style == MessageDialogStyle.AffirmativeAndNegative ? MessageBoxButton.OKCancel : MessageBoxButton.OK;
            // Shows a blocking MessageBox, ignores context and settings, and returns a finished
            // task. MahApps instead shows a dialog inside the window tied to context and completes
            // when it closes.
            return Task.FromResult(MessageBox.Show(message, title, buttons) == MessageBoxResult.OK ? MessageDialogResult.Affirmative : MessageDialogResult.Negative);
        }
    }
}
