/*
 * Base document with a number and date bound to the DEFAULT view; subclasses reuse its display
 * text and replace the word "довідка" in it.
 */
using System;

using Mileren.MELREZA.Common;
namespace Mileren.Edr.Client.DataObjects
{
	public class InfoDoc : DataClass
	{
		#region Members variables
		private string docNumber;
		private DateTime? docDate;
		#endregion

		#region Public

		public InfoDoc()
		{

		}

		[DataViewAttribute("DEFAULT", "doc_number", FTEnum.ftString, StreamerAccess.Read)]
		public string Doc_number
		{
			get { return this.docNumber; }
			set { docNumber = value; }
		}

		[DataViewAttribute("DEFAULT", "doc_date", FTEnum.ftDate, StreamerAccess.Read)]
		public DateTime? Doc_date
		{
			get { return this.docDate; }
			set { docDate = value; }
		}

		public override string ToString()
		{
			string retval = "";
			if (!String.IsNullOrEmpty(docNumber))
			{
				retval += " довідка № "+docNumber;
			}

			if (docDate.HasValue)
			{
				retval += " від " + docDate.Value.ToShortDateString();
			}

			// Trim removes the leading space, so number "7" with no date gives "довідка № 7", and
			// neither value gives an empty string.
			return retval.Trim();
		}
		#endregion


	}
}
