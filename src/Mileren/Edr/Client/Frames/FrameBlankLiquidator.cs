/*
 * Panel for a member of the liquidation commission, built on the natural-person frame with address
 * and citizenship hidden. Each instance carries a subject role: Liquidator by default, or one
 * parsed from a string passed to the constructor. Before the base class loads subject data, that
 * role is written into the data as "Sbj_role".
 */
using System.Windows.Forms;

using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames {
	public class FrameBlankLiquidator : FrameBlankNaturalSubject {
		#region Instance Data
		/// <summary>
		/// Default role, used when the parameterless constructor is called directly.
		/// </summary>
		private SubjectRole subjectRole = SubjectRole.Liquidator;

		#endregion

		#region Constructor

		/// <summary>
		/// Runs the parameterless constructor first, so the designer layout exists before the role
		/// is replaced. ConversionUtils turns the string into a SubjectRole value.
		/// </summary>
		public FrameBlankLiquidator(string subjRole)
			: this() {
			this.subjectRole = (SubjectRole)ConversionUtils.StringToEnum(subjRole, typeof(SubjectRole));
		}

		#endregion

		#region Override Methods

		/// <summary>
		/// Stamps this frame's role onto the incoming object itself, so the caller's data is
		/// changed. The value is stored as a double. The step is skipped in the designer so
		/// design-time loads leave the data untouched.
		/// </summary>
		public override void LoadFromDataClass(IDataClass subj_data) {
			if (!Mileren.Edr.Client.DesignerDetector.IsComponentInDesignMode(this))
				subj_data["Sbj_role"] = (double)this.subjectRole;
			base.LoadFromDataClass(subj_data);
		}

		#endregion


		/// <summary>
		/// Marks the frame available right after the designer layout is applied.
		/// </summary>
		public FrameBlankLiquidator() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
            IsAvailable = true;
		}


		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // editSubjATU
            // 
            this.editSubjATU.Size = new System.Drawing.Size(375, 0);
            this.editSubjATU.TabStop = false;
            // 
            // cbCitizenship
            // 
            this.cbCitizenship.TabStop = false;
            // 
            // FrameBlankLiquidator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.BackgroundFrame = System.Drawing.Color.Gainsboro;
            this.BorderColorFrame = System.Drawing.Color.DimGray;
            this.CaptionFrame = "Член ліквідаційной комісії";
            this.Name = "FrameBlankLiquidator";
            this.ShowAddress = false;
            this.ShowCitizenship = false;
            this.Size = new System.Drawing.Size(400, 161);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
