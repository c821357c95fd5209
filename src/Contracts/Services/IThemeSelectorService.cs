/*
 * Contract for applying, restoring and reading the application theme, implemented by
 * ThemeSelectorService.
 */
using Daltevia.Models;

namespace Daltevia.Contracts.Services
{
    public interface IThemeSelectorService
    {
        void InitializeTheme();

        void SetTheme(AppTheme theme);

        AppTheme GetCurrentTheme();
    }
}
