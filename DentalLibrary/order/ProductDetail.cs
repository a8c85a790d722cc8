/*
 * Holds the descriptive and pricing fields of one product in an order through plain getters and
 * setters. The lost-teeth position is the exception: it is not stored, and each read fetches it
 * through OrderDB by order id.
 */
using System;

namespace DentalLibrary.order
{
	
	public class ProductDetail
	{
		public ProductDetail()
		{
		}

		private String tName = "";

		private String productForeignName = "";

		private String tNo = "";

		private String tColor = "";

		private double productPrice = 0;

		private String tMaterialName = "";

		private double tMCount =  0;

		public String getTName()
		{
			return tName;
		}

		public void setTName(String name)
		{
			this.tName = name;
		}

		public String getProductForeignName() 
		{
			return productForeignName;
		}
		public void setProductForeignName(String productForeignName) 
		{
			this.productForeignName=productForeignName;
		}

		public String getTNo()
		{
			return tNo;
		}

		public void setTNo(String no)
		{
			this.tNo = no;
		}

		/// <summary>
		/// Each call builds a new OrderDB from the given connection setup and returns its lookup
		/// for the order id. The result is not cached and does not depend on this product's own
		/// fields.
		/// </summary>
		public String getLostTeethPosition(ConnectionInit connInit,String orderId)
		{
			OrderDB orderDB = new OrderDB(connInit);
			return orderDB.getLostTeethPositionByOrderId(orderId);
		}

		public void setLostTeethPosition(String lostTeethPosition)
		{
			//Do not use
			//Get lostTeeth position by OrderId
		}

		public String getTColor()
		{
			return tColor;
		}

		public void setTColor(String color)
		{
			this.tColor = color;
		}

		public void setProductPrice(double productPrice) 
		{
			this.productPrice=productPrice;
		}

		public double getProductPrice()
		{
			return productPrice;
		}
		
		public String getTMaterialName()
		{
			return tMaterialName;
		}

		public void setTMaterialName(String materialName)
		{
			this.tMaterialName = materialName;
		}

		public double getTMCount()
		{
			return tMCount;
		}

		public void setTMCount(double count)
		{
			this.tMCount = count;
		}

	}
}
