/*
 * Opens a URL through the operating system shell. UseShellExecute is set because .NET Core
 * defaults it to false, which would make Process.Start treat the URL as an executable.
 */
using System.Diagnostics;

using Daltevia.Contracts.Services;

namespace Daltevia.Services
{
    public class SystemService : ISystemService
    {
        public void OpenInWebBrowser(string url)
        {
            Process.Start(new ProcessStartInfo(url) { UseShellExecute = true });
        }
    }
}
