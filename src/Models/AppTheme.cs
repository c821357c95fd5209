/*
 * Theme choices; ThemeSelectorService.SetTheme treats Default as leaving the current theme
 * unchanged.
 */
namespace Daltevia.Models
{
    public enum AppTheme
    {
        Default,
        Light,
        Dark
    }
}
