/*
 * Tests DataHelper start-up and saving on the test database seeded as on a first start. initConfig
 * loads the pos, store, item and table group values. GenerateNewItem numbers items, SaveItems and
 * SaveTableInfo merge by id, and SavePosInfo both stores and raises a change. The tests share one
 * database, so each uses new ids or names, or only checks rows it made itself.
 */
using System.ComponentModel;
using System.Linq;
using DalteviaHub;
using Xunit;

namespace Daltevia.Tests
{
    public class StartTests
    {
        [Fact]
        public void FirstStartFindsTheSeededPosStoreItemsAndTables()
        {
            // On a fresh database initConfig succeeds, Initalized stays false and the hub address
            // is the development one.
            Assert.True(DataHelper.initConfig());
            Assert.False(DataHelper.posInfo.Value.Initalized);
            Assert.Equal(DevelopHub.DevelopAddr, DataHelper.posInfo.Value.HubAddr);
            Assert.NotNull(DataHelper.storeInfo.Value);
            Assert.NotNull(DataHelper.items.Value);
            Assert.Contains(DataHelper.tableGroup.Value, g => g.Name == "Dining room");
        }

        [Fact]
        public void GenerateNewItemNumbersItemsFromTheCounter()
        {
            var category = new Category { CategoryId = 1 };
            // Ids come from one counter, so consecutive calls differ by 1; the code is the number
            // passed, here 7 gives "7".
            var first = DataHelper.GenerateNewItem(category, 7);
            var second = DataHelper.GenerateNewItem(category, 8);
            Assert.Equal(first.ItemId + 1, second.ItemId);
            Assert.Equal("7", first.ItemCode);
        }

        [Fact]
        public void SaveItemsAddsUnknownItemsAndUpdatesKnownOnes()
        {
            var item = DataHelper.GenerateNewItem(new Category { CategoryId = 1 }, 1);
            DataHelper.SaveItems(new[] { item });
            // Same ItemId again: the row is updated, not added, so Single finds one row carrying
            // the new Pinyin and price.
            DataHelper.SaveItems(new[] { new Item { ItemId = item.ItemId, Pinyin = "mapo", UnitPrice = 12.5m, CategoryId = 1 } });
            using AppDbContext db = new();
            var stored = Assert.Single(db.Items.Where(i => i.ItemId == item.ItemId));
            Assert.Equal("mapo", stored.Pinyin);
            Assert.Equal(12.5m, stored.UnitPrice);
            Assert.Contains(DataHelper.items.Value, i => i.ItemId == item.ItemId);
        }

        [Fact]
        public void SaveTableInfoAddsUnknownGroupsAndDropsTablesMissingFromKnownOnes()
        {
            var group = new TableGroup { Name = "Terrace", StoreTables = { new StoreTable { TableName = "T1" }, new StoreTable { TableName = "T2" } } };
            // A group with no id is added, and the test then reads group.TableGroupId, relying on
            // the save to fill in the new id.
            DataHelper.SaveTableInfo(new[] { group });
            var kept = Tables(group.TableGroupId).First();
            Assert.Equal(2, Tables(group.TableGroupId).Length);

            // A known group listing one of its two tables keeps that table and drops the other.
            DataHelper.SaveTableInfo(new[] { new TableGroup { TableGroupId = group.TableGroupId, StoreTables = { new StoreTable { StoreTableId = kept.StoreTableId } } } });
            Assert.Equal(kept.StoreTableId, Assert.Single(Tables(group.TableGroupId)).StoreTableId);
        }

        [Fact]
        public void SavePosInfoRaisesValueAndStores()
        {
            DataHelper.initConfig();
            int raised = 0;
            PropertyChangedEventHandler count = (o, e) => raised++;
            DataHelper.posInfo.PropertyChanged += count;
            var pos = DataHelper.posInfo.Value;
            // The loaded value itself is changed and saved; posInfo must raise once and the stored
            // row must show Senior.
            pos.PosMode = PosMode.Senior;
            DataHelper.SavePosInfo(pos);
            DataHelper.posInfo.PropertyChanged -= count;
            Assert.Equal(1, raised);
            using AppDbContext db = new();
            Assert.Equal(PosMode.Senior, db.PosInfos.Single().PosMode);
        }

        /// <summary>
        /// A fresh context reads from the database, not from entities tracked by an earlier
        /// context.
        /// </summary>
        static StoreTable[] Tables(int tableGroupId)
        {
            using AppDbContext db = new();
            return db.TableGroups.Single(g => g.TableGroupId == tableGroupId).StoreTables.ToArray();
        }
    }
}
