/*
 * Frame that wraps a standalone branch list and passes documents, tag and edit permission through
 * to it. Setting documents also hands the list the container's parameter collection, after the
 * documents are in place.
 */
using Mileren.Edr.Client.Controls;
using System;

namespace Mileren.Edr.Client.Frames
{
	public class FrameBlankStandaloneBranches : Mileren.Edr.Client.Frames.FrameListSubjectsData
	{
        private StandaloneBranchList standaloneBranchList;
		private System.ComponentModel.IContainer components = null;

		public FrameBlankStandaloneBranches()
		{
			InitializeComponent();
            // Overrides the designer's BRANCHES tag on the list with MEMBERS; the frame itself
            // keeps BRANCHES.
            standaloneBranchList.Tag = "MEMBERS";
		}

		public string ListTag
		{
			// Throws NullReferenceException if the list's Tag is null.
			get { return this.standaloneBranchList.Tag.ToString(); }
			set { this.standaloneBranchList.Tag = value; }
		}

		public Mileren.MELREZA.Common.IDataClassCollection GetDocuments()
		{
			return standaloneBranchList.GetDocuments();
		}

		public void SetDocuments(Mileren.MELREZA.Common.IDataClassCollection coll)
		{
			standaloneBranchList.SetDocuments(coll);
			// Runs after SetDocuments, so the list receives its parameters only once the new
			// collection is loaded.
			this.standaloneBranchList.setParams(this.ContainerParamCollection);
		}

        protected override void OnAllowEditChanged(EventArgs e)
        {
            base.OnAllowEditChanged(e);
            this.standaloneBranchList.AllowEdit = AllowEdit;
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
            this.standaloneBranchList = new Mileren.Edr.Client.Controls.StandaloneBranchList();
            this.SuspendLayout();
            // 
            // standaloneBranchList
            // 
            this.standaloneBranchList.AllowedActions = Mileren.Edr.Client.AllowedActions.Add | Mileren.Edr.Client.AllowedActions.Edit | Mileren.Edr.Client.AllowedActions.Remove;
            this.standaloneBranchList.AllowEdit = true;
            this.standaloneBranchList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.standaloneBranchList.BackColor = System.Drawing.Color.MintCream;
            this.standaloneBranchList.ChangeFilter = Mileren.Edr.Client.ChangeTypes.Insert | Mileren.Edr.Client.ChangeTypes.Change | Mileren.Edr.Client.ChangeTypes.Delete | Mileren.Edr.Client.ChangeTypes.NoChange;
            this.standaloneBranchList.ConstraintTag = null;
            this.standaloneBranchList.DetailDialogDescription = null;
            this.standaloneBranchList.DetailDialogHeader = "Відокремлений підрозділ";
            this.standaloneBranchList.DetailDialogCaption = "Реєстраційна картка";
            this.standaloneBranchList.Location = new System.Drawing.Point(11, 41);
            this.standaloneBranchList.Name = "standaloneBranchList";
            this.standaloneBranchList.ShowButtons = true;
            this.standaloneBranchList.Size = new System.Drawing.Size(384, 226);
            this.standaloneBranchList.TabIndex = 1;
            this.standaloneBranchList.Tag = "BRANCHES";
            // 
            // FrameBlankStandaloneBranches
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundFrame = System.Drawing.Color.MintCream;
            this.BorderColorFrame = System.Drawing.Color.DarkGreen;
            this.CaptionFrame = "Відокремлені підрозділи";
            this.Controls.Add(this.standaloneBranchList);
            this.hlpProvFrames.SetHelpKeyword(this, "1081");
            this.hlpProvFrames.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Name = "FrameBlankStandaloneBranches";
            this.hlpProvFrames.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(406, 270);
            this.Tag = "BRANCHES";
            this.Controls.SetChildIndex(this.standaloneBranchList, 0);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
