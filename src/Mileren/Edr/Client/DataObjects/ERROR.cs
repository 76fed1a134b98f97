/*
 * Data object for one validation error, tied to an Oracle type pair by OraTypeMapping. It holds
 * the control's name, path and type, the message and code, a skipping value, its own id and a
 * parent id, all marked StreamerAccess.Read in the DEFAULT view. ToString joins the message and
 * control name.
 */
using System;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	/// <summary>
	/// One validation error for a control; Parent_id presumably links to another error's Id.
	/// </summary>
	[OraTypeMapping("TO_ERROR", "TT_ERROR")]
	public class ERROR : DataClass
	{
		#region Members variables
		private string ctl_name;
		private string err_message;
		/// <summary>
		/// err_code, skipping, id, parent_id and ctl_type are double? although their view entries
		/// say ftInt32.
		/// </summary>
		private double? err_code;
		private double? skipping;
		private double? id;
		private double? parent_id;
		private double? ctl_type;
		private string ctl_path;
		#endregion

		#region Public


		[DataViewAttribute("DEFAULT", "ctl_path", FTEnum.ftString, StreamerAccess.Read)]
		public string Ctl_path
		{
			get { return this.ctl_path; }
			set { ctl_path = value; }
		}

		[DataViewAttribute("DEFAULT", "ctl_name", FTEnum.ftString, StreamerAccess.Read)]
		public string Ctl_name
		{
			get { return this.ctl_name; }
			set { ctl_name = value; }
		}

		[DataViewAttribute("DEFAULT", "err_message", FTEnum.ftString, StreamerAccess.Read)]
		public string Err_message
		{
			get { return this.err_message; }
			set { err_message = value; }
		}

		[DataViewAttribute("DEFAULT", "err_code", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Err_code
		{
			get { return this.err_code; }
			set { err_code = value; }
		}

		[DataViewAttribute("DEFAULT", "skipping", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Skipping
		{
			get { return this.skipping; }
			set { skipping = value; }
		}


		[DataViewAttribute("DEFAULT", "id", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Id
		{
			get { return this.id; }
			set { id = value; }
		}

		[DataViewAttribute("DEFAULT", "parent_id", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Parent_id
		{
			get { return this.parent_id; }
			set { parent_id = value; }
		}

		[DataViewAttribute("DEFAULT", "ctl_type", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Ctl_type
		{
			get { return this.ctl_type; }
			set { ctl_type = value; }
		}		
		#endregion

		/// <summary>
		/// The message and control name each get a leading space, e.g. " Required field Name"; the
		/// result is not trimmed and is empty when neither is set.
		/// </summary>
		public override string ToString()
		{
			// Starting from an empty string rather than null means an error with neither part
			// gives "", unlike DomainEntity.ToString, which returns null.
			string retval = string.Empty;
			if (!String.IsNullOrEmpty(err_message))
			{
				retval += " " + err_message;
			}
			// The control name is added even when the message is empty, so a control "Name" alone
			// gives " Name".
			if (!String.IsNullOrEmpty(ctl_name))
			{
				retval += " " + ctl_name;
			}

			return retval;
		}

	}
}
