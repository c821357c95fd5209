/*
 * View model holding one Test string that raises no change notification.
 */
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System.Security.Cryptography.X509Certificates;

namespace Daltevia.ViewModels
{
    public class DualWindowModel : BindableBase
    {
        public string Test { get; set; }
    }
}
