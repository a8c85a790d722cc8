/*
 * Holds one product group of an order as ProcedureDB builds it: an id, a name, an item count and
 * four text fields that may contain several values joined by "/". The setters store values as
 * given. The four text getters do not return the stored text directly; they pass it with '/' to
 * CustomArray.filterMultiple and return that result, so what is read can differ from what was set.
 */
namespace DentalLibrary.process
{
	/// <summary>
	/// ProductProcedureDetail의 요약 설명입니다.
	/// </summary>
	public class ProductProcedureDetail
	{
		/// <summary>
		/// Zero and empty-string defaults hold until the matching setter is called.
		/// </summary>
		private int productID = 0;
		private string productName = "";
		private int productsCount = 0;
		private string departmentProcedureName = "";
		private string employeeProcedureName = "";
		private string departmentFinished = "";
		private string employeeFinished = "";
		public ProductProcedureDetail()
		{
		}

		public int getProductID()
		{
			return this.productID;
		}

		public void setProductID(int productID)
		{
			this.productID = productID;
		}

		public string getProductName()
		{
			return this.productName;
		}

		public void setProductName(string productName)
		{
			this.productName = productName;
		}

		public int getProductsCount()
		{
			return this.productsCount;
		}

		public void setProductsCount(int productsCount)
		{
			this.productsCount = productsCount;
		}

		public string getDepartmentProcedureName()
		{
			// The filter runs on every call; its result is not stored back into the field.
			return DentalLibrary.current.CustomArray.filterMultiple(this.departmentProcedureName, '/');
		}

		public void setDepartmentProcedureName(string departmentProcedureName)
		{
			this.departmentProcedureName = departmentProcedureName;
		}

		public string getEmployeeProcedureName()
		{
			return DentalLibrary.current.CustomArray.filterMultiple(this.employeeProcedureName, '/');
		}

		public void setEmployeeProcedureName(string employeeProcedureName)
		{
			this.employeeProcedureName = employeeProcedureName;
		}

		public string getDepartmentFinished()
		{
			return DentalLibrary.current.CustomArray.filterMultiple(this.departmentFinished, '/');
		}

		public void setDepartmentFinished(string departmentFinished)
		{
			this.departmentFinished = departmentFinished;
		}

		public string getEmployeeFinished()
		{
			return DentalLibrary.current.CustomArray.filterMultiple(this.employeeFinished, '/');
		}

		public void setEmployeeFinished(string employeeFinished)
		{
			this.employeeFinished = employeeFinished;
		}
		}
	}
