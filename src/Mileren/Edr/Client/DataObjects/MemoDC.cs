/*
 * Holds one memo record as a plain data object: an id, the dates it was added and closed, its
 * text, and the ids and names of the employees tied to adding and closing it. Each property is a
 * direct getter and setter over its field, published under the DEFAULT view with read-write
 * access, and the class adds no logic of its own.
 */
using System;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	[OraTypeMapping("TO_MEMO", "TT_MEMO")]
	internal class MemoDC : DataClass
	{
		/// <summary>
		/// The number and date fields are nullable, so an unset value stays null instead of reading
		/// as 0 or DateTime.MinValue.
		/// </summary>
		private double? id;

		[DataView("DEFAULT", "id", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Id {
			get { return id; }
			set { id = value; }
		}
		private DateTime? add_date;
		
		[DataView("DEFAULT", "add_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
		public DateTime? Add_date {
			get { return add_date; }
			set { add_date = value; }
		}
		private DateTime? close_date;
		
		[DataView("DEFAULT", "close_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
		public DateTime? Close_date {
			get { return close_date; }
			set { close_date = value; }
		}
		private string memo;
		
		[DataView("DEFAULT", "memo", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Memo {
			get { return memo; }
			set { memo = value; }
		}
		private double? emp_id_add;
		
		[DataView("DEFAULT", "emp_id_add", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Emp_id_add {
			get { return emp_id_add; }
			set { emp_id_add = value; }
		}
		private double? emp_id_close;
		
		[DataView("DEFAULT", "emp_id_close", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Emp_id_close {
			get { return emp_id_close; }
			set { emp_id_close = value; }
		}
		
		private string emp_name_add;
		
		[DataView("DEFAULT", "emp_name_add", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Emp_name_add {
			get { return emp_name_add; }
			set { emp_name_add = value; }
		}
		
		private string emp_name_close;
		[DataView("DEFAULT", "emp_name_close", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Emp_name_close {
			get { return emp_name_close; }
			set { emp_name_close = value; }
		}
		
		public MemoDC()
		{
		}
	}
}
