/*
 * Works like FrameBlankLSubjectChanges but around a ListLSubjectChanges2 list. It also forwards
 * edit permission to that list. Item checks are re-raised through the ListItemCheck delegate, and
 * list state changes through StateChanged. The designer sets the list to AllowEdit false, and it
 * stays read-only until the frame's AllowEdit setter runs. The inherited FrameChangesData logic
 * loads and reads the list's SubjectData through the "SUBJECT" tag.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Frames;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    public class FrameBlankLSubjectChanges2 : FrameChangesData
    {
        /// <summary>
        /// Plain delegate field; the forwarding handler checks it for null before calling.
        /// </summary>
        public Mileren.Edr.Client.ListItemCheckDelegate ListItemCheck;

        /// <summary>
        /// Setting AllowEdit updates the base frame and the inner list together. The getter reports
        /// only the base value, so editing the list's AllowEdit directly can make the two disagree.
        /// </summary>
        [Browsable(true)]
        public override bool AllowEdit
        {
            get { return base.AllowEdit; }
            set {
                base.AllowEdit = value;
                listLSubjectChanges2.AllowEdit = value;
            }
        }

        public FrameBlankLSubjectChanges2()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // The subscription must come after InitializeComponent, which creates
            // listLSubjectChanges2.
            listLSubjectChanges2.ListItemCheck += new Mileren.Edr.Client.ListItemCheckDelegate(listLSubjectChanges_ListItemCheck);
        }

        private void listLSubjectChanges_ListItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (ListItemCheck != null)
                ListItemCheck(sender, e);
        }

        #region State Event And Fire Method
        public event EventHandler StateChanged;

        protected void FireStateChanged() {
            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Reads straight from listLSubjectChanges2; index range checking is left to that list.
        /// </summary>
        public bool GetItemChecked(int idx)
        {
            return listLSubjectChanges2.GetItemChecked(idx);
        }
        
        #region Private Methods
        /// <summary>
        /// Turns the list's StateChanged into this frame's StateChanged with the frame as sender.
        /// </summary>
        private void listChanges_StateChanged(object sender, EventArgs e) {
            FireStateChanged();
        }
        #endregion
        
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Public field created in InitializeComponent. It is null before that call.
        /// </summary>
        public Mileren.Edr.Client.Controls.ListLSubjectChanges2 listLSubjectChanges2;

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
            this.listLSubjectChanges2 = new Mileren.Edr.Client.Controls.ListLSubjectChanges2();
            this.SuspendLayout();
            // 
            // listLSubjectChanges2
            // 
            this.listLSubjectChanges2.AllowEdit = false;
            this.listLSubjectChanges2.ConstraintTag = null;
            this.listLSubjectChanges2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLSubjectChanges2.Location = new System.Drawing.Point(0, 0);
            this.listLSubjectChanges2.Name = "listLSubjectChanges2";
            this.listLSubjectChanges2.ReadOnly = false;
            this.listLSubjectChanges2.Size = new System.Drawing.Size(374, 91);
            this.listLSubjectChanges2.SubjectData = null;
            this.listLSubjectChanges2.TabIndex = 0;
            this.listLSubjectChanges2.Tag = "SUBJECT";
            this.listLSubjectChanges2.StateChanged += new System.EventHandler(this.listChanges_StateChanged);
            // 
            // FrameBlankLSubjectChanges2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.listLSubjectChanges2);
            this.Name = "FrameBlankLSubjectChanges2";
            this.Size = new System.Drawing.Size(374, 91);
            this.Controls.SetChildIndex(this.listLSubjectChanges2, 0);
            this.ResumeLayout(false);
        }
		#endregion
    }
}
