/*
 * Edits the store details. The constructor copies them from DataHelper's cached StoreInfo, or from
 * a blank one, into four bound properties. SaveComm writes them back and hands the object to
 * DataHelper.SaveStoreInfo.
 */
using Daltevia.Constants;
using Prism.Commands;
using Prism.Mvvm;
using Prism.Regions;
using System.Windows.Input;

namespace Daltevia.ViewModels
{
    public partial class SetupStoreViewModel : BindableBase
    {
        public ICommand SaveComm { get; }
        public string StoreName { get => storeName; set => SetProperty(ref storeName, value); }
        public string PhoneNumber { get => phoneNumber; set => SetProperty(ref phoneNumber, value); }
        public string ABN { get => aBN; set => SetProperty(ref aBN, value); }
        public string Address { get => address; set => SetProperty(ref address, value); }

        string storeName;
        string phoneNumber;
        string aBN;
        string address;

        public SetupStoreViewModel()
        {
            var info = DataHelper.storeInfo.Value ?? new DalteviaHub.StoreInfo();
            // Fields are set directly because nothing is bound yet that would need change
            // notifications.
            storeName = info.StoreName;
            phoneNumber = info.Tel;
            aBN = info.Abn;
            address = info.Address;
            SaveComm = new DelegateCommand(() =>
            {
                // The cached object is looked up again at save time, so edits land on the one
                // present then, or on a new one if none exists.
                var store = DataHelper.storeInfo.Value ?? new DalteviaHub.StoreInfo();
                store.StoreName = StoreName;
                store.Tel = PhoneNumber;
                store.Abn = ABN;
                store.Address = Address;
                DataHelper.SaveStoreInfo(store);
            });
        }
    }
}
