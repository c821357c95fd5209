using System.Linq;
using System.Threading.Tasks;
using DalteviaHub;

namespace Daltevia
{
    public static class OrderHelper
    {
        /// <summary>
        /// The table's unpaid order with its lines, or null when the table has none.
        /// </summary>
        public static Order? GetUnpaidOrder(int storeTableId)
        {
            using AppDbContext db = new();
            return db.Orders.FirstOrDefault(o => o.StoreTableId == storeTableId && !o.IsPaid);
        }

        /// <summary>
        /// Adds a line for the item to the table's unpaid order, creating the order when there is none.
        /// </summary>
        public static async Task AddNewItem(Item item, StoreTable table, Order? order)
        {
            using AppDbContext db = new();
            order ??= new Order { StoreTableId = table.StoreTableId };
            db.Orders.Attach(order);
            order.OrderDetails.Add(new OrderDetail { ItemId = item.ItemId, Quantity = 1, UnitPrice = item.UnitPrice });
            await db.SaveChangesAsync();
        }

        public static void Settle(Order order)
        {
            using AppDbContext db = new();
            db.Orders.Attach(order);
            order.IsPaid = true;
            db.SaveChanges();
        }
    }
}
