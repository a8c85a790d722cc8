/*
 * Loads procedure and completion data for a comma-separated list of order ids, seen from one
 * department and one employee, and turns the rows into OrderProcedureDetail objects that hold
 * ProductProcedureDetail objects. The constructor takes the connection and command from a
 * ConnectionInit. Each select method then opens that connection, puts the ids from filterOrderIDs
 * into the SQL and binds the names through setNameParameters. It folds the reader's rows into
 * objects and closes the connection in finally. The folding needs rows sorted by order id. One
 * method returns a list of orders, the other a Hashtable keyed by order id.
 */
using System;
using System.Collections;
using DentalLibrary;
using DentalLibrary.currentException;

namespace DentalLibrary.process
{
	/// <summary>
	/// ProcedureDB의 요약 설명입니다.
	/// </summary>
	public class ProcedureDB
	{
		/// <summary>
		/// Connection taken from ConnectionInit; each select method opens it, and its finally block
		/// closes it, so it is open only during one call.
		/// </summary>
		private System.Data.SqlClient.SqlConnection con;
		/// <summary>
		/// Command shared by both select methods; each call sets its CommandText, Connection and
		/// parameters again before executing.
		/// </summary>
		private System.Data.SqlClient.SqlCommand cmd;
		/// <summary>
		/// Reader for the current query, assigned by ExecuteReader and closed at the end of each
		/// select method's try block.
		/// </summary>
		private System.Data.SqlClient.SqlDataReader rd;
		
		/// <summary>
		/// Takes the connection, gives it the connection string from the same ConnectionInit, and
		/// takes the command. The select methods call con.Open without touching the connection
		/// string, so the string set here is the one they use. Any exception is handed to
		/// CurrentException.throwsCanNotCreateConnectionException.
		/// </summary>
		public ProcedureDB(ConnectionInit connInit)
		{
			try 
			{
				this.con = connInit.getConnection();
				this.con.ConnectionString = connInit.getConnectionString();
				this.cmd = connInit.getCommand();
			} 
			catch (Exception e) 
			{
				CurrentException.throwsCanNotCreateConnectionException(e);
			}
		}

		/// <summary>
		/// Builds the text that is pasted straight into the SQL IN clause. Each comma-separated
		/// piece is trimmed, run through int.Parse and turned back into a string, so only integer
		/// text reaches the query: " 12, 7 ,003" becomes "12,7,3". An empty string, an empty piece
		/// such as "1,,2", or text such as "7a" throws FormatException. A number out of int range
		/// throws OverflowException. Because the caller runs this inside its try block, those
		/// exceptions reach throwsSelectException.
		/// </summary>
		private static string filterOrderIDs(string _orderIDs)
		{
			// A null list gives an empty string, which leaves nothing between the parentheses of
			// IN ( ).
			if (_orderIDs == null)
			{
				return "";
			}
			string[] ids = _orderIDs.Split(',');
			for (int idx = 0; idx < ids.Length; idx++)
			{
				ids[idx] = int.Parse(ids[idx].Trim()).ToString();
			}
			return string.Join(",", ids);
		}

		private void setNameParameters(string _employeeName, string _departmentName)
		{
			cmd.Parameters.Clear();
			cmd.Parameters.AddWithValue("@pEmployeeName", _employeeName ?? "");
			cmd.Parameters.AddWithValue("@pDepartmentName", _departmentName ?? "");
		}

