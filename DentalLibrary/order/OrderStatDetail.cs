/*
 * Holds one area, hospital and doctor row of a statistics report, with product prices and product
 * counts kept as two arrays that start empty.
 */
using System;

namespace DentalLibrary.order
{
	
	public class OrderStatDetail
	{
		public OrderStatDetail()
		{
		}

		private String area = "";

		private String hospital = "";

		private String doctor = "";

		/// <summary>
		/// Prices and counts pair up by position only; nothing here checks that their lengths
		/// match, and both arrays are stored and returned by reference.
		/// </summary>
		private double[] productsprice = new double[0];

		private int[] productsCount = new int[0];

		public String getArea()
		{
			return area;
		}

		public void setArea(String area)
		{
			this.area = area;
		}

		public String getHospital()
		{
			return hospital;
		}

		public void setHospital(String hospital)
		{
			this.hospital = hospital;
		}

		public String getDoctor()
		{
			return doctor;
		}

		public void setDoctor(String doctor)
		{
			this.doctor = doctor;
		}

		public int[] getProductsCount()
		{
			return productsCount;
		}

		public void setProductsCount(int[] productsCount)
		{
			this.productsCount = productsCount;
		}
		
		public double[] getProductsPrice()
		{
			return productsprice;
		}
		
		public void setProductsPrice(double[] productsprice)
		{
			this.productsprice = productsprice;
		}
	}
}
