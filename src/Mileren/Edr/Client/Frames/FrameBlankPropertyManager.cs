/*
 * Person subject frame for a property manager that also decides whether the block counts as filled
 * in. IsEmpty inspects the inherited name, identity and address editors. LoadFromDataClass uses
 * that result to preset the inclusion checkbox, which the constructor makes visible and brings to
 * the front.
 */
using System;

using Mileren.Edr.Client.Controls;
using System.Windows.Forms;


namespace Mileren.Edr.Client.Frames
{
	public class FrameBlankPropertyManager : Mileren.Edr.Client.Frames.FrameBlankNaturalSubject 
	{
		private System.ComponentModel.IContainer components = null;

		public FrameBlankPropertyManager()
		{
			InitializeComponent();
			chkInclude.Visible = true;
			chkInclude.BringToFront();
		}
		public override bool IsEmpty()
		{
			if (
				((this.editSurname.Text == null) || (this.editSurname.Text.Length == 0)) &&
				((this.editName.Text == null) || (this.editName.Text.Length == 0))
			)
			{
				// Which identity field counts depends on the checkbox: when it is checked, both
				// passport series and number must be blank; when it is unchecked, only the code
				// must be blank. For example, a blank surname and name, an unchecked box, a blank
				// code and a null address gives true.
				if ((this.checkBoxRelig.Checked && 
					((this.editPassportSer.Text == null || this.editPassportSer.Text.Length == 0)) &&
					((this.editPassportNum.Text == null || this.editPassportNum.Text.Length == 0))) ||
					(!this.checkBoxRelig.Checked &&
					((this.editCode.Text == null || this.editCode.Text.Length == 0)))
				)
				{
					if((this.editSubjATU.Address == null))
					{
						return true;
					}
				}
			}
			return false;

		}

	
		public override void LoadFromDataClass(Mileren.MELREZA.Common.IDataClass subj_data)
		{
			base.LoadFromDataClass (subj_data);
			// The default comes from IsEmpty and is set first, so a stored IncludeCheck parameter,
			// when present, always wins; its value must be a bool or the cast throws.
			this.chkInclude.Checked = (!IsEmpty());
			if(this.ParamSet.Exists("IncludeCheck"))
			{
				this.chkInclude.Checked = (bool)this.ParamSet["IncludeCheck"].Value;
			}

		}
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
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
            this.editSubjATU.Location = new System.Drawing.Point(10, 154);
            this.editSubjATU.Size = new System.Drawing.Size(379, 56);
            // 
            // cbCitizenship
            // 
            this.cbCitizenship.Size = new System.Drawing.Size(264, 21);
            // 
            // editName
            // 
            this.editName.Size = new System.Drawing.Size(379, 21);
            // 
            // editSurname
            // 
            this.editSurname.Size = new System.Drawing.Size(379, 21);
            // 
            // FrameBlankPropertyManager
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BorderColorFrame = System.Drawing.Color.DimGray;
            this.CaptionFrame = "Управитель майна";
            this.hlpProvFrames.SetHelpKeyword(this, "");
            this.Name = "FrameBlankPropertyManager";
            this.ShowCitizenship = false;
            this.hlpProvFrames.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(404, 219);
            this.SubjRole = Mileren.Edr.Client.SubjectRole.PropertyManager;
            this.Tag = "SUBJECT6";
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

	}
}
