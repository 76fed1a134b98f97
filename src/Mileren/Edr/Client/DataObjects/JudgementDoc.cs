/*
 * Court decision document adding a court name and the date the decision takes effect to InfoDoc,
 * both bound to the DEFAULT view, with display text rewritten from the base summary.
 */
using System;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	public class JudgementDoc : InfoDoc
	{
		#region Members variables
		private string courtName;
		private DateTime? dateJudge;
		#endregion

		#region Public


		[DataViewAttribute("DEFAULT", "court_name", FTEnum.ftString, StreamerAccess.Read)]
		public string Court_name
		{
			get { return this.courtName; }
			set { courtName = value; }
		}

		[DataViewAttribute("DEFAULT", "date_judge", FTEnum.ftDate, StreamerAccess.Read)]
		public DateTime? Date_judge
		{
			get { return this.dateJudge; }
			set { dateJudge = value; }
		}

		public override string ToString()
		{
			string retval = base.ToString();
			if (!String.IsNullOrEmpty(retval))
			{
				if (!String.IsNullOrEmpty(courtName))
				{
					// The court name is prefixed before Replace runs, so the word "довідка" inside
					// the name is replaced too; when the base text is empty, the court name is
					// left out.
					retval = courtName + "\n" + retval;
				}
				retval = retval.Replace("довідка", "судове рішення");
			}

			if (dateJudge.HasValue)
			{
				// Appended directly after the base text, with no separator.
				retval += "рішення набуває сили " + dateJudge.Value.ToShortDateString();
			}

			return retval;
		}
		#endregion


	}
}
