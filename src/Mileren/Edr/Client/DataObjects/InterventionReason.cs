/*
 * Reason record linking a reason type to a registration folder through rf_id. The numeric fields
 * are bound to the DEFAULT view, while IrTypeEx, in the EXTENDED view, lazily resolves the type
 * code into an INTERVENTION_REASON_TYPE dictionary entry through DataAdapter.GetDictInstance.
 */
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	[OraTypeMapping("TO_INTERVENTION_REASON", "TT_INTERVENTION_REASON")]
	public class InterventionReason : DataClass
	{
		#region Members variables

		private double? id;
		private double? rfId;
		private double? irType;
		private double? irState;
		/// <summary>
		/// Cached dictionary entry for irType; cleared whenever IrType is set.
		/// </summary>
		private IDataClass irTypeEx;

		#endregion

		#region Public

		public InterventionReason()
		{
			this.id = null;
			this.rfId = null;
			this.irType = null;
			this.irType = null;
		}

		public InterventionReason(double? id, double? rfId, double? irType, double? irState)
		{
			this.id = id;
			this.rfId = rfId;
			this.irType = irType;
			this.irState = irState;
			// Only this constructor clears the inherited IsEmpty flag.
			IsEmpty = false;
		}

		[DataViewAttribute("DEFAULT", "id", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? Id
		{
			get { return this.id; }
			set { id = value; }
		}

		[DataViewAttribute("DEFAULT", "rf_id", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? RegFolderId
		{
			get { return this.rfId; }
			set { rfId = value; }
		}

		[DataViewAttribute("DEFAULT", "ir_type", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? IrType
		{
			get { return this.irType; }
			// Clearing the cache makes the next IrTypeEx read look up the new code.
			set { irType = value; irTypeEx = null; }
		}

		[DataViewAttribute("EXTENDED", "ir_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
		public IDataClass IrTypeEx
		{
			get
			{
				// If the lookup returns null, nothing is cached, and every later read repeats the
				// lookup.
				if (irTypeEx == null)
				{
					irTypeEx = DataAdapter.GetDictInstance("INTERVENTION_REASON_TYPE", this.irType);
				}
				return irTypeEx;
			}
		}

		[DataViewAttribute("DEFAULT", "ir_state", FTEnum.ftInt32, StreamerAccess.Read)]
		public double? IrState
		{
			get { return this.irState; }
			set { irState = value; }
		}


		/// <summary>
		/// Reads IrTypeEx, which looks the entry up when it is not cached; returns empty text
		/// when no entry is found.
		/// </summary>
		public override string ToString()
		{
			IDataClass type = IrTypeEx;
			return type != null ? type.ToString() : string.Empty;
		}


		#endregion


	}
}
