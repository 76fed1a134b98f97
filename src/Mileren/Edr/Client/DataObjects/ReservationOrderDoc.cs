/*
 * Reservation order document adding a series to InfoDoc, bound to the DEFAULT view.
 */
using System;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	public class ReservationOrderDoc : InfoDoc
	{
		#region Members variables
		private string docSeries;
		#endregion

		#region Public

		[DataViewAttribute("DEFAULT", "doc_series", FTEnum.ftString, StreamerAccess.Read)]
		public string DocSeries
		{
			get { return this.docSeries; }
			set { docSeries = value; }
		}

		public override string ToString()
		{
			// With no series the InfoDoc format is used unchanged.
			if (String.IsNullOrEmpty(docSeries))
			{
				return base.ToString();
			}
			string retval = "";
			if (!String.IsNullOrEmpty(docSeries))
			{
				// Series "ab" with number "12" gives "довідка AB 12": both are upper-cased and no
				// "№" is written.
				retval += "довідка "+docSeries.ToUpper();
			}
			if (!String.IsNullOrEmpty(this.Doc_number))
			{
				retval += " "+Doc_number.ToUpper();
			}
			if (this.Doc_date != null)
			{
				retval += " від " + Doc_date.Value.ToShortDateString();
			}

			return retval;
		}


		#endregion


	}
}
