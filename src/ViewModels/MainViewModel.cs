/*
 * Store name captured once at creation; it is empty when no store info is loaded.
 */
using Prism.Commands;
using Prism.Mvvm;

namespace Daltevia.ViewModels
{
    public class MainViewModel : BindableBase
    {
        public string StoreName { get; set; } = Daltevia.DataHelper.storeInfo.Value?.StoreName ?? "";
    }
}
