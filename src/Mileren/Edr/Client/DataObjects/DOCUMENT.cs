/*
 * Holds a document's type text and numeric state as the doc_type and doc_state fields of the
 * DEFAULT view, which data bridges use as column names and indexer keys.
 */
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	public class DOCUMENT : DataClass
	{
		#region Members variables
		private string doc_type;
		private double? doc_state;
		#endregion

		#region Public



		[DataViewAttribute("DEFAULT", "doc_state", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Doc_state
		{
			get { return this.doc_state; }
			set { doc_state = value; }
		}

		[DataViewAttribute("DEFAULT", "doc_type", FTEnum.ftString, StreamerAccess.Read)]
		public string Doc_type
		{
			get { return this.doc_type; }
			set { doc_type = value; }
		}
 

		#endregion


	}
}
