/*
 * Internal record for an excerpt with an id, a request type, a first name and a document text,
 * each bound to a DEFAULT view field; the numeric fields are held as nullable doubles although the
 * view declares them ftInt32.
 */
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	class EXCERPT : DataClass
	{
		#region Members variables
		private double? id;
		private double? req_type;
		private string req_first_name;
		private string document;

		#endregion

		#region Public
		/// <summary>
		/// A public parameterless constructor is required because DataTableBridge creates
		/// collection items by reflection and throws when none exists.
		/// </summary>
		public EXCERPT() { }


		[DataViewAttribute("DEFAULT", "id", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Id
		{
			get { return this.id; }
			set { id = value; }
		}

		[DataViewAttribute("DEFAULT", "req_type", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Req_type
		{
			get { return this.req_type; }
			set { req_type = value; }
		}

		[DataViewAttribute("DEFAULT", "req_first_name", FTEnum.ftString, StreamerAccess.Read)]
		public string Req_first_name
		{
			get { return this.req_first_name; }
			set { req_first_name = value; }
		}

		[DataViewAttribute("DEFAULT", "document", FTEnum.ftString, StreamerAccess.Read)]
		public string Document
		{
			get { return this.document; }
			set { document = value; }
		}
		#endregion

	}
}
