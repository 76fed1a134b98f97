/*
 * Hosts one predecessors list control in a frame and keeps the list's edit permission in step with
 * the frame's own.
 */
using Mileren.Edr.Client.Controls;
using System;

namespace Mileren.Edr.Client.Frames
{
	public class FrameBlankPredecessors : Frames.FrameListSubjectsData
	{
        private PredecessorsList predecessorsList;
		private System.ComponentModel.IContainer components = null;

		public FrameBlankPredecessors()
		{
			InitializeComponent();
		}
        protected override void OnAllowEditChanged(EventArgs e)
        {
            base.OnAllowEditChanged(e);
            // Runs after the base handler, so the list takes the frame's AllowEdit value as it
            // stands after the change; the designer default of true is replaced here.
            this.predecessorsList.AllowEdit = AllowEdit;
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
            this.predecessorsList = new Mileren.Edr.Client.Controls.PredecessorsList();
            this.SuspendLayout();
            // 
            // predecessorsList
            // 
            this.predecessorsList.AllowedActions = Mileren.Edr.Client.AllowedActions.Add;
            this.predecessorsList.AllowEdit = true;
            this.predecessorsList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.predecessorsList.BackColor = System.Drawing.Color.Beige;
            this.predecessorsList.ChangeFilter = Mileren.Edr.Client.ChangeTypes.Insert | Mileren.Edr.Client.ChangeTypes.Change | Mileren.Edr.Client.ChangeTypes.Delete | Mileren.Edr.Client.ChangeTypes.NoChange;
            this.predecessorsList.ConstraintTag = null;
            this.predecessorsList.DetailDialogDescription = null;
            this.predecessorsList.DetailDialogHeader = null;
            this.predecessorsList.Location = new System.Drawing.Point(11, 41);
            this.predecessorsList.Name = "predecessorsList";
            this.predecessorsList.ShowButtons = true;
            this.predecessorsList.Size = new System.Drawing.Size(396, 229);
            this.predecessorsList.TabIndex = 34;
            this.predecessorsList.Tag = "MEMBERS";
            // 
            // FrameBlankPredecessors
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundFrame = System.Drawing.Color.Beige;
            this.BorderColorFrame = System.Drawing.Color.DimGray;
            this.CaptionFrame = "Попередники";
            this.Controls.Add(this.predecessorsList);
            this.Name = "FrameBlankPredecessors";
            this.Size = new System.Drawing.Size(418, 274);
            this.Controls.SetChildIndex(this.predecessorsList, 0);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
