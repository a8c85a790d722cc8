/*
 * Holds the values for a report footer: names, amounts, a count, a note and a date. Each sits
 * behind a Set/Get pair that stores and returns the value without checks or conversion.
 */
using System;

namespace DentalLibrary.report
{
	/// <summary>
	/// FootStyle에 대한 요약 설명입니다.
	/// </summary>
	public class FootStyle
	{
		private String MakeOrderName = "";      //작성이
		private String SellerName = "";         //제품납기:
		private String UpperSum = "";   //한글 전체 액수
		/// <summary>
		/// Sum, Money and UpperSum are set separately; nothing here keeps the double Sum in step
		/// with the two strings.
		/// </summary>
		private double Sum = 0;         //전체 금액
		private String GetGoodsName = ""; //제품발송처:
		private String MainGetGoodsName = "";    //기공실,센타1
		private String BringGoodsName = "";      //주문처
		private String OpereatorName = "";     // 입력자
		/// <summary>
		/// The field initializer runs at construction, so an instance that never gets SetRiQi
		/// reports the moment it was created, not an empty date.
		/// </summary>
		private DateTime RiQi = System.DateTime.Now;      // 날짜
		private String Note = "";           //주의사항
		private String CheckName = "";      //검수자
		private String Money="";      // 금액
		/// <summary>
		/// Starts at 0; SetGoodsNum accepts any int, negative values included.
		/// </summary>
		private int GoodsNum = 0;       // 매수

		private String ZhiJian = "";		   //제품쿠션
		private String DoctorName="";	//치과 의사 이름

		
		

		/// <summary>
		/// Empty constructor; every default comes from the field initializers above.
		/// </summary>
		public FootStyle()
		{    
		}

		public void SetMakeOrderName(String MakeOrderName)
		{
			this.MakeOrderName = MakeOrderName;
		}

		public String GetMakeOrderName()
		{
			return (MakeOrderName);
		}

		public void SetSellerName(String SellerName)
		{
			this.SellerName = SellerName;
		}

		public String GetSellerName()
		{
			return (SellerName);
		}

		public void SetUpperSum(String UpperSum)
		{
			this.UpperSum = UpperSum;
		}

		public String GetUpperSum()
		{
			return (UpperSum);
		}

		/// <summary>
		/// Stores the double as given, with no rounding; formatting is left to whoever reads it.
		/// </summary>
		public void SetSum(double Sum)
		{
			this.Sum = Sum;
		}

		public double GetSum()
		{
			return (Sum);
		}

		public void SetGetGoodsName(String GetGoodsName)
		{
			this.GetGoodsName = GetGoodsName;
		}

		public String GetGetGoodsName()
		{
			return (GetGoodsName);
		}

		public void SetMainGetGoodsName(String MainGetGoodsName)
		{
			this.MainGetGoodsName = MainGetGoodsName;
		}

		public String GetMainGetGoodsName()
		{
			return (MainGetGoodsName);
		}

		public void SetBringGoodsName(String BringGoodsName)
		{
			this.BringGoodsName = BringGoodsName;
		}

		public String GetBringGoodsName()
		{
			return (BringGoodsName);
		}

		public void SetOpereatorName(String OpereatorName)
		{
			this.OpereatorName = OpereatorName;
		}

		public String GetOpereatorName()
		{
			return (OpereatorName);
		}

		/// <summary>
		/// Replaces the creation-time default; nothing compares the new date with any other value.
		/// </summary>
		public void SetRiQi(DateTime RiQi)
		{
			this.RiQi = RiQi;
		}

		public DateTime GetRiQi()
		{
			return (RiQi);
		}

		public void SetNote(String Note)
		{
			this.Note = Note;
		}

		public String GetNote()
		{
			return (Note);
		}

		public void SetCheckName(String CheckName)
		{
			this.CheckName = CheckName;
		}

		public String GetCheckName()
		{
			return (CheckName);
		}

		public void SetMoney(String Money)
		{
			this.Money = Money;
		}

		public String GetMoney()
		{
			return (Money);
		}

		public void SetGoodsNum(int GoodsNum)
		{
			this.GoodsNum = GoodsNum;
		}

		public int GetGoodsNum()
		{
			return (GoodsNum);
		}

		public void SetZhiJian(String ZhiJian)
		{
			this.ZhiJian = ZhiJian;
		}

		public String GetZhiJian()
		{
			return (ZhiJian);
		}
		
		public void SetDoctorName(String DoctorName)
		{
			this.DoctorName = DoctorName;
		}
		
		public String GetDoctorName()
		{
			return (DoctorName);
		}
	}
}
