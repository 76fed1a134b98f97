/*
 * Wraps one report item type code and resolves it lazily to an entry of the REPORT_ITEM_TYPE
 * dictionary. That entry also supplies the item's text form.
 */
using System;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.DataObjects
{
	public class REPORT_ITEM : DataClass, ICloneable
	{
		private double? report_item_type;
		
		public REPORT_ITEM()
		{
			this.report_item_type = null;
		}
		
		public REPORT_ITEM(double? report_item_type)
		{
			this.report_item_type = report_item_type;
			// Only this constructor marks the item as not empty; the parameterless one leaves
			// IsEmpty as the base class sets it.
			this.IsEmpty = false;
		}

		[DataView("DEFAULT", "report_item_type", FTEnum.ftDouble, StreamerAccess.ReadWrite)]
		public double? Report_item_type {
			get {
				return report_item_type;
			}
			set {
				this.report_item_type = value;
				this.report_item_type_ex = null;
			}
		}

		private IDataClass report_item_type_ex;
		[DataView("EXTENDED", "report_item_type", FTEnum.ftIDataClass, StreamerAccess.Write)]
		public IDataClass Report_item_type_ex {
			get {
				// The result is cached until the setter clears it; a null lookup result is not
				// cached, so it is retried on each read.
				if (this.report_item_type_ex == null)
					this.report_item_type_ex = DataAdapter.GetDictInstance("REPORT_ITEM_TYPE", this.report_item_type);
				return this.report_item_type_ex;
			}
		}
		
		public override string ToString()
		{
			if (this.Report_item_type_ex != null)
				return this.Report_item_type_ex.ToString();
			return string.Empty;
		}
		
	}
}
