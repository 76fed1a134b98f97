/*
 * Lays out a Windows Forms frame with a liquidator list and a date editor, and moves their values
 * to and from data classes. Documents, allowed actions and edit state pass straight through to the
 * list control, so the frame keeps no copy of them. Saving and loading both run the base
 * implementation first and then handle only the date. Both read the storage key from the date
 * field's Tag when called, so changing that Tag moves the date for both directions at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Frame for the liquidation commission: a list of members plus the commission's appointment
    /// date, which is stored on the container's OPERATION record rather than in the frame's own
    /// data class.
    /// </summary>
    public class FrameBlankLiquidationComm : FrameListSubjectsData
    {
        /// <summary>
        /// Hands out the list control's documents as they are; SetDocuments below writes to the
        /// same control.
        /// </summary>
        public Mileren.MELREZA.Common.IDataClassCollection GetDocuments()
        {
            return listNaturalSubjects.GetDocuments();
        }

        public void SetDocuments(Mileren.MELREZA.Common.IDataClassCollection coll)
        {
            listNaturalSubjects.SetDocuments(coll);
        }

        public FrameBlankLiquidationComm()
        {
            // This call is required by the Windows.Forms Designer.
            InitializeComponent();

            // Runs after InitializeComponent, so StandardOP replaces the StandardFP filter the
            // designer sets.
            listNaturalSubjects.ChangeFilter = Mileren.Edr.Client.ChangeTypes.All;

        }

        /// <summary>
        /// Passes the frame's edit state on to the member list and the date field.
        /// </summary>
        protected override void OnAllowEditChanged(EventArgs e)
        {
            base.OnAllowEditChanged (e);
            // Edit state is pushed to both children on every change, so a child control added
            // later needs its own line here to follow the frame.
            listNaturalSubjects.AllowEdit = AllowEdit;
            eLiquiCommDate.AllowEdit = AllowEdit;
        }

        /// <summary>
        /// Hidden from the property grid; the value lives only on the list control, so there is no
        /// backing field in the frame.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public Mileren.Edr.Client.AllowedActions AllowedActions
        {
            get { return listNaturalSubjects.AllowedActions; }
            set { listNaturalSubjects.AllowedActions = value; }
        }

        #region ICommonDataControl interface

        /// <summary>
        /// The date is written under the key held in the date field's Tag ("liq_comm_date");
        /// without a container, that tag, or an OPERATION entry of type IDataClass, nothing is
        /// written.
        /// </summary>
        public override void SaveToDataClass(Mileren.MELREZA.Common.IDataClass dc) {
            // The base save runs first, and the date goes to the OPERATION record, not into dc, so
            // dc never carries the appointment date.
            base.SaveToDataClass (dc);
            string data_name = this.eLiquiCommDate.Tag as string;
            if (this.ContainerParamCollection != null && !String.IsNullOrEmpty(data_name) && this.ContainerParamCollection.Exists("OPERATION")) {
                // If the OPERATION entry's Value is not an IDataClass, the as cast yields null and
                // the date is not saved, with no error.
                Mileren.MELREZA.Common.IDataClass operation = ContainerParamCollection["OPERATION"].Value as Mileren.MELREZA.Common.IDataClass;
                if(operation != null)
                    operation[data_name] = this.eLiquiCommDate.Date;
            }
        }
		
		/// <summary>
		/// Mirrors SaveToDataClass; a missing or non-DateTime value under the key clears the date
		/// to null.
		/// </summary>
		public override void LoadFromDataClass(Mileren.MELREZA.Common.IDataClass dc) {
			base.LoadFromDataClass (dc);
			string data_name = this.eLiquiCommDate.Tag as string;
			if (this.ContainerParamCollection != null && !String.IsNullOrEmpty(data_name) && this.ContainerParamCollection.Exists("OPERATION")) {
				Mileren.MELREZA.Common.IDataClass operation = ContainerParamCollection["OPERATION"].Value as Mileren.MELREZA.Common.IDataClass;
				// A value stored as a string or any type other than DateTime casts to null, so the
				// field is cleared rather than parsed.
				if(operation != null)
					this.eLiquiCommDate.Date = operation[data_name] as System.Nullable<DateTime>;
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Mileren.Edr.Client.Controls.ListLiquidators listNaturalSubjects;
		private Mileren.MELREZA.Common.EditDate eLiquiCommDate;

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
            this.listNaturalSubjects = new Mileren.Edr.Client.Controls.ListLiquidators();

            this.eLiquiCommDate = new Mileren.MELREZA.Common.EditDate();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.Gainsboro;
            this.shapeRectCaption.Background = System.Drawing.Color.Gainsboro;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.DimGray;
            this.shapeRectCaption.Caption = "Ліквідаційна комісія";
            this.shapeRectCaption.Size = new System.Drawing.Size(438, 297);
            // 
            // listNaturalSubjects
            // 
            this.listNaturalSubjects.AllowedActions = ((Mileren.Edr.Client.AllowedActions)(((Mileren.Edr.Client.AllowedActions.Add | Mileren.Edr.Client.AllowedActions.Edit) | Mileren.Edr.Client.AllowedActions.Remove)));
            this.listNaturalSubjects.AllowEdit = true;
            this.listNaturalSubjects.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listNaturalSubjects.BackColor = System.Drawing.Color.Transparent;
            this.listNaturalSubjects.ChangeFilter = Mileren.Edr.Client.ChangeTypes.All;
            this.listNaturalSubjects.ConstraintTag = null;
            this.listNaturalSubjects.DetailDialogCaption = null;
            this.listNaturalSubjects.DetailDialogDescription = null;
            this.listNaturalSubjects.DetailDialogHeader = null;
            this.listNaturalSubjects.Location = new System.Drawing.Point(13, 44);
            this.listNaturalSubjects.Name = "listNaturalSubjects";
            this.listNaturalSubjects.ShowButtons = true;
            this.listNaturalSubjects.Size = new System.Drawing.Size(412, 217);
            this.listNaturalSubjects.TabIndex = 32;
            this.listNaturalSubjects.Tag = "MEMBERS";
            // 
            // eLiquiCommDate
            // 
            this.eLiquiCommDate.AllowEdit = true;
            this.eLiquiCommDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eLiquiCommDate.Background = System.Drawing.Color.Gainsboro;
            this.eLiquiCommDate.Caption = "Дата призначення ліквідаційної комісії";
            this.eLiquiCommDate.ConstraintTag = null;
            this.eLiquiCommDate.Date = null;
            this.eLiquiCommDate.DefaultDate = new System.DateTime(2007, 4, 16, 17, 15, 35, 774);
            this.eLiquiCommDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.eLiquiCommDate.LabelWidth = 202;
            this.eLiquiCommDate.Location = new System.Drawing.Point(13, 267);
            this.eLiquiCommDate.Name = "eLiquiCommDate";
            this.eLiquiCommDate.Size = new System.Drawing.Size(412, 22);
            this.eLiquiCommDate.TabIndex = 1000000;
            this.eLiquiCommDate.Tag = "liq_comm_date";
            this.eLiquiCommDate.Value = null;
            // 
            // FrameBlankLiquidationComm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.Gainsboro;
            this.BackgroundFrame = System.Drawing.Color.Gainsboro;
            this.BorderColorFrame = System.Drawing.Color.DimGray;
            this.CaptionFrame = "Ліквідаційна комісія";
            this.Controls.Add(this.eLiquiCommDate);
            this.Controls.Add(this.listNaturalSubjects);
            this.hlpProvFrames.SetHelpKeyword(this, "1078");
            this.hlpProvFrames.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Name = "FrameBlankLiquidationComm";
            this.hlpProvFrames.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(438, 297);
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.listNaturalSubjects, 0);
            this.Controls.SetChildIndex(this.eLiquiCommDate, 0);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