		/// <summary>
		/// Returns one OrderProcedureDetail for each order that has at least one product listed for
		/// the department, in ascending order id. Each one carries its products as
		/// ProductProcedureDetail objects in query order. An id list that matches no rows gives an
		/// empty list. Any exception inside the try block is passed to
		/// CurrentException.throwsSelectException, and the connection is closed in finally either
		/// way.
		/// </summary>
		public ArrayList selectOrdersProcedureInfoList(string _employeeName, string _departmentName, string _orderIDs)
		{
			ArrayList orderProcedureDetailArr = new ArrayList();
			try
			{
				con.Open();

				ArrayList productProcedureDetailArr;
				OrderProcedureDetail tmpOrderProcedureDetail;
				ProductProcedureDetail tmpProductProcedureDetail;
				string tmpDepartmentName;
				int tmpEmployeeID, tmpOrderID, tmpIsFinished, tmpProcedureID;
				int tmpProductID, tmpProductsCount;
				string tmpProductName;
				string tmpDepartmentProcedureName, tmpEmployeeProcedureName, tmpDepartmentFinished, tmpEmployeeFinished;
				
				//Department Info DB operations
				string sqlCommand = "DECLARE @employeeName varchar(50), @departmentName varchar(50); " + 
					" SET @employeeName = @pEmployeeName; SET @departmentName = @pDepartmentName; " + 
					" SELECT " + 
					" 	e.id AS orderID, " + 
					"	ISNULL(p.id, 0) AS procedureID, " + 
					"	ISNULL(CAST(p.isfinished AS int), -1) AS isFinished, " + 
					" 	ISNULL(d.id, 0) AS productID, " + 
					" 	ISNULL(d.toothkind, '') AS productName, " + 
					" 	ISNULL(d.toothcount, 0) AS productsCount, " + 
					" 	ISNULL(tmp.name, '-') AS employeeWorkNO, " + 

					" 	ISNULL(tmp.dept, '-') AS departmentName, " + 
					" 	ISNULL(tmp.id, 0) AS employeeID, " + 

					" 	ISNULL(dp.deptprocedure, '-') AS departmentProcedureName, " + 
					" 	CASE WHEN ISNULL(dp.deptprocedure, '') = ISNULL(tmp.deptprocedure, '') " + 
					" 		THEN ISNULL(tmp.produce, '-') ELSE '' END AS employeeProcedureName, " + 
					" 	 " + 
					" 	ISNULL(dd.eprocedure, '') AS departmentFinished,  " + 
					" 	CASE WHEN dd.ename = @employeeName AND dp.deptprocedure = tmp.deptprocedure " + 
					" 		THEN ISNULL(dd.eprocedure, '') ELSE '' END AS employeeFinished " + 
					" FROM mechanic e " + 
					" LEFT JOIN (SELECT MIN(id) AS id, mid, COUNT(id) AS toothcount, toothkind " + 
					" 	FROM mdetail " + 
					" 	GROUP BY mid, toothkind) d ON d.mid = e.id " + 
					" LEFT JOIN mprocedure p ON p.mid = e.id AND isfinished <> 1 " + 
					" 	AND p.dname = @departmentName " + 

					/* 각 병원에서 선택 가능한 제품들 */
					" LEFT JOIN (SELECT DISTINCT dpr.pname " + 
					" 	FROM dproduct dpr " + 
					" 	LEFT JOIN dept d ON d.id = dpr.did " + 
					" 	WHERE d.name = @departmentName) dpr " + 
					" 	ON dpr.pname = d.toothkind " + 

					/* 각 병원의 제품에 대한 직원 정보, 병원 지정 제품에 대한 병원 공정 정보 */
					" LEFT JOIN (SELECT ep.name, dp.dept, ep.id, dp.deptprocedure, epp.produce, ep.othername, dp.product " + 
					" 	FROM depttoothproduce dp " + 
					" 	LEFT JOIN employproduce epp ON epp.produce = dp.deptprocedure " + 
					" 	LEFT JOIN employ ep ON ep.id = epp.eid " + 
					" 	WHERE dp.dept = @departmentName AND ep.othername = @employeeName " + 
					" ) tmp " + 
					" 	ON tmp.product = dpr.pname " + 

					/* 병원 지정 제품에 대한 병원 공정 정보 */
					" LEFT JOIN depttoothproduce dp ON dp.product = d.toothkind AND dp.dept = @departmentName " + 
					
					/* 주문서의 공정별 부분 완료 정보 */
					" LEFT JOIN (SELECT mid, mpid, dept, ename, proname, eprocedure, COUNT(eprocedure) AS proceudrecount " + 
					" 	FROM mddetail " + 
					" 	GROUP BY mid, mpid, dept, ename, proname, eprocedure) dd ON ((eprocedure = '-' AND proname = d.toothkind) " + 
					" 		OR (dd.dept = tmp.dept AND dd.eprocedure = dp.deptprocedure AND dd.proname = tmp.product)) " + 
					" 	  AND dd.mpid = p.id " + 

					/* 공정에 대한 우선 순위 정보 */
					" LEFT JOIN systemset st ON st.kind = tmp.dept AND st.value1 = tmp.deptprocedure " + 
					
					/* where 절, 의뢰 가능한 제품에 해당하는 것만 */
					" WHERE dpr.pname IS NOT NULL AND e.id IN (" + filterOrderIDs(_orderIDs) + ") " + 
					" ORDER BY e.id, tmp.name, d.toothkind, st.id";

				// The query groups mdetail by order and toothkind, so productID is the smallest
				// mdetail id in each group and productsCount is that group's row count. ISNULL
				// keeps every column non-null so the int.Parse calls below never parse empty
				// DBNull text; for example, a missing mprocedure row gives procedureID 0 and
				// isFinished -1. Only mprocedure rows whose isfinished is not 1 are joined, and
				// the WHERE keeps only products listed in dproduct for the department. ORDER BY
				// e.id lets the loop treat each run of equal order ids as one order.
				cmd.CommandText = sqlCommand;
				cmd.Connection = con;
				// Parameters must be bound before ExecuteReader, since the SQL header reads them
				// first.
				setNameParameters(_employeeName, _departmentName);
				// employeeProcedureName holds the employee's produce only when the department
				// procedure equals the employee's procedure, else ''. employeeFinished holds
				// dd.eprocedure only when dd.ename equals the employee name and the procedures
				// match, else ''. Those empty strings are skipped by the merge below.
				rd = cmd.ExecuteReader();

				// Each of these is overwritten from the first row before it is read.
				tmpDepartmentName = "";
				tmpEmployeeID = 0;
				tmpOrderID = 0;
				tmpIsFinished = 2;
				tmpProcedureID = 0;
				tmpProductID = 0;
				tmpProductName = "";
				tmpProductsCount = 0;
				tmpDepartmentProcedureName = "";
				tmpEmployeeProcedureName = "";
				tmpEmployeeFinished = "";
				tmpDepartmentFinished = "";
				productProcedureDetailArr = new ArrayList();

				// The first row seeds the current order and current product, and every later row
				// is compared with them. With no rows the else branch runs and the list stays
				// empty.
				if (rd.Read())
				{
					tmpDepartmentName = rd["departmentName"].ToString();
					tmpEmployeeID = int.Parse(rd["employeeID"].ToString());
					tmpOrderID = int.Parse(rd["orderID"].ToString());
					tmpIsFinished = int.Parse(rd["isFinished"].ToString());
					tmpProcedureID = int.Parse(rd["procedureID"].ToString());

					tmpProductID = int.Parse(rd["productID"].ToString());
					tmpProductName = rd["productName"].ToString();
					tmpProductsCount = int.Parse(rd["productsCount"].ToString());
					tmpDepartmentProcedureName = rd["departmentProcedureName"].ToString();
					tmpEmployeeProcedureName = rd["employeeProcedureName"].ToString();

					tmpEmployeeFinished = rd["employeeFinished"].ToString();
					tmpDepartmentFinished = rd["departmentFinished"].ToString();

					// Each later row falls into one of three cases: same order and same product
					// merges text, same order with a new product closes the current product, and a
					// new order closes both. Rows of one order are contiguous, but rows of one
					// product need not be, because tmp.name sorts before toothkind. A product that
					// comes back later in the same order starts a second ProductProcedureDetail
					// with the same id.
					while (rd.Read()) 
					{
						string tmpDepartmentName2 = ""; 
						int tmpEmployeeID2 = 0, tmpOrderID2 = 0, tmpIsFinished2 = 2, tmpProcedureID2 = 0;
						int tmpProductID2 = 0, tmpProductsCount2 = 0;
						string tmpProductName2 = "";
						string tmpDepartmentProcedureName2 = "", tmpEmployeeProcedureName2 = "";
						string tmpDepartmentFinished2 = "", tmpEmployeeFinished2 = "";

						// Read into fresh locals so the current values stay intact until this row
						// has been compared with them.
						tmpDepartmentName2 = rd["departmentName"].ToString();
						tmpEmployeeID2 = int.Parse(rd["employeeID"].ToString());
						tmpOrderID2 = int.Parse(rd["orderID"].ToString());
						tmpIsFinished2 = int.Parse(rd["isFinished"].ToString());
						tmpProcedureID2 = int.Parse(rd["procedureID"].ToString());

						tmpProductID2 = int.Parse(rd["productID"].ToString());
						tmpProductName2 = rd["productName"].ToString();
						tmpProductsCount2 = int.Parse(rd["productsCount"].ToString());
						tmpDepartmentProcedureName2 = rd["departmentProcedureName"].ToString();
						tmpEmployeeProcedureName2 = rd["employeeProcedureName"].ToString();

						tmpEmployeeFinished2 = rd["employeeFinished"].ToString();
						tmpDepartmentFinished2 = rd["departmentFinished"].ToString();
						
						// Order-level fields (department, employee, isFinished, procedure id) keep
						// the values from the order's first row; later rows of the same order
						// never change them.
						if (tmpOrderID2 == tmpOrderID)
						{
							if (tmpProductID2 == tmpProductID) 
							{
								// Merge rule for the four text fields: an empty current value
								// takes the new one, an empty new value keeps the current one, and
								// otherwise they are joined with "/". For example "A", then "",
								// then "B" gives "A", "A", "A/B". Repeats are kept, so "A" twice
								// gives "A/A"; the ProductProcedureDetail getters pass the stored
								// text to CustomArray.filterMultiple.
								tmpDepartmentProcedureName = (tmpDepartmentProcedureName == "") 
									? tmpDepartmentProcedureName2 
									: (tmpDepartmentProcedureName2 == "" ? tmpDepartmentProcedureName : tmpDepartmentProcedureName + "/" + tmpDepartmentProcedureName2);
								tmpEmployeeProcedureName = (tmpEmployeeProcedureName == "") 
									? tmpEmployeeProcedureName2 
									: (tmpEmployeeProcedureName2 == "" ? tmpEmployeeProcedureName : tmpEmployeeProcedureName + "/" + tmpEmployeeProcedureName2);
								tmpDepartmentFinished = (tmpDepartmentFinished == "") 
									? tmpDepartmentFinished2 
									: (tmpDepartmentFinished2 == "" ? tmpDepartmentFinished : tmpDepartmentFinished + "/" + tmpDepartmentFinished2);
								tmpEmployeeFinished = (tmpEmployeeFinished == "") 
									? tmpEmployeeFinished2 
									: (tmpEmployeeFinished2 == "" ? tmpEmployeeFinished : tmpEmployeeFinished + "/" + tmpEmployeeFinished2);
							} 
							else
							{
								// The product changed within the same order, so the finished
								// product goes into the current order's list.
								tmpProductProcedureDetail = new ProductProcedureDetail();
								tmpProductProcedureDetail.setProductID(tmpProductID);
								tmpProductProcedureDetail.setProductName(tmpProductName);
								tmpProductProcedureDetail.setProductsCount(tmpProductsCount);
								tmpProductProcedureDetail.setDepartmentProcedureName(tmpDepartmentProcedureName);
								tmpProductProcedureDetail.setEmployeeProcedureName(tmpEmployeeProcedureName);
								tmpProductProcedureDetail.setDepartmentFinished(tmpDepartmentFinished);
								tmpProductProcedureDetail.setEmployeeFinished(tmpEmployeeFinished);
								productProcedureDetailArr.Add(tmpProductProcedureDetail);

								// This row becomes the current product; its text fields are taken
								// as they are, and later rows merge into them.
								tmpProductID = tmpProductID2;
								tmpProductName = tmpProductName2;
								tmpProductsCount = tmpProductsCount2;
								tmpDepartmentProcedureName = tmpDepartmentProcedureName2;
								tmpEmployeeProcedureName = tmpEmployeeProcedureName2;
								tmpEmployeeFinished = tmpEmployeeFinished2;
								tmpDepartmentFinished = tmpDepartmentFinished2;
							} //end of if (tmpProductID2 == tmpProductID)
						} 
						else 
						{
							// The order changed. The pending product is closed first, then the
							// product list is wrapped in an OrderProcedureDetail built from the
							// previous order's first-row values.
							tmpOrderProcedureDetail = new OrderProcedureDetail();
							tmpProductProcedureDetail = new ProductProcedureDetail();
							tmpProductProcedureDetail.setProductID(tmpProductID);
							tmpProductProcedureDetail.setProductName(tmpProductName);
							tmpProductProcedureDetail.setProductsCount(tmpProductsCount);
							tmpProductProcedureDetail.setDepartmentProcedureName(tmpDepartmentProcedureName);
							tmpProductProcedureDetail.setEmployeeProcedureName(tmpEmployeeProcedureName);
							tmpProductProcedureDetail.setDepartmentFinished(tmpDepartmentFinished);
							tmpProductProcedureDetail.setEmployeeFinished(tmpEmployeeFinished);
							productProcedureDetailArr.Add(tmpProductProcedureDetail);

							tmpOrderProcedureDetail.setDepartmentName(tmpDepartmentName);
							tmpOrderProcedureDetail.setEmployeeID(tmpEmployeeID);
							tmpOrderProcedureDetail.setOrderID(tmpOrderID);
							tmpOrderProcedureDetail.setIsFinished(tmpIsFinished);
							tmpOrderProcedureDetail.setProcedureID(tmpProcedureID);
							tmpOrderProcedureDetail.setProductProcedureDetailArr(productProcedureDetailArr);
							orderProcedureDetailArr.Add(tmpOrderProcedureDetail);

							// Order and product state both move to this row, the same way the
							// first row seeded them.
							tmpDepartmentName = tmpDepartmentName2;
							tmpEmployeeID = tmpEmployeeID2;
							tmpOrderID = tmpOrderID2;
							tmpIsFinished = tmpIsFinished2;
							tmpProcedureID = tmpProcedureID2;
							tmpProductID = tmpProductID2;
							tmpProductName = tmpProductName2;
							tmpProductsCount = tmpProductsCount2;
							tmpDepartmentProcedureName = tmpDepartmentProcedureName2;
							tmpEmployeeProcedureName = tmpEmployeeProcedureName2;
							tmpEmployeeFinished = tmpEmployeeFinished2;
							tmpDepartmentFinished = tmpDepartmentFinished2;

							// A new list is started for the next order instead of reusing the one
							// just passed to the order.
							productProcedureDetailArr = new ArrayList();
						} //end of if (tmpOrderID2 == tmpOrderID)

					} //end of while (rd.Read())

					// After the last row the current product and order are still open; without
					// this flush the last order would be missing from the result.
					tmpOrderProcedureDetail = new OrderProcedureDetail();
					tmpProductProcedureDetail = new ProductProcedureDetail();
					tmpProductProcedureDetail.setProductID(tmpProductID);
					tmpProductProcedureDetail.setProductName(tmpProductName);
					tmpProductProcedureDetail.setProductsCount(tmpProductsCount);
					tmpProductProcedureDetail.setDepartmentProcedureName(tmpDepartmentProcedureName);
					tmpProductProcedureDetail.setEmployeeProcedureName(tmpEmployeeProcedureName);
					tmpProductProcedureDetail.setDepartmentFinished(tmpDepartmentFinished);
					tmpProductProcedureDetail.setEmployeeFinished(tmpEmployeeFinished);
					productProcedureDetailArr.Add(tmpProductProcedureDetail);

					tmpOrderProcedureDetail.setDepartmentName(tmpDepartmentName);
					tmpOrderProcedureDetail.setEmployeeID(tmpEmployeeID);
					tmpOrderProcedureDetail.setOrderID(tmpOrderID);
					tmpOrderProcedureDetail.setIsFinished(tmpIsFinished);
					tmpOrderProcedureDetail.setProcedureID(tmpProcedureID);
					tmpOrderProcedureDetail.setProductProcedureDetailArr(productProcedureDetailArr);
					orderProcedureDetailArr.Add(tmpOrderProcedureDetail);
				}
				else
				{
					// No row matched. Only a console message is written, and the empty list is
					// returned.
					System.Console.WriteLine("not exist");
				} //end of if (rd.Read())

				rd.Close();
			} 
			catch (Exception e) 
			{
				// Covers failures in Open, filterOrderIDs, the query itself and the int.Parse of
				// column text.
				CurrentException.throwsSelectException(e);
			} 
			finally 
			{
				// Closes the connection whether or not an exception occurred, as long as Open had
				// succeeded.
				if (con.State == System.Data.ConnectionState.Open) 
				{
					con.Close();
				} //end of if con.State,,,
			} //end of try, catch, finally
			return orderProcedureDetailArr;
		}

