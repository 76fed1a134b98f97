/*
 * Frame around a ListNSubjectChanges list that re-raises the list's state changes as its own
 * StateChanged. Whenever a control value is read, it also refreshes a "CHECK_LIST" entry in the
 * container's parameter collection. That entry records whether item 3 of the list is checked. Its
 * AllowEdit setter turns the list on or off through Enabled rather than through the list's own
 * AllowEdit.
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
    public class FrameBlankNSubjectChanges : FrameChangesData
    {
        #region State Event And Fire Method
        public event EventHandler StateChanged;

        /// <summary>
        /// Sends this frame as the sender, whichever list raised the change.
        /// </summary>
        protected void FireStateChanged()
        {
            if (StateChanged != null)
                StateChanged(this, EventArgs.Empty);
        }
        #endregion

        public FrameBlankNSubjectChanges()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();
        }

        /// <summary>
        /// Index-based read from listChanges; range rules belong to the list.
        /// </summary>
        public bool GetItemChecked(int idx)
        {
            return listChanges.GetItemChecked(idx);
        }

        private void listChanges_StateChanged(object sender, EventArgs e)
        {
            FireStateChanged();
        }

        /// <summary>
        /// Runs for every control read, not just the list, so "CHECK_LIST" is rebuilt on each call.
        /// The returned value itself comes unchanged from the base.
        /// </summary>
        protected override object GetControlValue(Control control)
        {
            object obj_value = base.GetControlValue(control);

            // With no parameter collection, only the base value is returned and no checklist is
            // written.
            if (this.ContainerParamCollection != null)
            {
                // The old entry is removed first so that exactly one fresh "CHECK_LIST" remains
                // after Add.
                if (this.ContainerParamCollection.Exists("CHECK_LIST"))
                    ContainerParamCollection.Remove("CHECK_LIST");

                IDataClass check_list = DataClassFactory.CreateHashtable();
                // Holds only one flag: whether the list item at index 3 is checked at the moment
                // of the read.
                check_list["CHECK_LIST_AK"] = GetItemChecked(3);
                this.ContainerParamCollection.Add("CHECK_LIST", check_list);
            }
            return obj_value;
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public Mileren.Edr.Client.Controls.ListNSubjectChanges listChanges;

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
            this.listChanges = new Mileren.Edr.Client.Controls.ListNSubjectChanges();
            this.SuspendLayout();
            // 
            // listChanges
            // 
            this.listChanges.AllowEdit = true;
            this.listChanges.ConstraintTag = null;
            this.listChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listChanges.Location = new System.Drawing.Point(0, 0);
            this.listChanges.Name = "listChanges";
            this.listChanges.ReadOnly = false;
            this.listChanges.Size = new System.Drawing.Size(374, 91);
            this.listChanges.SubjectData = null;
            this.listChanges.TabIndex = 0;
            this.listChanges.Tag = "SUBJECT";
            this.listChanges.StateChanged += new System.EventHandler(this.listChanges_StateChanged);
            // 
            // FrameBlankNSubjectChanges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.listChanges);
            this.Name = "FrameBlankNSubjectChanges";
            this.Size = new System.Drawing.Size(374, 91);
            this.Controls.SetChildIndex(this.listChanges, 0);
            this.ResumeLayout(false);
        }
		#endregion


        /// <summary>
        /// Disabling the list stops all interaction with it, including checking items.
        /// </summary>
        public override bool AllowEdit {
            get { return base.AllowEdit; }
            set {
                base.AllowEdit = value;
                listChanges.Enabled = value;
            }
        }
    }
}
