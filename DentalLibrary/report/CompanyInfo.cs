/*
 * Plain holder for a company's picture bytes and five text fields, each with a setter and a getter
 * that store and return the value unchanged.
 */
using System;

namespace DentalLibrary.report
{
	/// <summary>
	/// CompanyInfo에 대한 요약 설명입니다.
	/// </summary>
	public class CompanyInfo
	{
		/// <summary>
		/// Starts null, unlike the string fields, which start empty; GetCompanyPicture returns null
		/// until SetCompanyPicture is called.
		/// </summary>
		private byte[] companypic;
		private String  companyname = ""; // 업체의 이름
		private String  allowlicense = ""; // 업체의 허가 번호
		private String  registerlicense = "";//업체의 신고 번호
		private String  companyaddress = ""; // 업체의 주소
		private String  companytelephone = ""; // 업체의 전화 번호
		
		public CompanyInfo()
		{
		}

		public void SetCompanyName(String CompanyName)
		{
			this.companyname = CompanyName;
		}

		public String GetCompanyName()
		{
			return (companyname);
		}

		public void SetCompanyPicture(byte[] CompanyPic)
		{
			// Keeps the caller's array itself, not a copy, so later changes to that array show
			// through GetCompanyPicture.
			this.companypic = CompanyPic;
		}

		public byte[] GetCompanyPicture()
		{
			return (companypic);
		}

		public void SetAllowLicense(String AllowLicense)
		{
			this.allowlicense = AllowLicense;
		}

		public String GetAllowLicense()
		{
			return (allowlicense);
		}
		public void SetRegisterLicense(String RegisterLicense)
		{
			this.registerlicense = RegisterLicense;
		}

		public String GetRegisterLicense()
		{
			return (registerlicense);
		}

		public void SetCompanyAddress(String CompanyAddress)
		{
			this.companyaddress = CompanyAddress;
		}

		public String GetCompanyAddress()
		{
			return (companyaddress);
		}

		public void SetCompanyTelephone(String CompanyTelephone)
		{
			this.companytelephone = CompanyTelephone;
		}

		public String GetCompanyTelephone()
		{
			return (companytelephone);
		}

	}
}