		/// <summary>
		/// Runs the same query and the same row-folding walk as selectOrdersProcedureInfoList. The
		/// orders go into a Hashtable keyed by the int order id, and each order also gets a
		/// Hashtable of its products keyed by product name, next to its product list. Lookups must
		/// use an int key; the id's text such as "12" finds nothing.
		/// </summary>
		public Hashtable selectOrdersProcedureInfoHashtable(string _employeeName, string _departmentName, string _orderIDs)
		{
			Hashtable orderProcedureDetailHash = new System.Collections.Hashtable();
			try
			{
				con.Open();

				ArrayList productProcedureDetailArr;
				Hashtable productProcedureDetailHash;
				OrderProcedureDetail tmpOrderProcedureDetail;
				ProductProcedureDetail tmpProductProcedureDetail;
				string tmpDepartmentName;
				int tmpEmployeeID, tmpOrderID, tmpIsFinished, tmpProcedureID;
				int tmpProductID, tmpProductsCount;
				string tmpProductName;
				string tmpDepartmentProcedureName, tmpEmployeeProcedureName, tmpDepartmentFinished, tmpEmployeeFinished;
				
				//Department Info DB operations
				string sqlCommand = "DECLARE @employeeName varchar(50), @departmentName varchar(50); " + 
					" SET @employeeName = @pEmployeeName; SET @departmentName = @pDepartmentName; " + 
					" SELECT " + 
					" 	e.id AS orderID, " + 
					"	ISNULL(p.id, 0) AS procedureID, " + 
					"	ISNULL(CAST(p.isfinished AS int), -1) AS isFinished, " + 
					" 	ISNULL(d.id, 0) AS productID, " + 
					" 	ISNULL(d.toothkind, '') AS productName, " + 
					" 	ISNULL(d.toothcount, 0) AS productsCount, " + 
					" 	ISNULL(tmp.name, '-') AS employeeWorkNO, " + 

					" 	ISNULL(tmp.dept, '-') AS departmentName, " + 
					" 	ISNULL(tmp.id, 0) AS employeeID, " + 

					" 	ISNULL(dp.deptprocedure, '-') AS departmentProcedureName, " + 
					" 	CASE WHEN ISNULL(dp.deptprocedure, '') = ISNULL(tmp.deptprocedure, '') " + 
					" 		THEN ISNULL(tmp.produce, '-') ELSE '' END AS employeeProcedureName, " + 
					" 	 " + 
					" 	ISNULL(dd.eprocedure, '') AS departmentFinished,  " + 
					" 	CASE WHEN dd.ename = @employeeName AND dp.deptprocedure = tmp.deptprocedure " + 
					" 		THEN ISNULL(dd.eprocedure, '') ELSE '' END AS employeeFinished " + 
					" FROM mechanic e " + 
					" LEFT JOIN (SELECT MIN(id) AS id, mid, COUNT(id) AS toothcount, toothkind " + 
					" 	FROM mdetail " + 
					" 	GROUP BY mid, toothkind) d ON d.mid = e.id " + 
					" LEFT JOIN mprocedure p ON p.mid = e.id AND isfinished <> 1 " + 
					" 	AND p.dname = @departmentName " + 

					/* 각 병원에서 선택 가능한 제품들 */
					" LEFT JOIN (SELECT DISTINCT dpr.pname " + 
					" 	FROM dproduct dpr " + 
					" 	LEFT JOIN dept d ON d.id = dpr.did " + 
					" 	WHERE d.name = @departmentName) dpr " + 
					" 	ON dpr.pname = d.toothkind " + 

					/* 각 병원의 제품에 대한 직원 정보, 병원 지정 제품에 대한 병원 공정 정보 */
					" LEFT JOIN (SELECT ep.name, dp.dept, ep.id, dp.deptprocedure, epp.produce, ep.othername, dp.product " + 
					" 	FROM depttoothproduce dp " + 
					" 	LEFT JOIN employproduce epp ON epp.produce = dp.deptprocedure " + 
					" 	LEFT JOIN employ ep ON ep.id = epp.eid " + 
					" 	WHERE dp.dept = @departmentName AND ep.othername = @employeeName " + 
					" ) tmp " + 
					" 	ON tmp.product = dpr.pname " + 

					/* 병원 지정 제품에 대한 병원 공정 정보 */
					" LEFT JOIN depttoothproduce dp ON dp.product = d.toothkind AND dp.dept = @departmentName " + 
					
					/* 주문서의 공정별 부분 완료 정보 */
					" LEFT JOIN (SELECT mid, mpid, dept, ename, proname, eprocedure, COUNT(eprocedure) AS proceudrecount " + 
					" 	FROM mddetail " + 
					" 	GROUP BY mid, mpid, dept, ename, proname, eprocedure) dd ON ((eprocedure = '-' AND proname = d.toothkind) " + 
					" 		OR (dd.dept = tmp.dept AND dd.eprocedure = dp.deptprocedure AND dd.proname = tmp.product)) " + 
					" 	  AND dd.mpid = p.id " + 

					/* 공정에 대한 우선 순위 정보 */
					" LEFT JOIN systemset st ON st.kind = tmp.dept AND st.value1 = tmp.deptprocedure " + 
					
					/* where 절, 의뢰 가능한 제품에 해당하는 것만 */
					" WHERE dpr.pname IS NOT NULL AND e.id IN (" + filterOrderIDs(_orderIDs) + ") " + 
					" ORDER BY e.id, tmp.name, d.toothkind, st.id";

				// Same SQL text as selectOrdersProcedureInfoList; both need the same edits for the
				// two results to describe the same rows.
				cmd.CommandText = sqlCommand;
				cmd.Connection = con;
				setNameParameters(_employeeName, _departmentName);
				rd = cmd.ExecuteReader();

				tmpDepartmentName = "";
				tmpEmployeeID = 0;
				tmpOrderID = 0;
				tmpIsFinished = 2;
				tmpProcedureID = 0;
				tmpProductID = 0;
				tmpProductName = "";
				tmpProductsCount = 0;
				tmpDepartmentProcedureName = "";
				tmpEmployeeProcedureName = "";
				tmpDepartmentFinished = "";
				tmpEmployeeFinished = "";
				// The list keeps query order and the Hashtable gives access by product name; every
				// closed product goes into both.
				productProcedureDetailArr = new ArrayList();
				productProcedureDetailHash = new System.Collections.Hashtable();

				if (rd.Read())
				{
					tmpDepartmentName = rd["departmentName"].ToString();
					tmpEmployeeID = int.Parse(rd["employeeID"].ToString());
					tmpOrderID = int.Parse(rd["orderID"].ToString());
					tmpIsFinished = int.Parse(rd["isFinished"].ToString());
					tmpProcedureID = int.Parse(rd["procedureID"].ToString());

					tmpProductID = int.Parse(rd["productID"].ToString());
					tmpProductName = rd["productName"].ToString();
					tmpProductsCount = int.Parse(rd["productsCount"].ToString());
					tmpDepartmentProcedureName = rd["departmentProcedureName"].ToString();
					tmpEmployeeProcedureName = rd["employeeProcedureName"].ToString();

					tmpEmployeeFinished = rd["employeeFinished"].ToString();
					tmpDepartmentFinished = rd["departmentFinished"].ToString();

					// Same three cases as the list method: merge, close the product, or close
					// product and order.
					while (rd.Read()) 
					{
						string tmpDepartmentName2 = ""; 
						int tmpEmployeeID2 = 0, tmpOrderID2 = 0, tmpIsFinished2 = 2, tmpProcedureID2 = 0;
						int tmpProductID2 = 0, tmpProductsCount2 = 0;
						string tmpProductName2 = "";
						string tmpDepartmentProcedureName2 = "", tmpEmployeeProcedureName2 = "";
						string tmpDepartmentFinished2 = "", tmpEmployeeFinished2 = "";

						tmpDepartmentName2 = rd["departmentName"].ToString();
						tmpEmployeeID2 = int.Parse(rd["employeeID"].ToString());
						tmpOrderID2 = int.Parse(rd["orderID"].ToString());
						tmpIsFinished2 = int.Parse(rd["isFinished"].ToString());
						tmpProcedureID2 = int.Parse(rd["procedureID"].ToString());

						tmpProductID2 = int.Parse(rd["productID"].ToString());
						tmpProductName2 = rd["productName"].ToString();
						tmpProductsCount2 = int.Parse(rd["productsCount"].ToString());
						tmpDepartmentProcedureName2 = rd["departmentProcedureName"].ToString();
						tmpEmployeeProcedureName2 = rd["employeeProcedureName"].ToString();

						tmpEmployeeFinished2 = rd["employeeFinished"].ToString();
						tmpDepartmentFinished2 = rd["departmentFinished"].ToString();
						
						if (tmpOrderID2 == tmpOrderID)
						{
							if (tmpProductID2 == tmpProductID) 
							{
								// Same "/" merge as the list method: empty sides are skipped, and
								// two non-empty values are joined as "A/B".
								tmpDepartmentProcedureName = (tmpDepartmentProcedureName == "") 
									? tmpDepartmentProcedureName2 
									: (tmpDepartmentProcedureName2 == "" ? tmpDepartmentProcedureName : tmpDepartmentProcedureName + "/" + tmpDepartmentProcedureName2);
								tmpEmployeeProcedureName = (tmpEmployeeProcedureName == "") 
									? tmpEmployeeProcedureName2 
									: (tmpEmployeeProcedureName2 == "" ? tmpEmployeeProcedureName : tmpEmployeeProcedureName + "/" + tmpEmployeeProcedureName2);
								tmpDepartmentFinished = (tmpDepartmentFinished == "") 
									? tmpDepartmentFinished2 
									: (tmpDepartmentFinished2 == "" ? tmpDepartmentFinished : tmpDepartmentFinished + "/" + tmpDepartmentFinished2);
								tmpEmployeeFinished = (tmpEmployeeFinished == "") 
									? tmpEmployeeFinished2 
									: (tmpEmployeeFinished2 == "" ? tmpEmployeeFinished : tmpEmployeeFinished + "/" + tmpEmployeeFinished2);
							} 
							else
							{
								tmpProductProcedureDetail = new ProductProcedureDetail();
								tmpProductProcedureDetail.setProductID(tmpProductID);
								tmpProductProcedureDetail.setProductName(tmpProductName);
								tmpProductProcedureDetail.setProductsCount(tmpProductsCount);
								tmpProductProcedureDetail.setDepartmentProcedureName(tmpDepartmentProcedureName);
								tmpProductProcedureDetail.setEmployeeProcedureName(tmpEmployeeProcedureName);
								tmpProductProcedureDetail.setDepartmentFinished(tmpDepartmentFinished);
								tmpProductProcedureDetail.setEmployeeFinished(tmpEmployeeFinished);
								productProcedureDetailArr.Add(tmpProductProcedureDetail);
								// Hashtable.Add throws ArgumentException when this product name is
								// already a key in the order's table. That happens when the same
								// product was closed earlier in the order, and the exception ends
								// in throwsSelectException.
								productProcedureDetailHash.Add(tmpProductName, tmpProductProcedureDetail);

								tmpProductID = tmpProductID2;
								tmpProductName = tmpProductName2;
								tmpProductsCount = tmpProductsCount2;
								tmpDepartmentProcedureName = tmpDepartmentProcedureName2;
								tmpEmployeeProcedureName = tmpEmployeeProcedureName2;
								tmpEmployeeFinished = tmpEmployeeFinished2;
								tmpDepartmentFinished = tmpDepartmentFinished2;
							} //end of if (tmpProductID2 == tmpProductID)
						} 
						else 
						{
							// The order changed. The pending product is closed into both
							// collections, and then the order is stored under its id.
							tmpOrderProcedureDetail = new OrderProcedureDetail();
							tmpProductProcedureDetail = new ProductProcedureDetail();
							tmpProductProcedureDetail.setProductID(tmpProductID);
							tmpProductProcedureDetail.setProductName(tmpProductName);
							tmpProductProcedureDetail.setProductsCount(tmpProductsCount);
							tmpProductProcedureDetail.setDepartmentProcedureName(tmpDepartmentProcedureName);
							tmpProductProcedureDetail.setEmployeeProcedureName(tmpEmployeeProcedureName);
							tmpProductProcedureDetail.setDepartmentFinished(tmpDepartmentFinished);
							tmpProductProcedureDetail.setEmployeeFinished(tmpEmployeeFinished);
							productProcedureDetailArr.Add(tmpProductProcedureDetail);
							productProcedureDetailHash.Add(tmpProductName, tmpProductProcedureDetail);
							
							tmpOrderProcedureDetail.setDepartmentName(tmpDepartmentName);
							tmpOrderProcedureDetail.setEmployeeID(tmpEmployeeID);
							tmpOrderProcedureDetail.setOrderID(tmpOrderID);
							tmpOrderProcedureDetail.setIsFinished(tmpIsFinished);
							tmpOrderProcedureDetail.setProcedureID(tmpProcedureID);
							tmpOrderProcedureDetail.setProductProcedureDetailArr(productProcedureDetailArr);
							tmpOrderProcedureDetail.setProductProcedureDetailHash(productProcedureDetailHash);
							// Each order id is added once, since rows of one order are contiguous;
							// Add would throw on a repeated key.
							orderProcedureDetailHash.Add(tmpOrderID, tmpOrderProcedureDetail);

							tmpDepartmentName = tmpDepartmentName2;
							tmpEmployeeID = tmpEmployeeID2;
							tmpOrderID = tmpOrderID2;
							tmpIsFinished = tmpIsFinished2;
							tmpProcedureID = tmpProcedureID2;
							tmpProductID = tmpProductID2;
							tmpProductName = tmpProductName2;
							tmpProductsCount = tmpProductsCount2;
							tmpDepartmentProcedureName = tmpDepartmentProcedureName2;
							tmpEmployeeProcedureName = tmpEmployeeProcedureName2;
							tmpEmployeeFinished = tmpEmployeeFinished2;
							tmpDepartmentFinished = tmpDepartmentFinished2;
							// A fresh list and table for the next order, so the collections just
							// stored are not reused.
							productProcedureDetailArr = new ArrayList();
							productProcedureDetailHash = new System.Collections.Hashtable();
						} //end of if (tmpOrderID2 == tmpOrderID)

					} //end of while (rd.Read())

					// Final flush of the last product and order, as in the list method; without it
					// the last order id would have no entry.
					tmpOrderProcedureDetail = new OrderProcedureDetail();
					tmpProductProcedureDetail = new ProductProcedureDetail();
					tmpProductProcedureDetail.setProductID(tmpProductID);
					tmpProductProcedureDetail.setProductName(tmpProductName);
					tmpProductProcedureDetail.setProductsCount(tmpProductsCount);
					tmpProductProcedureDetail.setDepartmentProcedureName(tmpDepartmentProcedureName);
					tmpProductProcedureDetail.setEmployeeProcedureName(tmpEmployeeProcedureName);
					tmpProductProcedureDetail.setDepartmentFinished(tmpDepartmentFinished);
					tmpProductProcedureDetail.setEmployeeFinished(tmpEmployeeFinished);
					productProcedureDetailArr.Add(tmpProductProcedureDetail);
					productProcedureDetailHash.Add(tmpProductName, tmpProductProcedureDetail);
					
					tmpOrderProcedureDetail.setDepartmentName(tmpDepartmentName);
					tmpOrderProcedureDetail.setEmployeeID(tmpEmployeeID);
					tmpOrderProcedureDetail.setOrderID(tmpOrderID);
					tmpOrderProcedureDetail.setIsFinished(tmpIsFinished);
					tmpOrderProcedureDetail.setProcedureID(tmpProcedureID);
					tmpOrderProcedureDetail.setProductProcedureDetailArr(productProcedureDetailArr);
					tmpOrderProcedureDetail.setProductProcedureDetailHash(productProcedureDetailHash);
					orderProcedureDetailHash.Add(tmpOrderID, tmpOrderProcedureDetail);
				}
				else
				{
					// No row matched, so the returned Hashtable is empty.
					System.Console.WriteLine("not exist");
				} //end of if (rd.Read())

				rd.Close();
			} 
			catch (Exception e) 
			{
				CurrentException.throwsSelectException(e);
			} 
			finally 
			{
				// The connection is closed on both the success and the exception paths.
				if (con.State == System.Data.ConnectionState.Open) 
				{
					con.Close();
				} //end of if con.State,,,
			} //end of try, catch, finally
			return orderProcedureDetailHash;
		} //end of selectOrdersProcedureInfoHashtable
	} //end of class ProcedureDB
} //end of namespace DentalLibrary.process
