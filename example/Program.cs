/*
 * Console walk-through of DentalLibrary against one database. It prints the order count and first
 * page, then product quantity and price totals by area. For the first order on that page, it
 * prints whether the order may be assigned to the configured employee and department, with the
 * reasons, and writes its tooth chart and status images as PNG files.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using DentalLibrary;
using DentalLibrary.order;
using DentalLibrary.paging;
using DentalLibrary.print;
using DentalLibrary.process;

namespace DentalExample
{
	/// <summary>
	/// What the program's screens did with DentalLibrary: the order list with its page window, the
	/// statistics by area, whether the first order may be assigned, and its tooth chart and badge.
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			// A first command-line argument overrides the connectionString app setting.
			String connectionString = args.Length > 0 ? args[0] : ConfigurationManager.AppSettings["connectionString"];
			ConnectionInit connInit = new ConnectionInit(connectionString);
			OrderDB orderDB = new OrderDB(connInit);
			// The same empty condition filters the count, the list and the statistics, so the page
			// and the totals describe the same orders.
			String condition = "";
			int eachRecords = 10;

			//订单列表
			int ordersCount = orderDB.getOrderCount(condition);
			Paging paging = new Paging();
			paging.setPageNum(1, ordersCount, eachRecords);
			Console.WriteLine("订单数 " + ordersCount + "，第 " + paging.getPageNo() + "/" + paging.getPages() + " 页，页码 "
				+ paging.getFirstPage() + "-" + paging.getLastPage());
			Console.WriteLine(String.Join(" | ", Array.ConvertAll(OrderColumns.column, delegate(OrderColumns column) { return column.ToString(); })));
			// The page number is read back from paging rather than using the literal 1, so the
			// query follows whatever page setPageNum settled on.
			ArrayList orders = orderDB.selectOrdersInfoList(paging.getPageNo(), eachRecords, condition, "");
			OrderColumns columns = new OrderColumns();
			foreach (OrderDetail order in orders)
			{
				Console.WriteLine(String.Join(" | ", columns.orderDetail(order)));
			}

			//按地区统计
			ArrayList products = orderDB.getProdutList(condition);
			Console.WriteLine();
			Console.WriteLine("地区 | " + String.Join(" | ", (String[])products.ToArray(typeof(String))) + "  (数量/金额)");
			foreach (OrderStatDetail stat in orderDB.getOrderStatByArea(products, condition))
			{
				String line = stat.getArea();
				// Column i of each line pairs with products[i], so the count and price arrays are
				// read in the order getProdutList returned.
				for (int i = 0; i < products.Count; i++)
				{
					line += " | " + stat.getProductsCount()[i] + "/" + stat.getProductsPrice()[i];
				}
				Console.WriteLine(line);
			}

			// Everything after this needs a first order, so an empty first page ends the run here.
			if (orders.Count == 0)
			{
				return;
			}
			OrderDetail first = (OrderDetail)orders[0];

			//工序指派
			String employee = ConfigurationManager.AppSettings["employee"];
			String department = ConfigurationManager.AppSettings["department"];
			Console.WriteLine();
			foreach (OrderProcedureDetail procedure in new ProcedureDB(connInit).selectOrdersProcedureInfoList(employee, department, first.getOrderId()))
			{
				Console.WriteLine("订单 " + procedure.getOrderID() + " 指派给 " + department + " " + employee + "：" + (procedure.canInsert() ? "可以" : "不可以"));
				foreach (String reason in procedure.cannotInsertReasons())
				{
					Console.WriteLine("  " + reason);
				}
			}

			//牙位图和订单状态
			ArrayList positions = new ArrayList();
			// Tooth positions of all the order's products are joined with "/" into the single
			// string that getToothPositionBmp takes.
			foreach (ProductDetail product in first.getOrderProductArr())
			{
				positions.Add(product.getTNo());
			}
			String lostTeeth = orderDB.getLostTeethPositionByOrderId(first.getOrderId());
			save(new ToothPosition().getToothPositionBmp(String.Join("/", (String[])positions.ToArray(typeof(String))), lostTeeth),
				"order-" + first.getOrderId() + "-teeth.png");
			save(new OrderPrint().getOrderStateBmp(first.getOrderFinished(0), first.getOrderSendState()),
				"order-" + first.getOrderId() + "-state.png");
		}

		/// <summary>
		/// Writes the PNG under the current directory when fileName is relative, then disposes the
		/// bitmap, so callers must not use it afterwards.
		/// </summary>
		static void save(Bitmap bitmap, String fileName)
		{
			String path = Path.GetFullPath(fileName);
			bitmap.Save(path, ImageFormat.Png);
			bitmap.Dispose();
			Console.WriteLine("写入 " + path);
		}
	}
}
