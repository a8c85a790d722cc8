/*
 * Runs OrderDB against a SQL Server test database filled by the Db helper. Each test inserts a
 * fixed set of orders through Db.insertOrders at its own id base (100, 200 and so on). Every query
 * is narrowed by an " AND e.id ..." condition so tests do not see one another's rows. Conditions
 * are raw SQL fragments appended to OrderDB's queries; that is also how a malformed one reaches
 * the server and returns wrapped in CurrentException. The helpers product and positions pick a
 * product out of a loaded order by name and split its joined tooth positions.
 */
using System;
using System.Collections;
using DentalLibrary.currentException;
using DentalLibrary.order;
using Xunit;

namespace Dental.Tests
{
    public class OrderDBTests
    {
        private static ProductDetail product(OrderDetail order, string name)
        {
            // Throws with the product name rather than returning null, so a missing product fails
            // the test with a readable message.
            foreach (ProductDetail detail in order.getOrderProductArr())
                if (detail.getTName() == name)
                    return detail;
            throw new Xunit.Sdk.XunitException("no product " + name);
        }

        /// <summary>A product's positions joined by '/', in any order: the SQL orders products, not rows.</summary>
        private static string[] positions(ProductDetail detail)
        {
            string[] positions = detail.getTNo().Split('/');
            // Sorting makes the split positions comparable with a fixed expected array.
            Array.Sort(positions);
            return positions;
        }

        [Fact]
        public void aPageOfOrdersWithTheirProducts()
        {
            Db.insertOrders(100);
            OrderDB orderDB = new OrderDB(Db.connect());
            // At two orders a page, page 1 holds ids 100 and 101 and page 2 only the remaining
            // 102.
            ArrayList page1 = orderDB.selectOrdersInfoList(1, 2, " AND e.id BETWEEN 100 AND 102", "");
            ArrayList page2 = orderDB.selectOrdersInfoList(2, 2, " AND e.id BETWEEN 100 AND 102", "");

            Assert.Equal(new[] { "100", "101" }, new[] { ((OrderDetail)page1[0]).getOrderId(), ((OrderDetail)page1[1]).getOrderId() });
            Assert.Single(page2);
            Assert.Equal("102", ((OrderDetail)page2[0]).getOrderId());
            OrderDetail first = (OrderDetail)page1[0];
            // Product rows are gathered under their order, so the first order carries two product
            // kinds instead of appearing twice.
            Assert.Equal(2, first.getOrderProductArr().Count);
            Assert.Equal(new[] { "16", "17" }, positions(product(first, "烤瓷牙")));
            Assert.Equal("金", product(first, "烤瓷牙").getTMaterialName());
            Assert.Equal(1.5, product(first, "烤瓷牙").getTMCount());
            Assert.Equal(800.0, product(first, "全瓷冠").getProductPrice());
            // Paid and finished states come back as display texts, not as the raw column values.
            Assert.Equal("已付款", first.getOrderPaidDay());
            Assert.Equal("已交货", first.getOrderFinished());
            Assert.Equal(new DateTime(2026, 3, 2, 9, 30, 0), first.getOrderAcceptTime());
            Assert.Equal(2, first.getOrderSendState());
            Assert.Equal("试戴中", first.getOrderTryInState());
            OrderDetail second = (OrderDetail)page1[1];
            Assert.Equal("未付款", second.getOrderPaidDay());
            Assert.Equal("未完成", second.getOrderFinished());
            // No finish date: SQL Server's ISNULL(datetime, '') is 1900-01-01.
            Assert.Equal(new DateTime(1900, 1, 1), second.getOrderFinishDate());
        }

