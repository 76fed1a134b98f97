/*
 * Data object for one dictionary entry, tied to an Oracle object and table type pair by
 * OraTypeMapping. Its id, group, name, domain, abbreviation, raw text value, sort order and
 * validity dates are all marked StreamerAccess.Read in the DEFAULT view. DocumentType derives from
 * it and reads High_value as XML.
 */
using System;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	/// <summary>
	/// Dictionary entry; ToString returns only the name, so the text is null when no name is set.
	/// </summary>
	[OraTypeMapping("TO_DOMAIN_ENTITY", "TT_DOMAIN_ENTITY")]
	public class DomainEntity : DataClass
	{
		#region Members variables

		/// <summary>
		/// id and group_id are also double? while their view entries say ftInt32, like sort_order.
		/// </summary>
		private double? id;
		private string name;
		private string domain_name;
		private string abbreviation;
		/// <summary>
		/// Raw text; DocumentType parses it as an XML attribute list.
		/// </summary>
		private string high_value;
		/// <summary>
		/// Numeric fields are double? even where the view marks them as integers.
		/// </summary>
		private double? sort_order;
		private DateTime? rv_start_date;
		private DateTime? rv_end_date;
		private double? group_id;
		#endregion

		#region Public

		/// <summary>
		/// DataTableBridge.ApplyData for collections builds one object per row through a public
		/// parameterless constructor, and throws when the type has none.
		/// </summary>
		public DomainEntity() { }

		[DataViewAttribute("DEFAULT", "group_id", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Group_id
		{
			get { return this.group_id; }
			set { group_id = value; }
		}

		[DataViewAttribute("DEFAULT", "id", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Id
		{
			get { return this.id; }
			set { id = value; }
		}

		[DataViewAttribute("DEFAULT", "name", FTEnum.ftString, StreamerAccess.Read)]
		public string Name
		{
			get { return this.name; }
			set { name = value; }
		}
		[DataViewAttribute("DEFAULT", "domain_name", FTEnum.ftString, StreamerAccess.Read)]
		public string Domain_name
		{
			get { return this.domain_name; }
			set { domain_name = value; }
		}

		[DataViewAttribute("DEFAULT", "abbreviation", FTEnum.ftString, StreamerAccess.Read)]
		public string Abbreviation
		{
			get { return this.abbreviation; }
			set { abbreviation = value; }
		}

		/// <summary>
		/// DocumentType.Additional_Ex keeps the first parsed result of this text and never resets
		/// it, so a later change here is not seen there.
		/// </summary>
		[DataViewAttribute("DEFAULT", "high_value", FTEnum.ftString, StreamerAccess.Read)]
		public string High_value
		{
			get { return this.high_value; }
			set { high_value = value; }
		}

		[DataViewAttribute("DEFAULT", "sort_order", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Sort_order
		{
			get { return this.sort_order; }
			set { sort_order = value; }
		}

		[DataViewAttribute("DEFAULT", "rv_start_date", FTEnum.ftDate, StreamerAccess.Read)]
		public DateTime? RV_start_date
		{
			get { return this.rv_start_date; }
			set { rv_start_date = value; }
		}

		[DataViewAttribute("DEFAULT", "rv_end_date", FTEnum.ftDate, StreamerAccess.Read)]
		public DateTime? RV_end_date
		{
			get { return this.rv_end_date; }
			set { rv_end_date = value; }
		}


		public override string ToString()
		{
			return name;
		}

		#endregion


	}
}
