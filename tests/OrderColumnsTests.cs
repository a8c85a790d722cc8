/*
 * Checks that OrderColumns turns an OrderDetail, with or without a ProductDetail, into string rows
 * whose cells line up with the heading arrays column and columnAll, and that coded states are
 * shown as display texts. The helper cell finds a column by its index in columnAll, even for the
 * shorter grid row. That only works because the grid's columns have the same indexes in columnAll.
 */
using System;
using DentalLibrary.order;
using Xunit;

namespace Dental.Tests
{
    public class OrderColumnsTests
    {
        private static string cell(string[] row, OrderColumns column)
        {
            // The same index is used for rows from orderDetail, whose length is column.Length, so
            // every grid column must sit at the same index in both arrays.
            return row[Array.IndexOf(OrderColumns.columnAll, column)];
        }

        [Fact]
        public void gridAndStatisticsRowsLineUpWithTheirHeadings()
        {
            OrderDetail od = new OrderDetail();
            od.setOrderId("7");
            od.setOrderNo("A-7");
            od.setOrderCustomerNo("C-1");
            od.setOrderFinished(5);
            ProductDetail pd = new ProductDetail();
            pd.setTName("烤瓷牙");
            pd.setTNo("16/17");

            OrderColumns columns = new OrderColumns();
            string[] row = columns.orderDetail(od);
            string[] all = columns.orderDetailAll(od, pd);

            Assert.Equal(OrderColumns.column.Length, row.Length);
            Assert.Equal(OrderColumns.columnAll.Length, all.Length);
            // The first heading is the row-number column.
            Assert.Equal("序号", OrderColumns.columnInfo(0).ToString());
            Assert.Equal("A-7", cell(row, OrderColumns.orderNo));
            Assert.Equal("C-1", cell(row, OrderColumns.orderCustomerNo));
            Assert.Equal("已交货", cell(row, OrderColumns.orderFinishState));
            Assert.Equal("烤瓷牙", cell(all, OrderColumns.productName));
            Assert.Equal("16/17", cell(all, OrderColumns.productTeethNumber));
            // The last column of the full row is a product field ('P') and the last grid column an
            // order field ('O'), so the product columns follow the order columns in columnAll.
            Assert.Equal('P', OrderColumns.columnInfoAll(all.Length - 1).getDetailType());
            Assert.Equal('O', OrderColumns.columnInfoAll(row.Length - 1).getDetailType());
        }

        [Theory]
        [InlineData(1, "已交货", "")]
        [InlineData(5, "已交货", "重做")]
        [InlineData(4, "未完成", "重做")]
        [InlineData(3, "未完成", "")]
        public void finishCodesReadAsTextAndRedoKindOnlyFromFour(int finished, string finishText, string redoText)
        {
            OrderDetail od = new OrderDetail();
            // Finish codes 1 and 5 read as delivered and 3 and 4 as unfinished; the same redo kind
            // "1" shows as 重做 only for codes 4 and 5, so codes 1 and 3 leave that cell empty.
            od.setOrderFinished(finished);
            od.setOrderRedoKind("1");
            string[] row = new OrderColumns().orderDetail(od);
            Assert.Equal(finishText, cell(row, OrderColumns.orderFinishState));
            Assert.Equal(redoText, cell(row, OrderColumns.orderRedoKind));
        }

        [Fact]
        public void stateCodesReadAsTheirDisplayTexts()
        {
            OrderDetail od = new OrderDetail();
            od.setOrderTryInState("2");
            od.setOrderIsFree("0");
            // The paid state is derived from the paid day: any date reads as paid.
            od.setOrderPaidDay("2026-01-02");
            string[] row = new OrderColumns().orderDetail(od);
            Assert.Equal("试戴中", cell(row, OrderColumns.orderTryInState));
            Assert.Equal("否", cell(row, OrderColumns.orderIsFree));
            Assert.Equal("已付款", cell(row, OrderColumns.orderPaidState));

            // Codes with no display text give an empty cell rather than an error, and an empty
            // paid day reads as unpaid.
            od.setOrderTryInState("9");
            od.setOrderIsFree("x");
            od.setOrderPaidDay("");
            row = new OrderColumns().orderDetail(od);
            Assert.Equal("", cell(row, OrderColumns.orderTryInState));
            Assert.Equal("", cell(row, OrderColumns.orderIsFree));
            Assert.Equal("未付款", cell(row, OrderColumns.orderPaidState));
        }
    }
}
