/*
 * Holds one order's fields for display and reporting as a get/set object with no validation. Most
 * getters return the stored value. The getters for finish state, try-in state, free flag, redo
 * kind and paid day instead turn the stored code into a Chinese label, so reading one back does
 * not give what was set. The redo-kind label also depends on the finish code, so both must be set
 * for it to appear. The product list and the counts array are handed out and stored by reference.
 */
using System;
using System.Collections;

namespace DentalLibrary.order
{
	
	public class OrderDetail
	{   
		public OrderDetail()
		{
		}
		/// <summary>
		/// The four dates stay at DateTime.MinValue until their setters run, as nothing else in the
		/// class assigns them.
		/// </summary>
		private System.DateTime orderAcceptTime;

		private System.DateTime orderDeliverDay;

		private System.DateTime orderFinishDate;

		private System.DateTime orderSendDate;

		private string orderId = "";

		private string orderNo = "";

		private string orderCustomerNo = "";

		private string orderArea = "";

		private string orderHospital = "";

		private string orderDoctor = "";

		private string orderPatient =  "";

		/// <summary>
		/// Finish code: 1 and 5 count as delivered in getOrderFinished(), and 4 or higher lets
		/// getOrderRedoKind() return a label.
		/// </summary>
		private int orderFinished = 0;

		private int orderSendState = 0;

		private double orderSub = 0;

		private double orderPriced = 0;

		private string orderSalesman = "";

		private string orderBoxNO = "";

		private string orderRemark = "";

		private string orderType = "";

		private string orderTryInType = "";

		private string orderTryInState = "";

		private string orderIsFree = "";

		private string orderRedoKind = "";

		private string orderPaidDay = "";

		private string orderDept = "";

		/// <summary>
		/// Starts as an empty list rather than null, so callers can iterate it before any set; the
		/// class does not fix the element type.
		/// </summary>
		private ArrayList orderProductArr = new ArrayList();

		/// <summary>
		/// Starts as an empty array; the class does not tie its length to the product list.
		/// </summary>
		private int[] productsCount = new int[0];

		public String getOrderId()
		{
			return orderId;
		}

		public void setOrderId(String orderId)
		{
			this.orderId = orderId;
		}

		public String getOrderNo()
		{
			return orderNo;
		}

		public void setOrderNo(String orderNo)
		{
			this.orderNo = orderNo;
		}

		public String getOrderCustomerNo()
		{
			return orderCustomerNo;
		}

		public void setOrderCustomerNo(String orderCustomerNo)
		{
			this.orderCustomerNo = orderCustomerNo;
		}

		public String getOrderArea()
		{
			return orderArea;
		}

		public void setOrderArea(String orderArea)
		{
			this.orderArea = orderArea;
		}

		public String getOrderHospital()
		{
			return orderHospital;
		}

		public void setOrderHospital(String orderHospital)
		{
			this.orderHospital = orderHospital;
		}

		public String getOrderDoctor()
		{
			return orderDoctor;
		}

		public void setOrderDoctor(String orderDoctor)
		{
			this.orderDoctor = orderDoctor;
		}

		public String getOrderPatient()
		{
			return orderPatient;
		}

		public void setOrderPatient(String orderPatient)
		{
			this.orderPatient = orderPatient;
		}

		public System.DateTime getOrderAcceptTime()
		{
			return orderAcceptTime;
		}

		public void setOrderAcceptTime(System.DateTime orderAcceptTime)
		{
			this.orderAcceptTime = orderAcceptTime;
		}

		/// <summary>
		/// Returns a label, not the code: 1 or 5 give 已交货 (delivered), and every other value,
		/// including the default 0, gives 未完成 (not finished).
		/// </summary>
		public String getOrderFinished()
		{
			String finish = "";
			if (orderFinished == 1 || orderFinished == 5)
			{
				finish = "已交货";
			}
			else
			{
				finish = "未完成";
			}

			return finish;
		}

		/// <summary>
		/// Returns the raw finish code; the argument is not read and only selects this overload
		/// over the label getter.
		/// </summary>
		public int getOrderFinished(int anyIntegerNumber)
		{
			return orderFinished;
		}

		public void setOrderFinished(int orderFinished)
		{
			this.orderFinished = orderFinished;
		}

		public int getOrderSendState()
		{
			return orderSendState;
		}

		public void setOrderSendState(int orderSendState)
		{
			this.orderSendState = orderSendState;
		}

		public double getOrderSub()
		{
			return orderSub;
		}

		public void setOrderSub(double orderSub)
		{
			this.orderSub = orderSub;
		}

		public double getOrderPriced()
		{
			return orderPriced;
		}

		public void setOrderPriced(double orderPriced)
		{
			this.orderPriced = orderPriced;
		}

		public String getOrderSalesman()
		{
			return orderSalesman;
		}

		public void setOrderSalesman(String orderSalesman)
		{
			this.orderSalesman = orderSalesman;
		}

