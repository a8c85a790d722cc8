/*
 * Unit tests that build orders from products and check which refusal reasons OrderProcedureDetail
 * reports and whether canInsert agrees. Each product carries slash-joined department and employee
 * step lists, plus the part of each already finished. The helpers order and product assemble these
 * fixtures, so each test states only the step strings.
 */
using System.Collections;
using DentalLibrary.process;
using Xunit;

namespace Dental.Tests
{
    public class ProcessTests
    {
        /// <summary>
        /// Wraps the products in an ArrayList, so calling order() with no arguments yields an order
        /// with an empty product list.
        /// </summary>
        private static OrderProcedureDetail order(params ProductProcedureDetail[] products)
        {
            OrderProcedureDetail detail = new OrderProcedureDetail();
            detail.setProductProcedureDetailArr(new ArrayList(products));
            return detail;
        }

        /// <summary>
        /// Takes four slash-joined strings, department first and then employee, each pair given as
        /// all steps followed by finished steps.
        /// </summary>
        private static ProductProcedureDetail product(string departmentSteps, string departmentFinished, string employeeSteps, string employeeFinished)
        {
            ProductProcedureDetail detail = new ProductProcedureDetail();
            detail.setDepartmentProcedureName(departmentSteps);
            detail.setDepartmentFinished(departmentFinished);
            detail.setEmployeeProcedureName(employeeSteps);
            detail.setEmployeeFinished(employeeFinished);
            return detail;
        }

        [Fact]
        public void anOrderWithOpenStepsMayBeAssigned()
        {
            OrderProcedureDetail detail = order(product("车瓷/上瓷", "车瓷", "上瓷", ""));
            Assert.Empty(detail.cannotInsertReasons());
            Assert.True(detail.canInsert());
        }

        [Fact]
        public void anOrderWithoutProductsIsRefused()
        {
            OrderProcedureDetail detail = order();
            // Expected reasons are compared in order as an object array, so reordering the checks
            // inside cannotInsertReasons breaks this assertion.
            Assert.Equal(new object[] { "订单没有产品", "该部门不能加工任何产品", "该员工不能加工任何产品", "该部门已经加工了所有工序" },
                detail.cannotInsertReasons().ToArray());
            Assert.False(detail.canInsert());
        }

        [Fact]
        public void aDepartmentOrEmployeeWithoutStepsIsRefused()
        {
            Assert.Equal(new object[] { "该部门不能加工任何产品", "该员工不能加工任何产品", "该部门已经加工了所有工序" },
                order(product("", "", "", "")).cannotInsertReasons().ToArray());
            // No product has employee steps, so none leaves the employee unfinished.
            Assert.Equal(new object[] { "该员工不能加工任何产品", "该员工已经加工了所有工序" },
                order(product("车瓷/上瓷", "车瓷", "", "")).cannotInsertReasons().ToArray());
        }

        [Fact]
        public void aProductWithoutStepsDoesNotHideTheLaterOnes()
        {
            // One product with open steps is enough for canInsert, even when an earlier product
            // has none.
            Assert.True(order(product("", "", "", ""), product("车瓷/上瓷", "车瓷", "上瓷", "")).canInsert());
            Assert.True(order(product("车瓷/上瓷", "车瓷", "", ""), product("车瓷/上瓷", "车瓷", "上瓷", "")).canInsert());
        }

        [Fact]
        public void repeatedStepsAreFilteredBeforeFinishedStepsAreCompared()
        {
            // The joined strings repeat a step; once filtered, everything is finished.
            Assert.Equal(new object[] { "该部门已经加工了所有工序" },
                order(product("车瓷/上瓷/车瓷", "车瓷/上瓷/上瓷", "车瓷", "")).cannotInsertReasons().ToArray());
            // The employee's repeated step collapses to one finished step, so only the employee
            // reason appears, while the department still has an unfinished step.
            Assert.Equal(new object[] { "该员工已经加工了所有工序" },
                order(product("车瓷/上瓷", "车瓷", "车瓷/车瓷", "车瓷")).cannotInsertReasons().ToArray());
        }
    }
}
