/*
 * Holds the values for a report header: order and statement numbers, customer and place names, and
 * six dates. Each field has a Set/Get pair that stores or returns it unchanged. Only the
 * constructor does more, giving every date a starting value.
 */
using System;

namespace DentalLibrary.report
{
	/// <summary>
	/// HeadStyle에 대한 요약 설명입니다.
	/// </summary>
	public class HeadStyle
	{
		private String CustomOrderID = "";      //주문서번호
		/// <summary>
		/// These DateTime fields have no initializer; the constructor sets all six.
		/// </summary>
		private DateTime MakeOrderDate;         //작성일
		private DateTime OpenOrderDate;         //개설일
                private DateTime OutputWareHouseDate;   //출고일
		private DateTime OutputGoodsDate;       //발송일  
		private DateTime InputGoodsDate;        //납기요구일  
		private DateTime BringGoodsDate;        //전달예정일  
		
		/// <summary>
		/// String fields start empty, so an unset one reads as "" rather than null.
		/// </summary>
		private String CustomName = ""; //업체명
		private String CustomTelephone = ""; //대표
		private String WorkPlace = "";      //업체 주소
		private String SellOrderID = "";        //입고명세서번호
		private String Area = ""; //지역
		private String GetGoodsWorkPlace = "";    //기공센타
		private String JieSuanWay = "";   //결제방식


		/// <summary>
		/// Each date reads DateTime.Now separately, so the six defaults are the construction time
		/// but may differ by a few ticks. Any date that is never set later keeps reporting that
		/// moment.
		/// </summary>
		public HeadStyle()
		{
			MakeOrderDate = System.DateTime.Now;
			OpenOrderDate = System.DateTime.Now;
                        OutputWareHouseDate = System.DateTime.Now;
			OutputGoodsDate = System.DateTime.Now;
			InputGoodsDate = System.DateTime.Now;     
			BringGoodsDate = System.DateTime.Now;     
		}

		/// <summary>
		/// Stores the text as given; a null passed here is kept and returned as null.
		/// </summary>
		public void SetCustomOrderID(String CustomOrderID)
		{
			this.CustomOrderID = CustomOrderID;
		}

		public String GetCustomOrderID()
		{
			return (CustomOrderID);
		}

		public void SetCustomName(String CustomName)
		{
			this.CustomName = CustomName;
		}

		public String GetCustomName()
		{
			return (CustomName);
		}

		public void SetCustomTelephone(String CustomTelephone)
		{
			this.CustomTelephone = CustomTelephone;
		}

		public String GetCustomTelephone()
		{
			return (CustomTelephone);
		}

		public void SetWorkPlace(String WorkPlace)
		{
			this.WorkPlace = WorkPlace;
		}

		public String GetWorkPlace()
		{
			return (WorkPlace);
		}

		public void SetSellOrderID(String SellOrderID)
		{
			this.SellOrderID = SellOrderID;
		}

		public String GetSellOrderID()
		{
			return (SellOrderID);
		}

		public void SetArea(String Area)
		{
			this.Area = Area;
		}

		public String GetArea()
		{
			return (Area);
		}

		public void SetJieSuanWay(String JieSuanWay)
		{
			this.JieSuanWay = JieSuanWay;
		}

		public String GetJieSuanWay()
		{
			return (JieSuanWay);
		}

		/// <summary>
		/// No check ties the dates together, so any date can be set before or after any other.
		/// </summary>
		public void SetMakeOrderDate(DateTime MakeOrderDate)
		{
			this.MakeOrderDate = MakeOrderDate;
		}

		public DateTime GetMakeOrderDate()
		{
			return (MakeOrderDate);
		}

		public void SetOpenOrderDate(DateTime OpenOrderDate)
		{
			this.OpenOrderDate = OpenOrderDate;
		}

		public DateTime GetOpenOrderDate()
		{
			return (OpenOrderDate);
		}

		public void SetOutputGoodsDate(DateTime OutputGoodsDate)
		{
			this.OutputGoodsDate = OutputGoodsDate;
		}

		public DateTime GetOutputGoodsDate()
		{
			return (OutputGoodsDate);
		}

		public void SetInputGoodsDate(DateTime InputGoodsDate)
		{
			this.InputGoodsDate = InputGoodsDate;
		}

		public DateTime GetInputGoodsDate()
		{
			return (InputGoodsDate);
		}

		public void SetBringGoodsDate(DateTime BringGoodsDate)
		{
			this.BringGoodsDate = BringGoodsDate;
		}

		public DateTime GetBringGoodsDate()
		{
			return (BringGoodsDate);
		}

		/// <summary>
		/// OutputWareHouseDate gets its pair here, after the other dates, though it is declared and
		/// defaulted together with them.
		/// </summary>
		public void SetOutputWareHouseDate(DateTime OutputWareHouseDate)
		{
			this.OutputWareHouseDate = OutputWareHouseDate;
		}

		public DateTime GetOutputWareHouseDate()
		{
			return (OutputWareHouseDate);
		}
		public void SetGetGoodsWorkPlace(String GetGoodsWorkPlace)
		{
			this.GetGoodsWorkPlace = GetGoodsWorkPlace;
		}

		public String GetGetGoodsWorkPlace()
		{
			return (GetGoodsWorkPlace);
		}
	}
}
