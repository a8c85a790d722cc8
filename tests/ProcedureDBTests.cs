/*
 * Runs ProcedureDB, which loads each order's processing steps for one employee in one department.
 * Results come back both as a list and as a hashtable keyed by int order id. Each order holds one
 * ProductProcedureDetail per product, in which the department's steps, the employee's steps and
 * the steps already done are joined with '/'.
 */
using System.Collections;
using DentalLibrary.process;
using Xunit;

namespace Dental.Tests
{
    public class ProcedureDBTests
    {
        /// <summary>
        /// Department 车瓷部 makes 烤瓷牙 in two steps and 全瓷冠 in one; employee 张三 does both steps.
        /// Order 600 has 车瓷 done on its 烤瓷牙; order 601 (全瓷冠 only) has its one step done.
        /// </summary>
        private static void insertProcess()
        {
            Db.insertOrders(600);
            Db.insert("dept", "id", 60, "name", "车瓷部");
            Db.insert("dproduct", "did", 60, "pname", "烤瓷牙");
            Db.insert("dproduct", "did", 60, "pname", "全瓷冠");
            Db.insert("depttoothproduce", "dept", "车瓷部", "product", "烤瓷牙", "deptprocedure", "车瓷");
            Db.insert("depttoothproduce", "dept", "车瓷部", "product", "烤瓷牙", "deptprocedure", "上瓷");
            Db.insert("depttoothproduce", "dept", "车瓷部", "product", "全瓷冠", "deptprocedure", "车瓷");
            Db.insert("employ", "id", 61, "name", "E061", "othername", "张三");
            Db.insert("employproduce", "eid", 61, "produce", "车瓷");
            Db.insert("employproduce", "eid", 61, "produce", "上瓷");
            // The systemset rows list the department's steps by department name.
            Db.insert("systemset", "id", 62, "kind", "车瓷部", "value1", "车瓷");
            Db.insert("systemset", "id", 63, "kind", "车瓷部", "value1", "上瓷");
            // The mprocedure rows with isfinished 0 are each order's open procedure in the
            // department; the mddetail rows record a step an employee did on a product.
            Db.insert("mprocedure", "id", 6000, "mid", 600, "dname", "车瓷部", "isfinished", 0);
            Db.insert("mprocedure", "id", 6001, "mid", 601, "dname", "车瓷部", "isfinished", 0);
            Db.insert("mddetail", "mid", 600, "mpid", 6000, "dept", "车瓷部", "ename", "张三", "proname", "烤瓷牙", "eprocedure", "车瓷");
            Db.insert("mddetail", "mid", 601, "mpid", 6001, "dept", "车瓷部", "ename", "张三", "proname", "全瓷冠", "eprocedure", "车瓷");
        }

        private static ProductProcedureDetail product(OrderProcedureDetail order, string name)
        {
            return (ProductProcedureDetail)order.getProductProcedureDetailHash()[name];
        }

        [Fact]
        public void processStepsOfOrdersForAnEmployeeOfADepartment()
        {
            insertProcess();
            ProcedureDB procedureDB = new ProcedureDB(Db.connect());
            // The order ids are passed as one comma-separated string; the spacing after the comma
            // makes no difference, as the hashtable call shows.
            ArrayList list = procedureDB.selectOrdersProcedureInfoList("张三", "车瓷部", "600, 601");
            Hashtable hash = procedureDB.selectOrdersProcedureInfoHashtable("张三", "车瓷部", "600,601");

            Assert.Equal(2, list.Count);
            OrderProcedureDetail first = (OrderProcedureDetail)list[0];
            Assert.Equal(600, first.getOrderID());
            Assert.Equal(6000, first.getProcedureID());
            Assert.Equal(0, first.getIsFinished());
            Assert.Equal(2, first.getProductProcedureDetailArr().Count);
            Assert.Equal(2, hash.Count);
            // The hashtable key is the int order id, not a string.
            OrderProcedureDetail order = (OrderProcedureDetail)hash[600];
            ProductProcedureDetail porcelain = product(order, "烤瓷牙");
            Assert.Equal(2, porcelain.getProductsCount());
            // The department's steps come back in no fixed order and are sorted before comparing,
            // while the employee's steps keep the order 车瓷/上瓷.
            Assert.Equal(new[] { "上瓷", "车瓷" }, sorted(porcelain.getDepartmentProcedureName()));
            Assert.Equal("车瓷/上瓷", porcelain.getEmployeeProcedureName());
            // Only 车瓷 has been recorded for 烤瓷牙, so both finished lists hold just that step; 全瓷冠
            // on order 600 has none.
            Assert.Equal("车瓷", porcelain.getDepartmentFinished());
            Assert.Equal("车瓷", porcelain.getEmployeeFinished());
            Assert.Equal("", product(order, "全瓷冠").getDepartmentFinished());
            // Order 600 still has steps left in this department, so a new step can be recorded.
            Assert.True(order.canInsert());

            OrderProcedureDetail done = (OrderProcedureDetail)hash[601];
            Assert.Equal("车瓷", product(done, "全瓷冠").getDepartmentFinished());
            // Order 601's only step is done, so it gives the single reason that the department has
            // processed every step.
            Assert.Equal(new object[] { "该部门已经加工了所有工序" }, done.cannotInsertReasons().ToArray());
        }

        [Fact]
        public void aDepartmentWithoutStepsOrOpenProcedureReadsAsPlaceholders()
        {
            // 铸造部 has no steps and no open procedure, and no employee is on file, so the order
            // reads isFinished -1, procedure id 0 and step names "-".
            Db.insertOrders(700);
            Db.insert("dept", "id", 70, "name", "铸造部");
            Db.insert("dproduct", "did", 70, "pname", "烤瓷牙");
            ArrayList list = new ProcedureDB(Db.connect()).selectOrdersProcedureInfoList("无名", "铸造部", "700");

            OrderProcedureDetail order = (OrderProcedureDetail)Assert.Single(list);
            Assert.Equal(-1, order.getIsFinished());
            ProductProcedureDetail porcelain = (ProductProcedureDetail)Assert.Single(order.getProductProcedureDetailArr());
            Assert.Equal("-", porcelain.getDepartmentProcedureName());
            Assert.Equal(0, order.getProcedureID());
        }

        private static string[] sorted(string joined)
        {
            string[] parts = joined.Split('/');
            // Ordinal comparison keeps the sorted order independent of the current culture.
            System.Array.Sort(parts, System.StringComparer.Ordinal);
            return parts;
        }
    }
}
