/*
 * Frame that hosts one ListLSubjectChanges list filling its whole area, with the frame itself
 * tagged "PARAMSET". It re-raises two kinds of list notification under its own name: item checks
 * go out through the public ListItemCheck delegate, and list state changes go out through
 * StateChanged. Callers can read an item's checked state by index without touching the list.
 * Loading and saving the list's data follow the ListChanges handling inherited from
 * FrameChangesData.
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
    public class FrameBlankLSubjectChanges : FrameChangesData
    {
        /// <summary>
        /// Public delegate field, not an event, so outside code can overwrite it. Nothing happens
        /// when it is null.
        /// </summary>
        public Mileren.Edr.Client.ListItemCheckDelegate ListItemCheck;

        public FrameBlankLSubjectChanges()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Hooked after InitializeComponent because the list is only created there.
            listLSubjectChanges.ListItemCheck += new Mileren.Edr.Client.ListItemCheckDelegate(listLSubjectChanges_ListItemCheck);
        }

        /// <summary>
        /// Passes the list's original sender and event args through unchanged.
        /// </summary>
        private void listLSubjectChanges_ListItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (ListItemCheck != null)
                ListItemCheck(sender, e);
        }

        #region State Event And Fire Method
        /// <summary>
        /// Raised with this frame as the sender, not the inner list.
        /// </summary>
        public event EventHandler StateChanged;

        protected void FireStateChanged() {
            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }
        #endregion

        /// <summary>
        /// Delegates to the list, so valid indices are whatever the list accepts.
        /// </summary>
        public bool GetItemChecked(int idx)
        {
            return listLSubjectChanges.GetItemChecked(idx);
        }
        
        #region Private Methods
        /// <summary>
        /// Wired to the list's StateChanged inside InitializeComponent.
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
        /// Public, so containing forms can reach the list directly.
        /// </summary>
        public Mileren.Edr.Client.Controls.ListLSubjectChanges listLSubjectChanges;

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
            this.listLSubjectChanges = new Mileren.Edr.Client.Controls.ListLSubjectChanges();
            this.SuspendLayout();
            // 
            // listLSubjectChanges
            // 
            this.listLSubjectChanges.AllowEdit = true;
            this.listLSubjectChanges.ConstraintTag = null;
            this.listLSubjectChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listLSubjectChanges.Location = new System.Drawing.Point(0, 0);
            this.listLSubjectChanges.Name = "listLSubjectChanges";
            this.listLSubjectChanges.ReadOnly = false;
            this.listLSubjectChanges.Size = new System.Drawing.Size(374, 91);
            this.listLSubjectChanges.SubjectData = null;
            this.listLSubjectChanges.TabIndex = 0;
            this.listLSubjectChanges.Tag = "SUBJECT";
            this.listLSubjectChanges.StateChanged += new System.EventHandler(this.listChanges_StateChanged);
            // 
            // FrameBlankLSubjectChanges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.listLSubjectChanges);
            this.Name = "FrameBlankLSubjectChanges";
            this.Size = new System.Drawing.Size(374, 91);
            this.Tag = "PARAMSET";
            this.Controls.SetChildIndex(this.listLSubjectChanges, 0);
            this.ResumeLayout(false);
        }
        
        #endregion
    }
}
