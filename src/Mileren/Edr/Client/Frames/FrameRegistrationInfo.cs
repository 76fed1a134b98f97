/*
 * Shows a subject's state registration data: a record date editor and two certificate rows
 * (current and old), each with a label, a series field and a number field. SetProperties is the
 * entry point. It first sets editability on every child through AllowEdit, then shows or hides the
 * old row through OldCertVisible, which also moves the current row. Next it decides from parameter
 * flags whether the current row is visible. Last, it either locks the date and fills it through
 * SetRegistrationDate or leaves it editable. ClearCertificateAttributes empties the current
 * certificate's series and number.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Summary description for FrameRegistrationInfo.
    /// </summary>
    public class FrameRegistrationInfo : FrameSubjectData
    {
        /// <summary>
        /// InitializeComponent never assigns this field, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// SetRegistrationDate writes this editor's Value, and SetProperties switches its
        /// AllowEdit.
        /// </summary>
        private EditDate edRfDate;
        private Label lblCertInfo;
        /// <summary>
        /// The designer creates this field disabled (Enabled = false); the AllowEdit setter later
        /// re-enables it along with every other child.
        /// </summary>
        private EditLabel elCertNum;
        private EditLabel elCertSr;
        private Label lblOldCertInfo;
        private EditLabel elOldCertNum;
        private EditLabel elOldCertSr;

        public FrameRegistrationInfo()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        private void FrameRegistrationInfo_Load(object sender, EventArgs e)
        {
            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
            }
        }

        #region Private Members

        /// <summary>
        /// The getter reads only the label, and a WinForms Visible getter also returns false while
        /// the panel itself is hidden. The setter switches all three current-row controls together.
        /// </summary>
        [DefaultValue( true )]
        protected bool CertVisible
        {
            get
            {
                return lblCertInfo.Visible;
            }
            set
            {
                lblCertInfo.Visible = value;
                elCertSr.Visible = value;
                elCertNum.Visible = value;
            }
        }

        /// <summary>
        /// Showing the old certificate row moves the current certificate row down to y = 111;
        /// hiding it moves the current row up into the old row's place at y = 75.
        /// </summary>
        [DefaultValue(false)]
        protected bool OldCertVisible
        {
            get
            {
                return lblOldCertInfo.Visible;
            }
            set
            {
                // The label, series and number of the old row are shown or hidden as one unit.
                lblOldCertInfo.Visible = value;
                elOldCertSr.Visible = value;
                elOldCertNum.Visible = value;

                if (value)
                {
                    // 111 matches the design-time Y of the current certificate row, so toggling
                    // back restores the designer layout.
                    lblCertInfo.Location = new Point( lblCertInfo.Location.X, 111 );
                    elCertSr.Location = new Point( elCertSr.Location.X, 111 );
                    elCertNum.Location = new Point( elCertNum.Location.X, 111 );
                }
                else
                {
                    // Each control takes the Y of its old-certificate counterpart, so series stays
                    // aligned with series and number with number.
                    lblCertInfo.Location = new Point( lblCertInfo.Location.X, lblOldCertInfo.Location.Y );
                    // With the designer layout, hiding the old row moves all three current-row
                    // controls from y 111 to y 75, the Y of their old-row counterparts.
                    elCertSr.Location = new Point( elCertSr.Location.X, elOldCertSr.Location.Y );
                    elCertNum.Location = new Point( elCertNum.Location.X, elOldCertNum.Location.Y );
                }

                
            }
        }

        #endregion

        /// <summary>
        /// Fills the record date from the parameters according to the operation type; with
        /// VIEW_ONLY present the field is left as it is.
        /// </summary>
        protected void SetRegistrationDate( ParamCollection pc, long opType )
        {
            // This check comes before any other key is read, so in view-only mode the date editor
            // keeps whatever value it already had.
            if (pc.Exists("VIEW_ONLY"))
                    return;

            // dt starts as null, so any path that finds no date writes an empty value into the
            // editor.
            DateTime? dt = null;

            // Any opType other than 1, 2 or 17 (for example 3) falls through to the default
            // branch.
            switch (opType)
            {
                // For type 1 the date comes from the request's op_date, or from OP_DATE when there
                // is no REQUEST; a null value leaves the date empty.
                case 1:
                    if (pc.Exists("REQUEST"))
                    {
                        // If REQUEST holds something other than an IDataClass, dc is null and the
                        // indexing on the next line throws.
                        IDataClass dc = pc["REQUEST"].Value as IDataClass;
                        // DateTime.Parse throws on text it cannot read as a date, and the
                        // exception is not caught here.
                        if (dc["op_date"] != null)
                            dt = DateTime.Parse(dc["op_date"].ToString());
                    }
                    else if (pc.Exists("OP_DATE"))
                    {
                        if (pc["OP_DATE"].Value != null)
                            dt = DateTime.Parse(pc["OP_DATE"].Value.ToString());
                    }
                    break;
                // Types 2 and 17 take the date from the registration folder's rf_date; the
                // branches for REG_FOLDER_ID and REQUEST read an id but never set a date, so the
                // field ends up empty.
                case 2:
                case 17:
                    // The keys are checked in order REG_FOLDER, REG_FOLDER_ID, REQUEST, and only
                    // the first one present is read.
                    if (pc.Exists("REG_FOLDER"))
                    {
                        IDataClass dc = pc["REG_FOLDER"].Value as IDataClass;
                        if (dc["rf_date"] != null)
                            dt = DateTime.Parse(dc["rf_date"].ToString());
                    }
                    else if (pc.Exists("REG_FOLDER_ID"))
                    {
                        // This unboxing cast throws InvalidCastException if the stored value is
                        // neither a double nor null.
                        double? regID = (double?)pc["REG_FOLDER_ID"].Value;
                    }
                    else if (pc.Exists("REQUEST"))
                    {
                        IDataClass dc = pc["REQUEST"].Value as IDataClass;
                        double? regID = (double?)dc["reg_folder_id"];
                    }
                    break;
                // Any other operation type clears the date.
                default:
                    dt = null;
                    break;
            }

            // Every call that passes the VIEW_ONLY check overwrites the previous date, even when
            // dt is null.
            edRfDate.Value = dt;
        }

        [Category("_EDR"), DefaultValue(true), Browsable(true)]
        public override bool AllowEdit
        {
            get
            {
                return base.AllowEdit;
            }
            // Setting this enables or disables every child control, the caption shape included.
            set
            {
                base.AllowEdit = value;
                // The loop sets Enabled on each child, while edRfDate.AllowEdit is a separate
                // property that SetProperties sets later.
                for (int i = 0; i < this.Controls.Count; i++)
                    this.Controls[i].Enabled = value;
            }
        }

        /// <summary>
        /// Included entities show the old certificate row and keep the date editable; otherwise the
        /// date is locked and computed from the operation type.
        /// </summary>
        public void SetProperties(ParamCollection pc, long opType, bool viewOnly, bool isInclude)
        {
            // AllowEdit runs first because it sets Enabled on every child; the steps after it only
            // change visibility, positions and the date's own AllowEdit.
            this.AllowEdit = !viewOnly;
            // The old row is shown or hidden before the current row's visibility is decided, so
            // the current row's position follows isInclude whether or not the row ends up visible.
            OldCertVisible = isInclude;
            // && binds tighter than ||, so view-only mode always shows the certificate; otherwise
            // it needs ARCHIVE_OPERATION without NEED_PRINT_666.
            if ( pc.Exists("ARCHIVE_OPERATION") && !pc.Exists("NEED_PRINT_666") || viewOnly )
                this.CertVisible = true;
            else
                this.CertVisible = false;

            // The date is locked before SetRegistrationDate fills it, so the user cannot edit a
            // computed date.
            if (!isInclude)
            {
                edRfDate.AllowEdit = false;
                SetRegistrationDate(pc, opType);
            }
            else
            {
                // Throws if REQUEST is missing, depending on how the collection indexer treats
                // unknown keys.
                object reqPc = pc["REQUEST"].Value;
                this.edRfDate.AllowEdit = true;
            }
        }

        /// <summary>
        /// Passing isInclude as false hides the old certificate row, locks the date and computes it
        /// from opType.
        /// </summary>
        public void SetProperties( ParamCollection pc, long opType, bool viewOnly )
        {
            this.SetProperties(pc, opType, viewOnly, false);
        }

        /// <summary>
        /// Only the current certificate is cleared; the old series and number keep their values.
        /// </summary>
        public void ClearCertificateAttributes()
        {
            this.elCertSr.Value = null;
            this.elCertNum.Value = null;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // When disposing is false, the components container is left alone and only the base
            // cleanup runs.
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }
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
            this.edRfDate = new EditDate();
            this.lblCertInfo = new System.Windows.Forms.Label();
            this.elCertNum = new Mileren.MELREZA.Common.EditLabel();
            this.elCertSr = new Mileren.MELREZA.Common.EditLabel();
            this.lblOldCertInfo = new System.Windows.Forms.Label();
            this.elOldCertNum = new Mileren.MELREZA.Common.EditLabel();
            this.elOldCertSr = new Mileren.MELREZA.Common.EditLabel();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.Beige;
            this.shapeRectCaption.Background = System.Drawing.Color.Beige;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.Olive;
            this.shapeRectCaption.Caption = "Дані державної реєстрації";
            this.shapeRectCaption.Size = new System.Drawing.Size(483, 149);
            // 
            // edRfDate
            // 
            this.edRfDate.AllowEdit = true;
            this.edRfDate.BackColor = System.Drawing.Color.Beige;
            this.edRfDate.Background = System.Drawing.Color.Beige;
            this.edRfDate.Caption = "Дата запису";
            this.edRfDate.ConstraintTag = null;
            this.edRfDate.Date = null;
            this.edRfDate.DefaultDate = new System.DateTime(2007, 5, 14, 16, 45, 39, 87);
            this.edRfDate.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.edRfDate.LabelWidth = 76;
            this.edRfDate.Location = new System.Drawing.Point(69, 40);
            this.edRfDate.Name = "edRfDate";
            this.edRfDate.Size = new System.Drawing.Size(271, 30);
            this.edRfDate.TabIndex = 1;
            this.edRfDate.Tag = "Reg_folder_date";
            this.edRfDate.Value = null;
            // 
            // lblCertInfo
            // 
            this.lblCertInfo.BackColor = System.Drawing.Color.Beige;
            this.lblCertInfo.Location = new System.Drawing.Point(3, 111);
            this.lblCertInfo.Name = "lblCertInfo";
            this.lblCertInfo.Size = new System.Drawing.Size(140, 26);
            this.lblCertInfo.TabIndex = 1000005;
            this.lblCertInfo.Text = "Свідоцтво про державну реєстрацію";
            this.lblCertInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // elCertNum
            // 
            this.elCertNum.AllowContent = "";
            this.elCertNum.AllowEdit = true;
            this.elCertNum.BackColor = System.Drawing.Color.Beige;
            this.elCertNum.Caption = "номер";
            this.elCertNum.ConstraintTag = "CERT_NUM";
            this.elCertNum.EditColor = System.Drawing.SystemColors.Window;
            this.elCertNum.Enabled = false;
            this.elCertNum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.elCertNum.IsPassword = false;
            this.elCertNum.LabelWidth = 45;
            this.elCertNum.Location = new System.Drawing.Point(235, 111);
            this.elCertNum.MaxLength = null;
            this.elCertNum.MinLength = null;
            this.elCertNum.MultiLine = false;
            this.elCertNum.Name = "elCertNum";
            this.elCertNum.ReadOnly = false;
            this.elCertNum.RegExPattern = "";
            this.elCertNum.Size = new System.Drawing.Size(105, 25);
            this.elCertNum.TabIndex = 5;
            this.elCertNum.Tag = "Cert_num";
            this.elCertNum.Value = "";
            // 
            // elCertSr
            // 
            this.elCertSr.AllowContent = "";
            this.elCertSr.AllowEdit = true;
            this.elCertSr.BackColor = System.Drawing.Color.Beige;
            this.elCertSr.Caption = "серія";
            this.elCertSr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.elCertSr.ConstraintTag = "CERT_SR";
            this.elCertSr.EditColor = System.Drawing.SystemColors.Window;
            this.elCertSr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.elCertSr.IsPassword = false;
            this.elCertSr.LabelWidth = 40;
            this.elCertSr.Location = new System.Drawing.Point(149, 111);
            this.elCertSr.MaxLength = null;
            this.elCertSr.MinLength = null;
            this.elCertSr.MultiLine = false;
            this.elCertSr.Name = "elCertSr";
            this.elCertSr.ReadOnly = false;
            this.elCertSr.RegExPattern = "";
            this.elCertSr.Size = new System.Drawing.Size(80, 25);
            this.elCertSr.TabIndex = 4;
            this.elCertSr.Tag = "Cert_sr";
            this.elCertSr.Value = "";
            // 
            // lblOldCertInfo
            // 
            this.lblOldCertInfo.BackColor = System.Drawing.Color.Beige;
            this.lblOldCertInfo.Location = new System.Drawing.Point(3, 75);
            this.lblOldCertInfo.Name = "lblOldCertInfo";
            this.lblOldCertInfo.Size = new System.Drawing.Size(140, 26);
            this.lblOldCertInfo.TabIndex = 1000008;
            this.lblOldCertInfo.Text = "Старе свідоцтво про державну реєстрацію";
            this.lblOldCertInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // elOldCertNum
            // 
            this.elOldCertNum.AllowContent = "";
            this.elOldCertNum.AllowEdit = true;
            this.elOldCertNum.BackColor = System.Drawing.Color.Beige;
            this.elOldCertNum.Caption = "номер";
            this.elOldCertNum.ConstraintTag = "CERT_NUM";
            this.elOldCertNum.EditColor = System.Drawing.SystemColors.Window;
            this.elOldCertNum.Enabled = false;
            this.elOldCertNum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.elOldCertNum.IsPassword = false;
            this.elOldCertNum.LabelWidth = 45;
            this.elOldCertNum.Location = new System.Drawing.Point(235, 75);
            this.elOldCertNum.MaxLength = null;
            this.elOldCertNum.MinLength = null;
            this.elOldCertNum.MultiLine = false;
            this.elOldCertNum.Name = "elOldCertNum";
            this.elOldCertNum.ReadOnly = false;
            this.elOldCertNum.RegExPattern = "";
            this.elOldCertNum.Size = new System.Drawing.Size(105, 25);
            this.elOldCertNum.TabIndex = 3;
            this.elOldCertNum.Tag = "Old_cert_num";
            this.elOldCertNum.Value = "";
            // 
            // elOldCertSr
            // 
            this.elOldCertSr.AllowContent = "";
            this.elOldCertSr.AllowEdit = true;
            this.elOldCertSr.BackColor = System.Drawing.Color.Beige;
            this.elOldCertSr.Caption = "серія";
            this.elOldCertSr.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.elOldCertSr.ConstraintTag = "CERT_SR";
            this.elOldCertSr.EditColor = System.Drawing.SystemColors.Window;
            this.elOldCertSr.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.elOldCertSr.IsPassword = false;
            this.elOldCertSr.LabelWidth = 40;
            this.elOldCertSr.Location = new System.Drawing.Point(149, 75);
            this.elOldCertSr.MaxLength = null;
            this.elOldCertSr.MinLength = null;
            this.elOldCertSr.MultiLine = false;
            this.elOldCertSr.Name = "elOldCertSr";
            this.elOldCertSr.ReadOnly = false;
            this.elOldCertSr.RegExPattern = "";
            this.elOldCertSr.Size = new System.Drawing.Size(80, 25);
            this.elOldCertSr.TabIndex = 2;
            this.elOldCertSr.Tag = "Old_cert_sr";
            this.elOldCertSr.Value = "";
            // 
            // FrameRegistrationInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundFrame = System.Drawing.Color.Beige;
            this.BorderColorFrame = System.Drawing.Color.Olive;
            this.Controls.Add(this.lblOldCertInfo);
            this.Controls.Add(this.elOldCertNum);
            this.Controls.Add(this.elOldCertSr);
            this.Controls.Add(this.lblCertInfo);
            this.Controls.Add(this.elCertNum);
            this.Controls.Add(this.elCertSr);
            this.Controls.Add(this.edRfDate);
            this.Name = "FrameRegistrationInfo";
            this.Size = new System.Drawing.Size(483, 149);
            this.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.Load += new System.EventHandler(this.FrameRegistrationInfo_Load);
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.edRfDate, 0);
            this.Controls.SetChildIndex(this.elCertSr, 0);
            this.Controls.SetChildIndex(this.elCertNum, 0);
            this.Controls.SetChildIndex(this.lblCertInfo, 0);
            this.Controls.SetChildIndex(this.elOldCertSr, 0);
            this.Controls.SetChildIndex(this.elOldCertNum, 0);
            this.Controls.SetChildIndex(this.lblOldCertInfo, 0);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
