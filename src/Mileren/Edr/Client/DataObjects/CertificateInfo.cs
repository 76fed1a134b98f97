/*
 * Holds the owner, certificate and issuer details of a signing certificate together with the
 * outcome of checking a signature, as a value type whose public fields are filled by the caller.
 * Each lowercase read-only property returns one of those fields and carries Category and
 * DisplayName attributes. A property grid or similar System.ComponentModel consumer can therefore
 * show the data grouped under localized headings, while the fields remain the writable storage.
 */
using Mileren.Edr.Client;

namespace Mileren.Edr.Client.DataObjects
{
	/// <summary>
	/// Being a struct, an instance is copied on assignment and when passed by value, so filling
	/// fields on a copy leaves the original unchanged; a default instance has every string null,
	/// both flags false and ErrorCode zero.
	/// </summary>
	public struct CertificateInfo
	{
		public string CommonName;
		public string Serial;
		public string Country;
		public string State;
		public string Locality;
		public string OrgName;
		public string OrgUnitName;
		public string Title;
		public string SurName;
		public string GivenName;
		public string Address;
		public string Email;
		public string DnsName;
		public string Phone;
		public string SpecialCode;
		public string DrfoCode;
		public string TimeStamp;
		public string Issuer;
		/// <summary>
		/// Stamp, ErrorCode and Valid have no matching display property below, so attribute-driven
		/// viewers do not show them and they must be read from the fields directly.
		/// </summary>
		public bool Stamp;
		public int ErrorCode;
		/// <summary>
		/// The signature was checked against the signed data and found valid.
		/// </summary>
		public bool Valid;

		/// <summary>
		/// Each lowercase property is a getter-only wrapper over the same-named field, because
		/// attribute-based viewers list properties rather than fields; a new field only appears in
		/// such a viewer if it gets a wrapper with both attributes.
		/// </summary>
		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Ім'я власника")]
		public string commonName{get{return CommonName;}}

		[System.ComponentModel.Category("Сертифікат"), System.ComponentModel.DisplayName("Реєстраційний номер")]
		public string serial{get{return Serial;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Країна")]
		public string country{get{return Country;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Область")]
		public string state{get{return State;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Населений пункт")]
		public string locality{get{return Locality;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Організація")]
		public string orgName{get{return OrgName;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Підрозділ")]
		public string orgUnitName{get{return OrgUnitName;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Посада")]
		public string title{get{return Title;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Прізвище")]
		public string surName{get{return SurName;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Ім'я по батькові")]
		public string givenName{get{return GivenName;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Адреса")]
		public string address{get{return Address;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Поштова адреса")]
		public string email{get{return Email;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("DNS-ім'я")]
		public string dnsName{get{return DnsName;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("Телефон")]
		public string phone{get{return Phone;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("ЕДРПО")]
		public string specialCode{get{return SpecialCode;}}

		[System.ComponentModel.Category("Реквізити власника"), System.ComponentModel.DisplayName("ДРФО")]
		public string drfoCode{get{return DrfoCode;}}

		[System.ComponentModel.Category("Сертифікат"), System.ComponentModel.DisplayName("Позначка часу")]
		public string timeStamp{get{return TimeStamp;}}

		[System.ComponentModel.Category("Реквізити ЦСК"), System.ComponentModel.DisplayName("Реквізити ЦСК")]
		public string issuer { get { return Issuer; } }
	}

}
