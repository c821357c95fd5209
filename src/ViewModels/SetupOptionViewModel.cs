using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Daltevia.Views;
using DalteviaHub;
using Prism.Commands;
using Prism.Ioc;
using Prism.Mvvm;

namespace Daltevia.ViewModels
{
    public class SetupOptionViewModel : BindableBase
    {
        public Prop<ICollection<Item>> Items => DataHelper.items;

        public ICommand AddItemComm { get; }

        public SetupOptionViewModel()
        {
            AddItemComm = new DelegateCommand(AddItem);
        }

        void AddItem()
        {
            var item = NewItem();
            var dialog = RegisterIoc.Container.Resolve<AddNewItemDialog>();
            dialog.item = item;
            dialog.DataContext = item;
            if (dialog.ShowDialog() == true) Store(item);
        }

        /// <summary>
        /// A new item in the default category, numbered after the items there are.
        /// </summary>
        internal static Item NewItem()
        {
            using AppDbContext db = new();
            return DataHelper.GenerateNewItem(db.Categories.First(), DataHelper.items.Value.Count + 1);
        }

        /// <summary>
        /// Stores the item and lists it, for this page and the sales page.
        /// </summary>
        internal static void Store(Item item)
        {
            DataHelper.InsertOrUpdateItem(item);
            DataHelper.items.Value = DataHelper.items.Value.Append(item).ToList();
        }
    }
}
