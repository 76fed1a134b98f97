/*
 * Edits the entity's head as a natural-person panel with one extra multi-line field, bound by its
 * Tag "restriction", for limits on acting for the entity. The AllowEdit override keeps that
 * field's edit state in step with the base controls, and IsEmpty treats it as one of the fields
 * that must be blank. The designer setup makes the code field read-only and hides the citizenship
 * caption.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Panel for the entity's head, with an extra "restriction" field for limits on acting for the
    /// entity.
    /// </summary>
    public class FrameBlankBoss : FrameBlankNaturalSubject
    {
        private Mileren.MELREZA.Common.EditLabel editLabel1;
        private System.ComponentModel.IContainer components;

        public FrameBlankBoss()
        {
            InitializeComponent();
            // Keeps the include checkbox above the controls added by this subclass.
            this.chkInclude.BringToFront();
            // IsAvailable is set only in this constructor, after the designer setup has run.
            this.SubjRole = Mileren.Edr.Client.SubjectRole.Boss;
            this.IsAvailable = true;
        }
        public override bool AllowEdit
        {
            get { return base.AllowEdit; }
            set
            {
                base.AllowEdit = value;
                // The restriction field is not handled by the base setter, so it is switched here.
                this.editLabel1.AllowEdit = value;
            }
        }
        /// <summary>
        /// For example, with checkBoxRelig checked and surname, name, both passport fields and
        /// restriction blank, a filled code still leaves the panel empty, because the code is
        /// tested only when checkBoxRelig is unchecked.
        /// </summary>
        public override bool IsEmpty()
        {
            // The panel is empty when surname, name and restriction are all blank and the identity
            // field in use is also blank: passport series and number when checkBoxRelig is
            // checked, otherwise the code.
            if (String.IsNullOrEmpty(editSurname.Text) && String.IsNullOrEmpty(editName.Text) && ((checkBoxRelig.Checked && String.IsNullOrEmpty(editPassportSer.Text) && String.IsNullOrEmpty(editPassportNum.Text)) ||
                (!checkBoxRelig.Checked && String.IsNullOrEmpty(editCode.Text))) && String.IsNullOrEmpty(editLabel1.Text))
                return true;

            return false;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.editLabel1 = new Mileren.MELREZA.Common.EditLabel();
            this.SuspendLayout();
            // 
            // editSubjATU
            // 
            this.editSubjATU.Location = new System.Drawing.Point(382, 233);
            this.editSubjATU.Size = new System.Drawing.Size(375, 37);
            this.editSubjATU.TabStop = false;
            this.editSubjATU.Visible = false;
            // 
            // cbCitizenship
            // 
            this.cbCitizenship.TabStop = false;
            this.cbCitizenship.VisibleCaption = false;
            // 
            // editPassportNum
            // 
            this.editPassportNum.EditColor = System.Drawing.Color.WhiteSmoke;
            // 
            // editPassportSer
            // 
            this.editPassportSer.EditColor = System.Drawing.Color.WhiteSmoke;
            // 
            // editCode
            // 
            this.editCode.AllowEdit = false;
            this.editCode.EditColor = System.Drawing.Color.WhiteSmoke;
            this.editCode.ReadOnly = true;
            this.editCode.TabStop = false;
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.WhiteSmoke;
            this.shapeRectCaption.Background = System.Drawing.Color.WhiteSmoke;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.DimGray;
            this.shapeRectCaption.Caption = "Керівник";
            this.shapeRectCaption.Size = new System.Drawing.Size(400, 227);
            // 
            // editLabel1
            // 
            this.editLabel1.AllowContent = "";
            this.editLabel1.AllowEdit = true;
            this.editLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.editLabel1.Caption = "Наявність обмежень щодо представництва від імені ЮО";
            this.editLabel1.ConstraintTag = "RESTRICTION_BOSS";
            this.editLabel1.EditColor = System.Drawing.SystemColors.Window;
            this.editLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.editLabel1.IsPassword = false;
            this.editLabel1.LabelWidth = 115;
            this.editLabel1.Location = new System.Drawing.Point(10, 163);
            this.editLabel1.MaxLength = null;
            this.editLabel1.MinLength = null;
            this.editLabel1.MultiLine = true;
            this.editLabel1.Name = "editLabel1";
            this.editLabel1.ReadOnly = false;
            this.editLabel1.RegExPattern = "";
            this.editLabel1.Size = new System.Drawing.Size(375, 55);
            this.editLabel1.TabIndex = 6;
            this.editLabel1.Tag = "restriction";
            this.editLabel1.Value = "";
            // 
            // FrameBlankBoss
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.BackgroundFrame = System.Drawing.Color.WhiteSmoke;
            this.BorderColorFrame = System.Drawing.Color.DimGray;
            this.CaptionFrame = "Керівник";
            this.Controls.Add(this.editLabel1);
            this.hlpProvFrames.SetHelpKeyword(this, "1079");
            this.hlpProvFrames.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
            this.Name = "FrameBlankBoss";
            this.ShowCitizenship = false;
            this.hlpProvFrames.SetShowHelp(this, true);
            this.Size = new System.Drawing.Size(400, 227);
            this.SubjRole = Mileren.Edr.Client.SubjectRole.Boss;
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.chkInclude, 0);
            this.Controls.SetChildIndex(this.editSubjATU, 0);
            this.Controls.SetChildIndex(this.cbCitizenship, 0);
            this.Controls.SetChildIndex(this.editSurname, 0);
            this.Controls.SetChildIndex(this.editName, 0);
            this.Controls.SetChildIndex(this.editPassportSer, 0);
            this.Controls.SetChildIndex(this.editPassportNum, 0);
            this.Controls.SetChildIndex(this.editCode, 0);
            this.Controls.SetChildIndex(this.checkBoxRelig, 0);
            this.Controls.SetChildIndex(this.lblPassport, 0);
            this.Controls.SetChildIndex(this.editLabel1, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
