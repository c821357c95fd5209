/*
 * Tests the setup screens. SetupViewModel loads its list through an ISetupService taken from
 * RegisterIoc.Container, fills it asynchronously and selects the first setup with its details.
 * SetupStoreViewModel saves the store and raises a change on DataHelper.storeInfo. A new menu item
 * is both stored and added to DataHelper.items. The store test also covers a save made when no
 * store info is loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using Daltevia.Contracts.Services;
using Daltevia.Services;
using Daltevia.ViewModels;
using DalteviaHub;
using Prism.Regions;
using Prism.Unity;
using Xunit;

namespace Daltevia.Tests
{
    public class SetupTests
    {
        [Fact]
        public async Task SetupListShowsTheSeededSetupsAndTheFirstOnesDetails()
        {
            // A container holding only the setup service must be set in RegisterIoc.Container
            // before the view model is created.
            var container = new UnityContainerExtension();
            container.Register(typeof(ISetupService), typeof(SetupService));
            RegisterIoc.Container = container;
            var setup = new SetupViewModel();
            var raised = new List<string?>();
            setup.PropertyChanged += (o, e) => raised.Add(e.PropertyName);
            setup.OnNavigatedTo(new NavigationContext(new Uri("SetupPage", UriKind.Relative), null));
            // Loading finishes asynchronously; this polls up to five seconds until a setup is
            // selected.
            for (int i = 0; i < 100 && setup.Selected == null; i++) await Task.Delay(50);

            Assert.Contains(nameof(SetupViewModel.SetupData), raised);
            Assert.Equal(new[] { "Store", "Printers", "Options" }, setup.SetupData.Select(s => s.Name));
            Assert.Same(setup.SetupData[0], setup.Selected);
            Assert.Equal("SetupStorePage", setup.Selected.PageName);
            Assert.NotEmpty(setup.SelectedDetails);
            // Every detail shown belongs to the selected setup.
            Assert.All(setup.SelectedDetails, d => Assert.Equal(setup.Selected.SetupId, d.SetupId));
        }

        [Fact]
        public void SavingTheStoreStoresItAndRaisesStoreInfo()
        {
            DataHelper.initConfig();
            var store = new SetupStoreViewModel { StoreName = "Lotus", ABN = "51 824 753 556" };
            int raised = 0;
            PropertyChangedEventHandler count = (o, e) => raised++;
            DataHelper.storeInfo.PropertyChanged += count;
            store.SaveComm.Execute(null);
            DataHelper.storeInfo.PropertyChanged -= count;

            // One save raises exactly one change on the shared store info.
            Assert.Equal(1, raised);
            using AppDbContext db = new();
            var saved = db.StoreInfos.Single();
            Assert.Equal("Lotus", saved.StoreName);
            Assert.Equal("51 824 753 556", saved.Abn);

            // with no store row, initConfig leaves no store info; the first save stores one
            DataHelper.storeInfo.Value = null!;
            new SetupStoreViewModel { StoreName = "Ginkgo" }.SaveComm.Execute(null);
            // The newest row, by highest StoreInfoId, holds the second save.
            Assert.Equal("Ginkgo", db.StoreInfos.OrderBy(s => s.StoreInfoId).Last().StoreName);
        }

        [Fact]
        public void NewMenuItemIsStoredAndListed()
        {
            DataHelper.initConfig();
            // The new item already has its id, which is used to find it in both the list and the
            // database.
            var item = SetupOptionViewModel.NewItem();
            item.Pinyin = "jiaozi";
            SetupOptionViewModel.Store(item);

            Assert.Contains(DataHelper.items.Value, i => i.ItemId == item.ItemId);
            using AppDbContext db = new();
            Assert.Equal("jiaozi", db.Items.Single(i => i.ItemId == item.ItemId).Pinyin);
        }
    }
}
