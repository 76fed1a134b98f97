/*
 * Describes a death certificate: the InfoDoc number and date plus the issuing body and the date of
 * death, all bound to DEFAULT view fields, with a display text built on the base summary.
 */
using System;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	public class DeathCetificateDoc : InfoDoc
	{
		#region Members variables
		private string publisher;
		private DateTime? deathDate;
		#endregion

		#region Public


		[DataViewAttribute("DEFAULT", "doc_publisher", FTEnum.ftString, StreamerAccess.Read)]
		public string Doc_publisher
		{
			get { return this.publisher; }
			set { publisher = value; }
		}

		[DataViewAttribute("DEFAULT", "death_date", FTEnum.ftDate, StreamerAccess.Read)]
		public DateTime? Death_date
		{
			get { return this.deathDate; }
			set { deathDate = value; }
		}

		public override string ToString()
		{
			// Base text such as "довідка № 5" becomes "довідка про смерть № 5"; the publisher and
			// death date phrases are then appended directly, with no separator added.
			string retval = base.ToString();
			if (!String.IsNullOrEmpty(retval))
			{
				retval = retval.Replace("довідка", "довідка про смерть");
			}

			if(!String.IsNullOrEmpty(publisher))
			{
				retval += "видана " + publisher;
			}

			if (deathDate.HasValue)
			{
				retval += "дата смерті " + deathDate.Value.ToShortDateString();
			}


			return retval;
		}


		#endregion


	}
}
