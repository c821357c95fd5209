/*
 * Entity classes that AppDbContext maps to SQLite tables. They hold POS and store settings,
 * numbering counters, menu categories and items, tables in groups, orders with their lines, and
 * the setup list with its details. Table groups own their tables and orders own their lines
 * through collections that AppDbContext auto-includes, so loading a parent also loads its
 * children. EF Core stores the enum properties as their integer values.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DalteviaHub
{
    public enum PosMode
    {
        Junior,
        Senior
    }

    public enum NumberRecType
    {
        /// <summary>
        /// The number is the AbcRecId of this type's counter row; AppDbContext seeds that row with
        /// CurrentNumber 1.
        /// </summary>
        ItemId = 1
    }

    public enum TableShapeType
    {
        Square,
        Round
    }

    public enum TableSizeType
    {
        Small,
        Medium,
        Large
    }

    public class PosInfo
    {
        public int PosInfoId { get; set; }
        public string PosName { get; set; } = "";
        public string HubAddr { get; set; } = "";
        public PosMode PosMode { get; set; }
        /// <summary>
        /// Seeding leaves this false, the state of a POS not yet set up.
        /// </summary>
        public bool Initalized { get; set; }
    }

    public class StoreInfo
    {
        public int StoreInfoId { get; set; }
        public string StoreName { get; set; } = "";
        public string Tel { get; set; } = "";
        public string Abn { get; set; } = "";
        public string Address { get; set; } = "";
        public string Slogan { get; set; } = "";
        public string StoreThemeColor { get; set; } = "#FF2B579A";
        public DateTime BusinessDate { get; set; }
    }

    /// <summary>
    /// A numbering counter; its id is the NumberRecType it counts for.
    /// </summary>
    public class AbcRec
    {
        /// <summary>
        /// EF Core generates no value for this key, so the row keeps the id it is given, and adding
        /// a second row with the same id fails.
        /// </summary>
        [DatabaseGenerated(DatabaseGeneratedOption.None)]
        public int AbcRecId { get; set; }
        public int CurrentNumber { get; set; }
    }

    public class Category
    {
        public int CategoryId { get; set; }
        public string Name { get; set; } = "";
    }

    /// <summary>
    /// ItemId is the item's number from the ItemId counter; Id is the row's own key, so that an item
    /// with a new number is inserted and one with a known number updated.
    /// </summary>
    public class Item
    {
        public int Id { get; set; }
        public int ItemId { get; set; }
        public string ItemCode { get; set; } = "";
        public string Pinyin { get; set; } = "";
        public decimal UnitPrice { get; set; }
        public int CategoryId { get; set; }
        public int ItemGroupId { get; set; }
    }

    public class TableGroup
    {
        public int TableGroupId { get; set; }
        public string Name { get; set; } = "";
        public ICollection<StoreTable> StoreTables { get; set; } = new List<StoreTable>();
    }

    public class StoreTable
    {
        public int StoreTableId { get; set; }
        public int TableGroupId { get; set; }
        public string TableName { get; set; } = "";
        public TableShapeType TableShape { get; set; }
        public TableSizeType TableSize { get; set; }
    }

    public class Order
    {
        public int OrderId { get; set; }
        public int StoreTableId { get; set; }
        public bool IsPaid { get; set; }
        public ICollection<OrderDetail> OrderDetails { get; set; } = new List<OrderDetail>();
    }

    public class OrderDetail
    {
        public int OrderDetailId { get; set; }
        public int OrderId { get; set; }
        public Order? Order { get; set; }
        /// <summary>
        /// Holds the item's counter number, Item.ItemId, not its row key Id.
        /// </summary>
        public int ItemId { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Copied from the item when the line is added, so a later price change leaves the line as
        /// it was.
        /// </summary>
        public decimal UnitPrice { get; set; }
    }

    /// <summary>
    /// One entry of the setup list; PageName is the page it opens in the setup region.
    /// </summary>
    public class PosSetup
    {
        /// <summary>
        /// Needed because SetupId matches neither key name EF Core looks for, Id or PosSetupId.
        /// </summary>
        [Key]
        public int SetupId { get; set; }
        public string Name { get; set; } = "";
        public string PageName { get; set; } = "";
        /// <summary>
        /// The type name is qualified because inside this class PosSetupDetails means the property.
        /// The attribute makes PosSetupDetails.SetupId the foreign key, which EF Core fills when
        /// details are saved through this collection.
        /// </summary>
        [ForeignKey(nameof(DalteviaHub.PosSetupDetails.SetupId))]
        public ICollection<PosSetupDetails> PosSetupDetails { get; set; } = new List<PosSetupDetails>();
    }

    public class PosSetupDetails
    {
        public int PosSetupDetailsId { get; set; }
        public int SetupId { get; set; }
        public string Description { get; set; } = "";
    }
}
