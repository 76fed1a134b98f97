using Mileren.MELREZA.Common;
using Mileren.Edr.Client.Utils;

namespace Mileren.Edr.Client.DataObjects
{
	/// <summary>
	/// Holds only state and type values; both are read-only in the DEFAULT view.
	/// </summary>
	public class DOCUMENT : DataClass
	{
		#region Members variables
		private string doc_type;
		private double? doc_state;
		#endregion

		#region Public



		[DataViewAttribute("DEFAULT", "doc_state", FTEnum.FTInteger, StreamerAccess.Read)]
		public double? Doc_state
		{
			get { return this.doc_state; }
			set { doc_state = value; }
		}

		[DataViewAttribute("DEFAULT", "doc_type", FTEnum.FTString, StreamerAccess.Read)]
		public string Doc_type
		{
			get { return this.doc_type; }
			set { doc_type = value; }
		}
 

		#endregion


	}
}