        [Fact]
        public void countOneOrderAndTheExportList()
        {
            Db.insertOrders(200);
            Db.insert("countryp", "pname", "烤瓷牙", "cname", "英国", "fname", "PFM crown");
            OrderDB orderDB = new OrderDB(Db.connect());

            // getOrderCount counts orders, not product rows: three orders even though each can
            // have several products.
            Assert.Equal(3, orderDB.getOrderCount(" AND e.id BETWEEN 200 AND 202"));
            Assert.Equal(2, orderDB.getOrderCount(" AND e.id BETWEEN 200 AND 202 AND e.area = '华北'"));
            // The condition ends in a number glued to ORDER BY, as selectOrderInfo builds it.
            OrderDetail order = orderDB.selectOrderInfo(" AND e.id = 200", "英国");
            Assert.Equal("F200", order.getOrderNo());
            Assert.Equal(new[] { "16", "17" }, positions(product(order, "烤瓷牙")));
            // The country argument selects which foreign names from countryp are joined in; 全瓷冠
            // has no row for 英国, so its foreign name is empty.
            Assert.Equal("PFM crown", product(order, "烤瓷牙").getProductForeignName());
            Assert.Equal("", product(order, "全瓷冠").getProductForeignName());

            // The export list has one entry per order in id order, so index 2 is order 202.
            ArrayList export = orderDB.selectExportOrdersInfoList(" AND e.id BETWEEN 200 AND 202", "英国");
            Assert.Equal(3, export.Count);
            Assert.Equal("华南", ((OrderDetail)export[2]).getOrderArea());
            Assert.Equal("21", product((OrderDetail)export[0], "全瓷冠").getTNo());
        }

        [Fact]
        public void missingTeethOfAnOrder()
        {
            Db.insertOrders(300);
            // Only the rows of kind 1 count as missing teeth; the kind 2 row at 17 is left out, so
            // the result joins 16 and 25 from two products.
            Db.insert("bridgeandlost", "mid", 300, "kind", 1, "start", "16", "proname", "烤瓷牙");
            Db.insert("bridgeandlost", "mid", 300, "kind", 2, "start", "17", "proname", "烤瓷牙");
            Db.insert("bridgeandlost", "mid", 300, "kind", 1, "start", "25", "proname", "全瓷冠");

            Assert.Equal("16/25", new OrderDB(Db.connect()).getLostTeethPositionByOrderId("300"));
            // An order with no such rows gives an empty string; ProductDetail offers the same
            // lookup, taking the connection as an argument.
            Assert.Equal("", new ProductDetail().getLostTeethPosition(Db.connect(), "301"));
        }

        [Fact]
        public void productKindsAndCountsPerOrder()
        {
            Db.insertOrders(400);
            OrderDB orderDB = new OrderDB(Db.connect());
            // getProdutList returns the distinct product names of the matching orders, here 全瓷冠
            // then 烤瓷牙.
            ArrayList kinds = orderDB.getProdutList(" AND e.id BETWEEN 400 AND 402");
            // Each returned order's counts are aligned by index with kinds, and a kind the order
            // lacks gets 0.
            ArrayList counts = orderDB.getOrderProductsCount(kinds, " AND e.id BETWEEN 400 AND 402");

            Assert.Equal(new object[] { "全瓷冠", "烤瓷牙" }, kinds.ToArray());
            Assert.Equal(3, counts.Count);
            Assert.Equal("400", ((OrderDetail)counts[0]).getOrderId());
            Assert.Equal(new[] { 1, 2 }, ((OrderDetail)counts[0]).getProductsCount());
            Assert.Equal(new[] { 1, 0 }, ((OrderDetail)counts[1]).getProductsCount());
            Assert.Equal(new[] { 0, 1 }, ((OrderDetail)counts[2]).getProductsCount());
        }

        [Fact]
        public void statisticsByAreaHospitalAndDoctor()
        {
            Db.insertOrders(500);
            OrderDB orderDB = new OrderDB(Db.connect());
            string condition = " AND e.id BETWEEN 500 AND 502";
            ArrayList kinds = orderDB.getProdutList(condition);

            // Statistics group the orders by area, and each OrderStatDetail holds count and price
            // arrays aligned with kinds; for 华北 that is 2 and 2 pieces, worth 1550 and 600.
            ArrayList byArea = orderDB.getOrderStatByArea(kinds, condition);
            Assert.Equal(2, byArea.Count);
            OrderStatDetail north = (OrderStatDetail)byArea[0];
            Assert.Equal("华北", north.getArea());
            Assert.Equal(new[] { 2, 2 }, north.getProductsCount());
            Assert.Equal(new[] { 1550.0, 600.0 }, north.getProductsPrice());
            Assert.Equal(new[] { 0, 1 }, ((OrderStatDetail)byArea[1]).getProductsCount());

            ArrayList byHospital = orderDB.getOrderStatByHospital(kinds, condition);
            // Hospitals come back in this order, and a hospital with no 全瓷冠 has 0.0 in that slot.
            Assert.Equal(new[] { "中山医院", "协和医院" }, new[] { ((OrderStatDetail)byHospital[0]).getHospital(), ((OrderStatDetail)byHospital[1]).getHospital() });
            Assert.Equal(new[] { 0.0, 320.0 }, ((OrderStatDetail)byHospital[0]).getProductsPrice());

            // A doctor row also carries its hospital and area, so a doctor in several hospitals is
            // counted once in each.
            ArrayList byDoctor = orderDB.getOrderStatByDoctor(kinds, condition);
            Assert.Equal(3, byDoctor.Count);
            OrderStatDetail wang = (OrderStatDetail)byDoctor[0];
            Assert.Equal(new[] { "王医生", "协和医院", "华北" }, new[] { wang.getDoctor(), wang.getHospital(), wang.getArea() });
            Assert.Equal(new[] { 1, 2 }, wang.getProductsCount());
        }

