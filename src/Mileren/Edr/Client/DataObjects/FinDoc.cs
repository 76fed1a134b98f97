/*
 * Financial document adding a decision type to InfoDoc, with its own display text.
 */
using System;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	public class FinDoc : InfoDoc
	{
		#region Members variables
		#endregion

		#region Public
		private string decision_type;

		[DataViewAttribute("DEFAULT", "decision_type", FTEnum.ftString, StreamerAccess.Read)]
		public string Decision_type
		{
			get { return this.decision_type; }
			set { decision_type = value; }
		}


		public override string ToString()
		{
			// Does not call the base text; a decision type "рішення" with number "12" gives
			// "рішення № 12", and with no decision type the result starts with a space, since it
			// is not trimmed.
			string retval = String.Empty;
			if(!String.IsNullOrEmpty(decision_type))
			{
				retval += decision_type;
			}
			if (!String.IsNullOrEmpty(this.Doc_number))
			{
				retval += " № " + Doc_number;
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
