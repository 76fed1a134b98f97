/*
 * Head of the liquidation commission panel, built on the natural-person subject frame. The
 * designer setup gives it the "SUBJECT8" tag and the HeadLiquidator role, and hides citizenship.
 * IsEmpty decides whether the user has entered anything: identity fields, the document fields
 * chosen by the checkbox, and the location.
 */
using System.Windows.Forms;

namespace Mileren.Edr.Client.Frames
{
	public class FrameBlankHeadLiquidator : FrameBlankNaturalSubject
	{
		public FrameBlankHeadLiquidator()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		#region Methods

		/// <summary>
		/// True only when surname, name and location are all blank, and so are the identity fields
		/// that the checkbox makes relevant.
		/// </summary>
		public override bool IsEmpty()
		{
			// When checkBoxRelig is checked, passport series and number must both be empty; when
			// it is unchecked, only editCode is checked. The other pair is ignored, so a leftover
			// code with the box checked still counts as empty.
			if (string.IsNullOrEmpty(editSurname.Text) && string.IsNullOrEmpty(editName.Text)
				&& (checkBoxRelig.Checked && string.IsNullOrEmpty(editPassportSer.Text) && string.IsNullOrEmpty(editPassportNum.Text) || !checkBoxRelig.Checked && string.IsNullOrEmpty(editCode.Text))
				&& editSubjATU.Address == null)
				return true;
			return false;
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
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
            this.editSubjATU.Caption = "Місцезнаходження";
            this.editSubjATU.Location = new System.Drawing.Point(10, 154);
            this.editSubjATU.Size = new System.Drawing.Size(375, 89);
            // 
            // cbCitizenship
            // 
            this.cbCitizenship.VisibleCaption = false;

			this.editPassportNum.EditColor = System.Drawing.Color.Gainsboro;
			this.editPassportSer.EditColor = System.Drawing.Color.Gainsboro;
            // 
            // chkInclude
            // 
            this.chkInclude.Visible = true;
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.Gainsboro;
            this.shapeRectCaption.Background = System.Drawing.Color.Gainsboro;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.DimGray;
            this.shapeRectCaption.Caption = "Голова ліквідаційної комісії ";
            // 
            // FrameBlankHeadLiquidator
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.BackgroundFrame = System.Drawing.Color.Gainsboro;
            this.BorderColorFrame = System.Drawing.Color.DimGray;
            this.CaptionATU = "Місцезнаходження";
            this.CaptionFrame = "Голова ліквідаційної комісії ";
            this.Name = "FrameBlankHeadLiquidator";
            this.ShowCitizenship = false;
            this.SubjRole = Mileren.Edr.Client.SubjectRole.HeadLiquidator;
            this.Tag = "SUBJECT8";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}
}
