/*
 * Holds the data for assigning an order's procedure to a department or employee and decides
 * whether that assignment may be inserted. cannotInsertReasons() walks the per-product procedure
 * details and returns Chinese messages explaining a refusal. canInsert() is true only when that
 * list is empty. The product list must be set before either check runs, since it starts unset.
 */
using System;
using System.Collections;

namespace DentalLibrary.process
{
	/// <summary>
	/// Summary description for OrderProcedureDetail.
	/// </summary>
	public class OrderProcedureDetail
	{
		private ArrayList productProcedureDetailArr;
		
		private Hashtable productProcedureDetailHash;
		
		private int orderID=0;
		
		private int employeeID=0;
		
		private String departmentName="";
		
		private int procedureID=0;

		private int isFinished = 2;

		public OrderProcedureDetail()
		{
		
		}

		/// <summary>
		/// Rebuilds the reason list on every call rather than caching it, so the answer follows any
		/// change to the product list.
		/// </summary>
		public bool canInsert()
		{
			if(cannotInsertReasons().Count>0)
			{
				return false;
			}
			
			return true;
		}

		/// <summary>
		/// Collects the reasons an assignment is refused. A product with no department step, or no
		/// employee step, is skipped for the checks that follow, and the later products are checked.
		/// </summary>
		public ArrayList cannotInsertReasons()
		{
			// Example: an empty product list yields four reasons, because the flags keep their
			// starting values. The reasons are: no products, the department can process nothing,
			// the employee can process nothing, and the department has finished all procedures.
			ArrayList items=new ArrayList();

			ProductProcedureDetail productProcedureDetail;

			bool hasDepProcedure=false;

			bool hasEmpProcedure=false;

			bool isAllfinished=true;
			
			bool isAllempfinished=true;

			////对productArr进行检查，看是否存在拟指派的部门没加工的产品
			if(productProcedureDetailArr.Count==0)
			{
				items.Add("订单没有产品");
			}
			else
			{
				for(int i=0;i<productProcedureDetailArr.Count;i++)
				{
					// Each element must be a ProductProcedureDetail, or the cast throws.
					productProcedureDetail=(ProductProcedureDetail)productProcedureDetailArr[i];
					
					if(productProcedureDetail.getDepartmentProcedureName()=="")
					{
						continue;
					}
					else
					{
						hasDepProcedure=true;
					}

					// A product counts as unfinished for the department when its finished value
					// and its procedure name differ in length.
					if(productProcedureDetail.getDepartmentFinished().Length!=productProcedureDetail.getDepartmentProcedureName().Length)
					{
						isAllfinished=false;
					}

					if(productProcedureDetail.getEmployeeProcedureName()=="")
					{
						continue;
					}
					else
					{
						hasEmpProcedure=true;
					}

					if(productProcedureDetail.getEmployeeFinished().Length!=productProcedureDetail.getEmployeeProcedureName().Length)
					{
						isAllempfinished=false;
					}
				}
			}

			if(!hasDepProcedure)
			{
				items.Add("该部门不能加工任何产品");
			}

			if(!hasEmpProcedure)
			{
				items.Add("该员工不能加工任何产品");
			}

			// Only one finished reason is added, and the department one takes precedence. The
			// employee reason is checked only when some department step is unfinished.
			// isAllfinished also stays true when no product had a department step at all.
			if(isAllfinished)
			{
				items.Add("该部门已经加工了所有工序");
			}
			else if(isAllempfinished)
			{
				items.Add("该员工已经加工了所有工序");
			}

			return items;
		}
		
		public int getOrderID()
		{
			return orderID;
		}

		public void setOrderID(int orderID)
		{
			this.orderID=orderID;
		}

		public void setEmployeeID(int employeeID)
		{
			this.employeeID=employeeID;
		}
		
		public void setDepartmentName(String departmentName)
		{
			this.departmentName=departmentName;
		}
		
		public int getProcedureID()
		{
			return procedureID;
		}

		public void setProcedureID(int procedureID)
		{
			this.procedureID=procedureID;
		}
		
		public int getIsFinished()
		{
			return isFinished;
		}
		public void setIsFinished(int isFinished)
		{
				this.isFinished=isFinished;
		}
		
		
		public ArrayList getProductProcedureDetailArr()
		{
			return productProcedureDetailArr;
		}
		
		public void setProductProcedureDetailArr(ArrayList productProcedureDetailArr)
		{
			this.productProcedureDetailArr=productProcedureDetailArr;
		}
		
		public Hashtable getProductProcedureDetailHash()
		{
			return productProcedureDetailHash;
		}
		
		public void setProductProcedureDetailHash(Hashtable productProcedureDetailHash)
		{
			this.productProcedureDetailHash=productProcedureDetailHash;
		}
	}
}
