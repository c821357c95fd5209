/*
 * Holds the loaded POS, store, table and item data in static change-notifying holders and reads
 * and writes it through Entity Framework contexts. initConfig fills the holders at start-up.
 * GenerateNewItem, initConfig and the item reload in SaveItems share one static context, while the
 * other writers each open a fresh one. Assigning a holder's Value raises PropertyChanged, and App
 * uses that event to refresh window resources.
 */
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DalteviaHub;

namespace Daltevia
{

    /// <summary>
    /// Raises PropertyChanged named "Value" on every assignment, even when the new value equals the
    /// current one. Changes inside the held object are not reported.
    /// </summary>
    public class Prop<T> : INotifyPropertyChanged
    {
        private T _value = default!;

        public event PropertyChangedEventHandler? PropertyChanged;

        public T Value {
            get { return _value; }
            set
            {
                _value = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Value"));
            }
        }
    }

    internal class DataHelper
    {
        /// <summary>
        /// Kept for the life of the app, unlike the short-lived contexts the save methods create.
        /// </summary>
        static readonly AppDbContext db = new();

        public static Prop<PosInfo> posInfo { get; } = new();

        public static Prop<StoreInfo> storeInfo { get; } = new();

        public static Prop<ICollection<TableGroup>> tableGroup { get; } = new();
        public static Prop<ICollection<Item>> items { get; } = new();

        /// <summary>
        /// Takes the next id from the item counter row and advances it. For example, CurrentNumber
        /// 41 gives ItemId 41 and stores 42. Only the counter is saved, so the caller must persist
        /// the item. Code and pinyin are both the index as text, so 3 gives "3". First throws if
        /// the counter row is missing.
        /// </summary>
        public static Item GenerateNewItem(Category defaultCategory, int index)
        {
            AbcRec? record = db.AbcRecs.Where(x => x.AbcRecId == (int)NumberRecType.ItemId).First();
            int itemId = record.CurrentNumber;
            record.CurrentNumber += 1;
            var item = new Item
            {
                ItemId = itemId,
                ItemCode = index.ToString(),
                Pinyin = index.ToString(),
                UnitPrice = 0,
                CategoryId = defaultCategory.CategoryId,
            };
            db.SaveChanges();
            return item;
        }

        public static void SaveItems(ICollection<Item> newItems)
        {
            // Reloading raises PropertyChanged for items. Incoming items are then merged by
            // ItemId: new ones are appended, and existing ones take only pinyin, price, category
            // and group. Stored items absent from newItems are kept as they are.
            items.Value = db.Items.ToList();
            //same logic as basepos
            foreach (var option in newItems)
            {
                //find exist link
                var item = items.Value.FirstOrDefault(
                    (o) => o.ItemId == option.ItemId
                    );
                if (item == null)
                {
                    items.Value.Add(option);
                }
                else
                {
                    item.Pinyin = option.Pinyin;
                    item.UnitPrice = option.UnitPrice;
                    item.CategoryId = option.CategoryId;
                    item.ItemGroupId = option.ItemGroupId;
                }
            }
            //save
            AppDbContext context = new();
            // The whole merged list is written through a second context, not the shared one it was
            // read from.
            context.Items.UpdateRange(items.Value);
            context.SaveChanges();
        }

        public static void InsertOrUpdateItem(Item newItem)
        {
            AppDbContext db = new();
            db.Items.Update(newItem);
            db.SaveChanges();
        }

        /// <summary>
        /// The new value is published before saving, so App's handler refreshes the theme colour,
        /// date and names even if SaveChanges then fails.
        /// </summary>
        public static void SaveStoreInfo(StoreInfo saveInfo)
        {
            //Save info
            storeInfo.Value = saveInfo;
            AppDbContext db = new();
            db.StoreInfos.Update(saveInfo);
            db.SaveChanges();
        }

        public static void SavePosInfo(PosInfo saveInfo)
        {
            posInfo.Value = saveInfo;
            AppDbContext db = new();
            db.PosInfos.Update(posInfo.Value);
            db.SaveChanges();
        }

        /// <summary>
        /// Adds groups that are not yet stored. For each stored group, it deletes any of its tables
        /// that are missing from the incoming group. The stored group's other values are not copied
        /// from the incoming one.
        /// </summary>
        public static void SaveTableInfo(ICollection<TableGroup> tableGroups)
        {
            //save db as well
            AppDbContext db = new();
            var dbData = db.TableGroups.ToList();
            //same logic as basepos
            foreach (var option in tableGroups)
            {
                //find exist link
                var group = dbData.FirstOrDefault(
                    (o) => o.TableGroupId == option.TableGroupId
                    );
                if (group == null)
                {
                    dbData.Add(option);
                }
                else
                {
                    //remove deleted features
                    var shouldRemove = group.StoreTables.Where(
                        (x) => option.StoreTables.Any((y) => x.StoreTableId == y.StoreTableId) == false
                        ).ToArray();
                    foreach (var table in shouldRemove)
                    {
                        db.StoreTables.Remove(table);
                    }
                }
            }
            db.TableGroups.UpdateRange(dbData);
            db.SaveChanges();
        }

        /// <summary>
        /// Adds the group if it is new, or adds the table to the stored group when no table with
        /// that id exists there. An existing table is left unchanged.
        /// </summary>
        public static void InsertOrUpdateTable(TableGroup group, StoreTable table)
        {
            //save db as well
            AppDbContext db = new();
            var dbData = db.TableGroups.ToList();
            //find exist link
            var gr = dbData.FirstOrDefault((o) => o.TableGroupId == group.TableGroupId);
            if (gr == null)
            {
                dbData.Add(group);
            }
            else
            {
                //find table
                var tb = gr.StoreTables.FirstOrDefault((o) => o.StoreTableId == table.StoreTableId);
                if (tb == null)
                {
                    gr.StoreTables.Add(table);
                }
            }
            db.TableGroups.UpdateRange(dbData);
            db.SaveChanges();
        }

        /// <summary>
        /// Returns false and loads nothing when no POS row exists. In that case App shuts down in
        /// release builds.
        /// </summary>
        public static bool initConfig()
        {
            PosInfo? pos = db.PosInfos.FirstOrDefault();
            if (pos != null)
            {
                posInfo.Value = pos;
                storeInfo.Value = db.StoreInfos.FirstOrDefault();
                items.Value = db.Items.ToList();
                tableGroup.Value = db.TableGroups.ToList();
                return true;
            }
            return false;
        }


    }
}
