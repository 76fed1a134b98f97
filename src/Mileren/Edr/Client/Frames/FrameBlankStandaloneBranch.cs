/*
 * Legal subject frame for a standalone branch whose address may be foreign. Outside the designer
 * it lets the address editor accept non-Ukrainian and denormalized addresses. After each load, and
 * on every address state change, it makes the subject code editable only when the address is
 * Ukrainian or has no country.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Globals;

namespace Mileren.Edr.Client.Frames
{
	public class FrameBlankStandaloneBranch : Mileren.Edr.Client.Frames.FrameBlankLegalSubject
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		
		public FrameBlankStandaloneBranch()
		{
			
			InitializeComponent();

			// In design mode the address editor keeps its designer settings; the runtime options
			// below are skipped.
			if (DesignerDetector.IsComponentInDesignMode(this))
			{
				return;
			}
			this.editSubjATU.EnableDenormalizedAddress = true;
            this.editSubjATU.UkraineOnly = false;
		}

        /// <summary>
        /// Проверяет введен ли украинский адрес
        /// </summary>
        /// <returns>true - введен украинский адрес, false - не украинский адрес</returns>
        private bool IsUkraineAddress()
        {
            // Defaults to true, so a missing address or an address without cn_id keeps the code
            // editable.
            bool result = true;

            if(this.editSubjATU.Address != null && this.editSubjATU.Address != null && this.editSubjATU.Address["cn_id"] != null)
            {
                // cn_id is read as text and parsed as a double; a value that does not parse makes
                // Double.Parse throw.
                double countryId = Double.Parse(this.editSubjATU.Address["cn_id"].ToString());

                result = Mileren.MELREZA.Common.Globals.Consts.IsUkrainianAddress(countryId);
            }

            return result;
        }

        private void editSubjATU_StateChanged(object sender, EventArgs e)
        {
            if (IsUkraineAddress())
            {
                this.editSubjCode.AllowEdit = true;
            }
            else
            {
                this.editSubjCode.AllowEdit = false;
            }
        }

        public override void LoadFromDataClass(IDataClass subj_data)
        {
            base.LoadFromDataClass(subj_data);

            // Syncs the code field with the loaded address at once, because the StateChanged
            // handler below only reacts to later changes.
            ManageControls();

            this.editSubjATU.StateChanged += new System.EventHandler(this.editSubjATU_StateChanged);
        }
        
        public void ManageControls()
        {
            // The handler ignores both arguments, so null is enough here.
            editSubjATU_StateChanged(null, null);
        }



		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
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
            // shapeRectCaption
            // 
            this.shapeRectCaption.Size = new System.Drawing.Size(423, 303);
            // 
            // FrameBlankStandaloneBranch
            // 
            this.AllowEditEDRPOU = true;
            this.AllowEditFullName = false;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.hlpProvFrames.SetHelpKeyword(this, "1081");
            this.hlpProvFrames.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Name = "FrameBlankStandaloneBranch";
            this.hlpProvFrames.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(423, 303);
            this.SubjRole = Mileren.Edr.Client.SubjectRole.StandaloneBranch;
            this.VisibleIncludeOLF = false;
            this.VisibleOLF = false;
            this.ResumeLayout(false);

		}
		#endregion


	}
}
