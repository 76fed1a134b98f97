/*
 * Deregistration document adding an unregister date to InfoDoc, bound to the DEFAULT view.
 */
using System;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	public class UnregisterDoc : InfoDoc
	{
		#region Members variables
		private DateTime? unregister_date;
		#endregion

		#region Public

		[DataViewAttribute("DEFAULT", "unregister_date", FTEnum.ftDate, StreamerAccess.Read)]
		public DateTime? Unregister_date
		{
			get { return this.unregister_date; }
			set { unregister_date = value; }
		}

		public override string ToString()
		{
			// Builds its own text without trimming, so with no number it starts with " від "; with
			// all three values, the phrases follow in number, date, deregistration order.
			string retval = String.Empty;
			if (!String.IsNullOrEmpty(this.Doc_number))
			{
				retval += "довідка № "+Doc_number;
			}
			if (this.Doc_date != null)
			{
				retval += " від " + Doc_date.Value.ToShortDateString();
			}
			if (unregister_date != null)
			{
				retval += " дата зняття з обліку " + unregister_date.Value.ToShortDateString();
			}

				

			return retval;
		}


		#endregion


	}
}
