/*
 * Change-list frame that relays two notifications from its standalone branch changes list. The
 * list's ListItemCheck calls reach subscribers of the public ListItemCheck delegate field, and the
 * list's StateChanged, wired in InitializeComponent, is re-raised as this frame's StateChanged
 * with the frame as sender. AllowEdit writes go to both the base frame and the list;
 * GetItemChecked reads the list's check state by index.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;

namespace Mileren.Edr.Client.Frames
{
	public class FrameBlankStandaloneBranchChanges : FrameChangesData
	{

        /// <summary>
        /// Backing delegate for StateChanged; null while no handler is attached.
        /// </summary>
        private System.EventHandler StateChangedEvent;
        /// <summary>
        /// Public field rather than an event, so callers may assign it directly as well as combine
        /// handlers.
        /// </summary>
        public ListItemCheckDelegate ListItemCheck;

		private System.ComponentModel.IContainer components = null;

        public Mileren.Edr.Client.Controls.ListStandaloneBranchChanges listStandaloneBranchChanges;

		public FrameBlankStandaloneBranchChanges()
		{
            InitializeComponent();

            // In design mode the ListItemCheck relay is not attached, while the StateChanged
            // wiring from InitializeComponent stays.
            if (DesignerDetector.IsComponentInDesignMode(this))
            {
                return;
            }

            listStandaloneBranchChanges.ListItemCheck += new ListItemCheckDelegate(listLSubjectChanges_ListItemCheck);
		}

        public override bool AllowEdit
        {
            get
            {
                return base.AllowEdit;
            }
            set
            {
                base.AllowEdit = value;
                listStandaloneBranchChanges.AllowEdit = value;
            }
        }

        private void listLSubjectChanges_ListItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (ListItemCheck != null)
            {
                ListItemCheck(sender, e);
            }
        }

        public event EventHandler StateChanged
        {
            // Synchronized locks on this instance, so concurrent add and remove calls cannot lose
            // a handler.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                StateChangedEvent = (EventHandler)Delegate.Combine(StateChangedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                StateChangedEvent = (EventHandler)Delegate.Remove(StateChangedEvent, value);
            }
        }

        protected void FireStateChanged()
        {
            if (StateChangedEvent != null)
            {
                // The sender is this frame, not the inner list, and the arguments are always
                // EventArgs.Empty.
                StateChangedEvent(this, EventArgs.Empty);
            }
        }

        public bool GetItemChecked(int idx)
        {
            // The index is passed unchanged to the list, so its range is that of the list's items.
            return this.listStandaloneBranchChanges.GetItemChecked(idx);
        }

        private void listStandaloneBranchChanges_StateChanged(object sender, EventArgs e)
        {
            FireStateChanged();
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
            this.listStandaloneBranchChanges = new Mileren.Edr.Client.Controls.ListStandaloneBranchChanges();
            this.SuspendLayout();
            // 
            // listStandaloneBranchChanges
            // 
            this.listStandaloneBranchChanges.AllowEdit = true;
            this.listStandaloneBranchChanges.ConstraintTag = null;
            this.listStandaloneBranchChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listStandaloneBranchChanges.Location = new System.Drawing.Point(0, 0);
            this.listStandaloneBranchChanges.Name = "listStandaloneBranchChanges";
            this.listStandaloneBranchChanges.ReadOnly = false;
            this.listStandaloneBranchChanges.Size = new System.Drawing.Size(374, 91);
            this.listStandaloneBranchChanges.SubjectData = null;
            this.listStandaloneBranchChanges.TabIndex = 0;
            this.listStandaloneBranchChanges.Tag = "STANDALONE_BRANCH";
            this.listStandaloneBranchChanges.StateChanged += new System.EventHandler(this.listStandaloneBranchChanges_StateChanged);
            // 
            // FrameBlankStandaloneBranchChanges
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.listStandaloneBranchChanges);
            this.Name = "FrameBlankStandaloneBranchChanges";
            this.Size = new System.Drawing.Size(374, 91);
            this.Tag = "PARAMSET";
            this.Controls.SetChildIndex(this.listStandaloneBranchChanges, 0);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
