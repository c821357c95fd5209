/*
 * Contract for opening a URL, which SystemService does through the shell.
 */
namespace Daltevia.Contracts.Services
{
    public interface ISystemService
    {
        void OpenInWebBrowser(string url);
    }
}
