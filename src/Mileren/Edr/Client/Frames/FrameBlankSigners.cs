/*
 * Frame that wraps a signer list and exposes the list's tag, change filter, allowed actions and
 * document collection through its own members. Every accessor reads or writes straight through to
 * listSigners and holds no copy. Edit permission changes on the frame are pushed down to the list.
 */
using Mileren.Edr.Client.Controls;
using System;

namespace Mileren.Edr.Client.Frames
{
	public class FrameBlankSigners : Frames.FrameListSubjectsData
	{
		public SignerList listSigners;
		private System.ComponentModel.IContainer components = null;

		public FrameBlankSigners()
		{
			InitializeComponent();
            // Runs after InitializeComponent, so both the list and the frame end up tagged MEMBERS
            // whatever the designer set.
            listSigners.Tag = "MEMBERS";
			Tag = "MEMBERS";
		}

		public string ListTag
		{
			// Throws NullReferenceException if the list's Tag has been set to null.
			get { return this.listSigners.Tag.ToString(); }
			set { this.listSigners.Tag = value; }
		}
        
		public Mileren.Edr.Client.ChangeTypes ChangeFilter
        {
            get { return this.listSigners.ChangeFilter; }
            set { this.listSigners.ChangeFilter = value; }
        }
        
		public Mileren.Edr.Client.AllowedActions AllowedActions
        {
            get { return this.listSigners.AllowedActions; }
            set { this.listSigners.AllowedActions = value; }
        }

		/// <summary>
		/// Returns whatever collection the list currently builds; the frame adds nothing.
		/// </summary>
		public Mileren.MELREZA.Common.IDataClassCollection GetDocuments()
		{
			return listSigners.GetDocuments();
		}

		public void SetDocuments(Mileren.MELREZA.Common.IDataClassCollection coll)
		{
			listSigners.SetDocuments(coll);
		}

        protected override void OnAllowEditChanged(EventArgs e)
        {
            base.OnAllowEditChanged(e);
            // Copies the frame's AllowEdit value after the base handler has run.
            this.listSigners.AllowEdit = AllowEdit;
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
            this.listSigners = new Mileren.Edr.Client.Controls.SignerList();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.LavenderBlush;
            this.shapeRectCaption.Background = System.Drawing.Color.LavenderBlush;
            this.shapeRectCaption.Caption = "Особи, які мають право вчиняти юридичні дії";
            this.shapeRectCaption.Size = new System.Drawing.Size(418, 274);
            // 
            // listSigners
            // 
            this.listSigners.AllowedActions = Mileren.Edr.Client.AllowedActions.Add | Mileren.Edr.Client.AllowedActions.Edit | Mileren.Edr.Client.AllowedActions.Remove;
            this.listSigners.AllowEdit = true;
            this.listSigners.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listSigners.BackColor = System.Drawing.Color.LavenderBlush;
            this.listSigners.ChangeFilter = Mileren.Edr.Client.ChangeTypes.Insert | Mileren.Edr.Client.ChangeTypes.Change | Mileren.Edr.Client.ChangeTypes.Delete | Mileren.Edr.Client.ChangeTypes.NoChange;
            this.listSigners.ConstraintTag = null;
            this.listSigners.DetailDialogCaption = null;
            this.listSigners.DetailDialogDescription = null;
            this.listSigners.DetailDialogHeader = "Підписант";
            this.listSigners.Location = new System.Drawing.Point(11, 41);
            this.listSigners.Name = "listSigners";
            this.listSigners.ShowButtons = true;
            this.listSigners.Size = new System.Drawing.Size(396, 229);
            this.listSigners.TabIndex = 33;
            this.listSigners.Tag = "MEMBERS";
            // 
            // FrameBlankSigners
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.LavenderBlush;
            this.BackgroundFrame = System.Drawing.Color.LavenderBlush;
            this.CaptionFrame = "Особи, які мають право вчиняти юридичні дії";
            this.Controls.Add(this.listSigners);
            this.hlpProvFrames.SetHelpKeyword(this, "1073");
            this.hlpProvFrames.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Name = "FrameBlankSigners";
            this.hlpProvFrames.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(418, 274);
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.listSigners, 0);
            this.ResumeLayout(false);

		} 
		#endregion

	}
}
