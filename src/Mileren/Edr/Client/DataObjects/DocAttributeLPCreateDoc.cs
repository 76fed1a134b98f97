/*
 * Extends InfoDoc with a document name and a creation date, both in the DEFAULT view, and
 * overrides ToString to build a description from a fixed title plus whichever of number, date,
 * name and creation date are set.
 */
using System;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	public class DocAttributeLPCreateDoc : InfoDoc
	{
		#region Members variables
		private string doc_name;
		private DateTime? doc_date_create;
		#endregion

		#region Public


		[DataViewAttribute("DEFAULT", "doc_name", FTEnum.ftString, StreamerAccess.Read)]
		public string Doc_name
		{
			get { return this.doc_name; }
			set { doc_name = value; }
		}

		[DataViewAttribute("DEFAULT", "doc_date_create", FTEnum.ftDate, StreamerAccess.Read)]
		public DateTime? Doc_date_create
		{
			get { return this.doc_date_create; }
			set { doc_date_create = value; }
		}


		/// <summary>
		/// The fixed title is always present. The name and creation date follow with only a space
		/// and no label.
		/// </summary>
		public override string ToString()
		{
			string retval = "Копія рішення засновників або уповноваженого ними органу про створення юридичної особи";
			// The base InfoDoc text is not reused, so the "№" and "від" labels are added here and
			// nothing is trimmed; number 7 alone gives the title followed by " № 7".
			if (!String.IsNullOrEmpty(this.Doc_number))
			{
				retval += " № " + Doc_number;
			}
			if (this.Doc_date != null)
			{
				retval += " від " + Doc_date.Value.ToShortDateString();
			}
			if (!String.IsNullOrEmpty(this.Doc_name))
			{
				retval += " " + Doc_name;
			}
			if (doc_date_create.HasValue)
			{
				retval += " " + doc_date_create.Value.ToShortDateString();
			}

			return retval;
		}
		#endregion


	}
}
