using System;

namespace Prism.Regions
{
    /// <summary>
    /// Strongly typed extensions for <see cref="IRegionNavigationService"/>.
    /// </summary>
    public static class IRegionNavigationServiceExtensions
    {
        /// <summary>
        /// Determines whether the region can navigate to the target.
        /// </summary>
        /// <param name="navigationService">The <see cref="IRegionNavigationService" />.</param>
        /// <param name="target">The navigation target.</param>
        /// <returns>True if content can navigate in the target uri string.</returns>
        public static bool CanNavigate(this IRegionNavigationService navigationService, string target)
        {
            // The target is parsed as a relative URI, so a view name such as "SalesPage" works,
            // while an absolute URI string throws UriFormatException. No navigation parameters are
            // passed.
            return navigationService.CanNavigate(new Uri(target, UriKind.Relative), null);
        }

        /// <summary>
        /// Navigates to the target unless it is the page shown now. A NavigationParameters parameter
        /// is handed to the target.
        /// </summary>
        public static void Navigate(this IRegionNavigationService navigationService, string target, object? parameter)
        {
            if (navigationService.CanNavigate(target))
            {
                navigationService.RequestNavigate(new Uri(target, UriKind.Relative), parameter as NavigationParameters);
            }
        }
    }
}
