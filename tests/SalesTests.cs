/*
 * Tests order handling against the test database. Tables are added as the sales floor adds them,
 * items go in through OrderHelper.AddNewItem, and each table's unpaid order is read back by its
 * StoreTableId. One test checks that two items on one table share that table's order while another
 * table gets its own. The other checks that settling through OrderViewModel leaves no unpaid
 * order.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Daltevia.ViewModels;
using DalteviaHub;
using Prism.Regions;
using Xunit;

namespace Daltevia.Tests
{
    public class SalesTests
    {
        /// <summary>
        /// A table added to the first group, as the sales floor adds it, read back with its group.
        /// </summary>
        static StoreTable NewTable(string name)
        {
            using AppDbContext db = new();
            // The first seeded table group takes the new table.
            DataHelper.InsertOrUpdateTable(db.TableGroups.First(), new StoreTable { TableName = name });
            using AppDbContext after = new();
            return after.TableGroups.First().StoreTables.Single(t => t.TableName == name);
        }

        [Fact]
        public async Task ItemsGoToTheTablesOwnUnpaidOrder()
        {
            var table = NewTable("A1");
            var other = NewTable("A2");
            var item = new Item { ItemId = 900, UnitPrice = 4m };
            Assert.Null(OrderHelper.GetUnpaidOrder(table.StoreTableId));

            // With no order passed, the first item starts the table's unpaid order; the next call
            // passes that order, so the table ends with 2 details.
            await OrderHelper.AddNewItem(item, table, null);
            var order = OrderHelper.GetUnpaidOrder(table.StoreTableId)!;
            await OrderHelper.AddNewItem(item, table, order);
            await OrderHelper.AddNewItem(item, other, OrderHelper.GetUnpaidOrder(other.StoreTableId));

            var now = OrderHelper.GetUnpaidOrder(table.StoreTableId)!;
            Assert.Equal(order.OrderId, now.OrderId);
            Assert.Equal(2, now.OrderDetails.Count);
            Assert.Single(OrderHelper.GetUnpaidOrder(other.StoreTableId)!.OrderDetails);
        }

        [Fact]
        public async Task SettlingTheOrderLeavesTheTableWithNoUnpaidOrder()
        {
            var table = NewTable("B1");
            await OrderHelper.AddNewItem(new Item { ItemId = 901, UnitPrice = 4.5m }, table, null);
            var checkout = new OrderViewModel();
            // The table reaches the view model under the "CurrentTable" key; Total is 4.5 because
            // the single item costs 4.5.
            checkout.OnNavigatedTo(new NavigationContext(new Uri("OrderPage", UriKind.Relative), new NavigationParameters { { "CurrentTable", table } }));
            Assert.Equal(4.5m, checkout.Total);

            checkout.SettleComm.Execute(null);
            Assert.Null(OrderHelper.GetUnpaidOrder(table.StoreTableId));
        }
    }
}
