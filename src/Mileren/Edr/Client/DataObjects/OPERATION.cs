/*
 * Carries one operation record: a type code, certificate series and numbers with their former
 * values, and two dates. The numeric type code is resolved lazily into a dictionary object through
 * DataAdapter and cached in a field. That cached object supplies the record's text form.
 */
using System;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	[OraTypeMapping("TO_OPERATION", "TT_OPERATION")]
	internal class OPERATION : DataClass
	{
		private double? op_type;
		private string cert_sr;
		private string cert_num;
		private string old_cert_sr;
		private string old_cert_num;
		private DateTime? liq_comm_date;
		private DateTime? reg_folder_date;
		/// <summary>
		/// Cache for Op_type_ex; null means not yet looked up, and the Op_type setter clears it so
		/// that a changed code is looked up again.
		/// </summary>
		private IDataClass op_type_ex;

		[DataView("DEFAULT", "reg_folder_date", FTEnum.ftDate, StreamerAccess.ReadWrite)]
		public DateTime? Reg_folder_date {
			get {
				return reg_folder_date;
			}
			set {
				reg_folder_date = value;
			}
		}

		public DateTime? Liq_comm_date {
			get {
				return liq_comm_date;
			}
			set {
				liq_comm_date = value;
			}
		}

		
		[DataView("DEFAULT", "op_type", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Op_type {
			get { return op_type; }
			set {
				op_type = value;
				op_type_ex = null;
			}
		}
		
		/// <summary>
		/// Published only in the EXTENDED view and write-only for the streamer; with no setter, its
		/// value always comes from the OP_TYPE lookup of the current code.
		/// </summary>
		[DataView("EXTENDED", "op_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
		public IDataClass Op_type_ex {
			get {
				if (op_type_ex == null) {
					op_type_ex = DataAdapter.GetDictInstance("OP_TYPE", op_type);
				}
				return op_type_ex;
			}
		}

		[DataView("DEFAULT", "cert_sr", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Cert_sr {
			get {
				return cert_sr;
			}
			set {
				cert_sr = value;
			}
		}

		[DataView("DEFAULT", "cert_num", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Cert_num {
			get {
				return cert_num;
			}
			set {
				cert_num = value;
			}
		}

		[DataView("DEFAULT", "old_cert_sr", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Old_cert_sr {
			get {
				return old_cert_sr;
			}
			set {
				old_cert_sr = value;
			}
		}

		[DataView("DEFAULT", "old_cert_num", FTEnum.ftString, StreamerAccess.ReadWrite)]
		public string Old_cert_num {
			get {
				return old_cert_num;
			}
			set {
				old_cert_num = value;
			}
		}

		public override string ToString()
		{
			string res = string.Empty;
			// The op_type check comes first, so a record with no type returns an empty string
			// without a dictionary lookup.
			if (op_type != null && Op_type_ex != null)
				res += Op_type_ex.ToString();
			return res;
		}
	}
}