        [Fact]
        public void noMatchingOrdersGiveNoCountsOrStatistics()
        {
            OrderDB orderDB = new OrderDB(Db.connect());
            // No order has id 899, so kinds is empty and every count and statistics list comes
            // back empty rather than failing.
            string condition = " AND e.id = 899";
            ArrayList kinds = orderDB.getProdutList(condition);

            Assert.Empty(orderDB.getOrderProductsCount(kinds, condition));
            Assert.Empty(orderDB.getOrderStatByArea(kinds, condition));
            Assert.Empty(orderDB.getOrderStatByHospital(kinds, condition));
            Assert.Empty(orderDB.getOrderStatByDoctor(kinds, condition));
        }

        [Fact]
        public void statisticsKeepAHospitalPerAreaAndADoctorPerHospital()
        {
            // The three orders share a doctor name, two share a hospital name, and they differ in
            // area or hospital, so grouping must keep them apart: three rows each, with prices
            // 300, 400 and 500 unmerged.
            Db.insert("mechanic", "id", 900, "area", "华北", "hname", "协和医院", "dname", "王医生");
            Db.insert("mechanic", "id", 901, "area", "华北", "hname", "中山医院", "dname", "王医生");
            Db.insert("mechanic", "id", 902, "area", "华南", "hname", "中山医院", "dname", "王医生");
            Db.insert("mdetail", "id", 9000, "mid", 900, "toothkind", "烤瓷牙", "tposition", "16", "price", 300.0);
            Db.insert("mdetail", "id", 9010, "mid", 901, "toothkind", "烤瓷牙", "tposition", "16", "price", 400.0);
            Db.insert("mdetail", "id", 9020, "mid", 902, "toothkind", "烤瓷牙", "tposition", "16", "price", 500.0);
            OrderDB orderDB = new OrderDB(Db.connect());
            string condition = " AND e.id BETWEEN 900 AND 902";
            ArrayList kinds = orderDB.getProdutList(condition);

            foreach (ArrayList stats in new[] { orderDB.getOrderStatByHospital(kinds, condition), orderDB.getOrderStatByDoctor(kinds, condition) })
            {
                // Prices are sorted because the order of the rows is not what is checked here.
                double[] prices = Array.ConvertAll(stats.ToArray(), stat => ((OrderStatDetail)stat).getProductsPrice()[0]);
                Array.Sort(prices);
                Assert.Equal(new[] { 300.0, 400.0, 500.0 }, prices);
            }
        }

        [Fact]
        public void badConditionsAndUnreachableServersGiveCurrentException()
        {
            // The server rejects the malformed condition; the SqlException is wrapped in a
            // CurrentException whose message is SELECT_ERROR.
            CurrentException e = Assert.Throws<CurrentException>(() => new OrderDB(Db.connect()).getOrderCount(" AND e.id = = 1"));
            Assert.Equal(CurrentException.SELECT_ERROR, e.Message);
            Assert.IsType<System.Data.SqlClient.SqlException>(e.InnerException);

            // Nothing listens on port 1 of the loopback address, and the short timeout keeps the
            // failure quick.
            DentalLibrary.ConnectionInit nowhere = new DentalLibrary.ConnectionInit("Data Source=127.0.0.1,1;User ID=sa;Password=x;Connect Timeout=3");
            Assert.Throws<CurrentException>(() => new OrderDB(nowhere).getProdutList(""));

            // An unusable connection string fails in the OrderDB constructor itself, with
            // CAN_NOT_CREATE_CONNECTION.
            e = Assert.Throws<CurrentException>(() => new OrderDB(new DentalLibrary.ConnectionInit("no such setting")));
            Assert.Equal(CurrentException.CAN_NOT_CREATE_CONNECTION, e.Message);
        }
    }
}
