/*
 * Represents a passport by series, number and issuer, with value equality over those three fields
 * and a readable text form. The getters turn a null field into an empty string, so Equals and
 * GetHashCode can call string methods without null checks.
 */
using System;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	[Serializable]
	public class PASSPORT : DataClass, ICloneable
	{
		public PASSPORT()
		{
			
		}
		
		/// <summary>
		/// Reads the fields directly and skips null and empty parts alike; for example, num "123"
		/// with no series or issuer gives "паспорт номер 123".
		/// </summary>
		public override string ToString()
		{
			string res = "паспорт";
			if (! string.IsNullOrEmpty(num))
				res += " номер " + num;
			if(! string.IsNullOrEmpty(sr))
				res += " серії " + sr;
			if (! string.IsNullOrEmpty(publisher))
				res += " виданий " + publisher;
			return res;
		}

		private string sr;
		
		[DataView("DEFAULT", "sr", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Sr {
			
			get {
				if (this.sr == null)
					return string.Empty;
				return this.sr;
			
			}
			set {
				this.sr = value;
			}
		}
		private string num;
		
		[DataView("DEFAULT", "num", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Num {
			
			get {
				if (this.num == null)
					return string.Empty;
				return this.num;
			}
			set {
				this.num = value;
			}
		}
		private string publisher;
		
		[DataView("DEFAULT", "publisher", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Publisher {
			
			get {
				if (this.publisher == null)
					return string.Empty;
				return this.publisher;
			
			}
			set {
				this.publisher = value;
			}
		}
		
		/// <summary>
		/// для співставлення паспортів
		/// </summary>
		public override bool Equals(object aObj)
		{
			// Compares through the properties, so a null field and an empty one count as equal.
			PASSPORT thisObj = aObj as PASSPORT;
			if(thisObj != null && 
			   thisObj.Num.Equals(Num)
			   && thisObj.Publisher.Equals(Publisher)
			   && thisObj.Sr.Equals(Sr)
			  )
				return true;
			return false;
		}
		
		public override int GetHashCode()
		{
			// Built from the fields that Equals compares, so equal passports get the same hash.
			unchecked { return (Num.GetHashCode() * 31 + Publisher.GetHashCode()) * 31 + Sr.GetHashCode(); }
		}
		
		
	}
}