		public System.DateTime getOrderDeliverDay()
		{
			return orderDeliverDay;
		}

		public void setOrderDeliverDay(System.DateTime orderDeliverDay)
		{
			this.orderDeliverDay = orderDeliverDay;
		}

		public String getOrderBoxNO()
		{
			return orderBoxNO;
		}

		public void setOrderBoxNO(String orderBoxNO)
		{
			this.orderBoxNO = orderBoxNO;
		}

		public System.DateTime getOrderFinishDate()
		{
			return orderFinishDate;
		}

		public void setOrderFinishDate(System.DateTime orderFinishDate)
		{
			this.orderFinishDate = orderFinishDate;
		}

		public System.DateTime getOrderSendDate()
		{
			return orderSendDate;
		}

		public void setOrderSendDate(System.DateTime orderSendDate)
		{
			this.orderSendDate = orderSendDate;
		}

		public String getOrderRemark()
		{
			return orderRemark;
		}

		public void setOrderRemark(String orderRemark)
		{
			this.orderRemark = orderRemark;
		}

		public String getOrderType()
		{
			return orderType;
		}

		public void setOrderType(String orderType)
		{
			this.orderType = orderType;
		}

		public String getOrderTryInType()
		{
			return orderTryInType;
		}

		public void setOrderTryInType(String orderTryInType)
		{
			this.orderTryInType = orderTryInType;
		}

		/// <summary>
		/// Maps the stored codes "0" to "3" to their labels (no try-in, before try-in, in try-in,
		/// try-in returned); any other value, including the empty default, gives an empty string.
		/// </summary>
		public String getOrderTryInState()
		{
			String TryInState = "";
			switch (orderTryInState)
			{
				case "0":
					TryInState = "无试戴";
					break;
				case "1":
					TryInState = "试戴前";
					break;
				case "2":
					TryInState = "试戴中";
					break;
				case "3":
					TryInState = "试戴返回";
					break;
				default:
					TryInState = "";
					break;
			}
			return TryInState;
		}

		public void setOrderTryInState(String orderTryInState)
		{
			this.orderTryInState = orderTryInState;
		}

		/// <summary>
		/// "0" gives 否 (no) and "1" gives 是 (yes); the comparison is exact, so any other text, such
		/// as " 1", gives an empty string.
		/// </summary>
		public String getOrderIsFree()
		{
			String IsFree;
			if (orderIsFree == "0")
			{
				IsFree = "否";
			}
			else if (orderIsFree == "1")
			{
				IsFree = "是";
			}
			else
			{
				IsFree = "";
			}

			return IsFree;
		}

		public void setOrderIsFree(String orderIsFree)
		{
			this.orderIsFree = orderIsFree;
		}

		/// <summary>
		/// A label appears only when the finish code is 4 or higher. With code 4, kind "1" gives 重做
		/// (redo) and kind "0" gives 返修 (repair). Below 4 the stored kind is ignored and the result
		/// is empty.
		/// </summary>
		public String getOrderRedoKind()
		{
			String RedoKind = "";

			if (this.orderFinished >= 4)
			{
				if (orderRedoKind == "0")
				{
					RedoKind = "返修";
				}
				else if (orderRedoKind == "1")
				{
					RedoKind = "重做";
				}
				else
				{
					RedoKind = "";
				}
			}
			else
			{
				RedoKind = "";
			}

			return RedoKind;
		}

		public void setOrderRedoKind(String orderRedoKind)
		{
			this.orderRedoKind = orderRedoKind;
		}

		/// <summary>
		/// Reports only whether a paid day was stored. The empty default gives 未付款 (unpaid), and
		/// any other text, even whitespace, gives 已付款 (paid). The day itself is never returned.
		/// </summary>
		public String getOrderPaidDay()
		{
			String PaidDay = "";
			if (orderPaidDay == "")
			{
				PaidDay = "未付款";
			}
			else
			{
				PaidDay = "已付款";
			}

			return PaidDay;
		}

		public void setOrderPaidDay(String orderPaidDay)
		{
			this.orderPaidDay = orderPaidDay;
		}

		public String getOrderDept()
		{
			return orderDept;
		}

		public void setOrderDept(String orderDept)
		{
			this.orderDept = orderDept;
		}

		/// <summary>
		/// Returns the stored list itself, so adding or removing items through it changes this
		/// order's products.
		/// </summary>
		public ArrayList getOrderProductArr()
		{
			return orderProductArr;
		}

		/// <summary>
		/// Keeps the caller's list reference; passing null replaces the empty default with null.
		/// </summary>
		public void setOrderProductArr(ArrayList orderProductArr)
		{
			this.orderProductArr = orderProductArr;
		}

		public int[] getProductsCount()
		{
			return productsCount;
		}

		public void setProductsCount(int[] productsCount)
		{
			this.productsCount = productsCount;
		}

	}
}
