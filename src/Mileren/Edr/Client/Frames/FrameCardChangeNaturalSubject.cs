/*
 * Builds a card for changing a natural person's registration and decides which of its editors
 * accept input. The constructor registers five sub-frames with the base card, orders the tabs,
 * locks the editors and applies the checklist rules once. ApplyToControls runs the base logic
 * first and then ManageControls, which reads VIEW_ONLY. ManageControls also removes the
 * registration tab unless the operation is archival or view-only, then applies the rules again.
 * The field viewOnly is shared by ManageControls and both handlers: while it is true, every editor
 * stays locked, whatever the checklist shows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Card for recording changes to a natural person's registration: items ticked in
    /// frameBlankChanges decide which editors on the other tabs accept input.
    /// </summary>
    public class FrameCardChangeNaturalSubject : FrameCardBaseNSubject
    {
        #region Indexes

        /// <summary>
        /// Positions of the items in frameBlankChanges; they must match the order of its checklist
        /// or the wrong editor gets unlocked.
        /// </summary>
        private const int IDX_PIB=0;
        private const int IDX_CITIZENSHIP=1;
        private const int IDX_ADDRESS=2;
        private const int IDX_ACTIVITYTYPE=3;
        private const int IDX_INFO=4;
        #endregion

        /// <summary>
        /// Set in the constructor and again by ManageControls, and read by both handlers; true
        /// overrides the checklist everywhere.
        /// </summary>
        private bool viewOnly;
        private System.ComponentModel.IContainer components;
        protected TabPage tabPageNaturalSubjectInfo;
        protected TabPage tabPageActivityKinds;
        protected TabPage tabPageContactInfo;
        protected FrameBlankContactInfo frameBlankContactInfo;
        protected FrameBlankNaturalSubject frameBlankNaturalSubjectInfo;
        /// <summary>
        /// Checklist of change kinds; its StateChanged event is the trigger for recomputing editor
        /// permissions.
        /// </summary>
        protected FrameBlankNSubjectChanges frameBlankChanges;
        protected FrameBlankSubjectActivities frameBlankSubjectActivities;
        private TabPage tabPageRegistrationInfo;
        /// <summary>
        /// Its tab survives only for archive or view-only operations, so in other modes this frame
        /// is never shown.
        /// </summary>
        private FrameRegistrationInfo frameRegistrationInfo;

        /// <summary>
        /// Форма змни інформації про фізичну особу
        /// </summary>
        public FrameCardChangeNaturalSubject()
        {
            // Runs before the design-mode check so the designer still gets the full layout and
            // only the runtime wiring below is skipped.
            InitializeComponent();
            if (DesignerDetector.IsComponentInDesignMode(this))
                return;

            AddFrameData(frameBlankNaturalSubjectInfo);
            AddFrameData(frameBlankContactInfo);
            AddFrameData(frameBlankSubjectActivities);
            AddFrameData(frameBlankChanges);
            AddFrameData(frameRegistrationInfo);
            FormUtils.ReorderTabs(tabControl, tabPageNaturalSubjectInfo, tabPageNaturalSubject, tabPageActivityKinds, tabPageContactInfo, tabPageRegistrationInfo);
            
            // Starts locked so that, until ManageControls reads VIEW_ONLY, nothing is editable.
            viewOnly = true;
            // The handler ignores sender and e, so passing nulls is enough to apply the rules now.
            frameBlankChanges_StateChanged(null, null);

        }
        
        public override void ApplyToControls()
        {
            base.ApplyToControls();
            ManageControls();
        }

        /// <summary>
        /// Управление видимостью и активностью элементов управления
        /// </summary>
        protected void ManageControls()
        {
            // A VIEW_ONLY entry with value false leaves viewOnly false, and the editors stay
            // governed by the checklist.
            viewOnly = ParamSet.Exists("VIEW_ONLY") && bool.Parse(ParamSet["VIEW_ONLY"].Value.ToString());
            
            // frameBlankNaturalSubject belongs to the base card; here its citizenship and address
            // sections are always shown.
            frameBlankNaturalSubject.ShowCitizenship = true;
            frameBlankNaturalSubject.ShowAddress = true;
                       
            frameBlankNaturalSubjectInfo.ShowAddress = true;
            frameBlankNaturalSubjectInfo.ShowCitizenship = true;
            // The info frame, tagged SUBJECT_COPY, stays read-only in every mode; only
            // frameBlankNaturalSubject can be edited.
            frameBlankNaturalSubjectInfo.AllowEdit = false;

            if (viewOnly)
            {
                // The checklist is locked as well, so in view-only mode no tick can unlock an
                // editor later.
                frameBlankContactInfo.AllowEdit = false;
                frameBlankSubjectActivities.AllowEdit = false;
                frameBlankChanges.AllowEdit = false;
                frameBlankNaturalSubject.AllowEdit = false;
            }
            // The registration tab is kept only for archive or view-only operations; otherwise it
            // is removed from the tab control.
            if (ParamSet.Exists("ARCHIVE_OPERATION") || viewOnly)
            {
                // OperationType is passed through its string form, so long.Parse throws if that
                // text is not an integer.
                frameRegistrationInfo.SetProperties(ParamSet, long.Parse(OperationType.ToString()), viewOnly);
            }
            else
                tabControl.TabPages.Remove(tabPageRegistrationInfo);

            // Reapplies the checklist rules after the base class has loaded values into the
            // frames.
            this.frameBlankChanges_StateChanged(null, null);
        }

        /// <summary>
        /// Example: with viewOnly false and items 0 and 2 ticked, name and address become editable,
        /// while citizenship, passport, activities and contact info stay locked.
        /// </summary>
        private void frameBlankChanges_StateChanged(object sender, EventArgs e)
        {
            if (DesignerDetector.IsComponentInDesignMode(this))
                return;

            // View-only mode disables every editor, whatever is ticked.
            if (viewOnly)
            {
                frameBlankNaturalSubject.AllowEditPIB = false;
                frameBlankNaturalSubject.AllowEditAddress = false;
                frameBlankNaturalSubject.AllowEditCitizenship = false;
                frameBlankNaturalSubject.AllowEditPassport = false;
                frameBlankSubjectActivities.AllowEdit = false;
                frameBlankContactInfo.AllowEdit = false;
            }
            else
            {
                // The checklist order puts citizenship second, so each index goes to its own flag
                // rather than following the property order.
                frameBlankNaturalSubject.AllowEditPIB = frameBlankChanges.GetItemChecked(IDX_PIB);
                frameBlankNaturalSubject.AllowEditAddress = frameBlankChanges.GetItemChecked(IDX_ADDRESS);
                frameBlankNaturalSubject.AllowEditCitizenship = frameBlankChanges.GetItemChecked(IDX_CITIZENSHIP);
                // Passport data is never editable on this card.
                frameBlankNaturalSubject.AllowEditPassport = false;
                
                frameBlankSubjectActivities.AllowEdit = frameBlankChanges.GetItemChecked(IDX_ACTIVITYTYPE);
                frameBlankContactInfo.AllowEdit = frameBlankChanges.GetItemChecked(IDX_INFO);
            }
        }

        /// <summary>
        /// Registration details are editable only while the name or the address may change, and
        /// never in view-only mode.
        /// </summary>
        private void frameBlankNaturalSubject_AllowEditNameOrAddressChanged(object sender, EventArgs e)
        {
            // Example: PIB editable, address locked, viewOnly false gives true. With viewOnly true
            // the result is always false, and the clearing below is skipped, so the loaded
            // attributes stay as they are.
            frameRegistrationInfo.AllowEdit = (frameBlankNaturalSubject.AllowEditPIB || frameBlankNaturalSubject.AllowEditAddress) && !viewOnly;
            // Clears the certificate attributes once neither the name nor the address may change,
            // so no values remain from an earlier tick.
            if (!frameRegistrationInfo.AllowEdit && !viewOnly)
                frameRegistrationInfo.ClearCertificateAttributes();
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
 
        }

        #region Component Designer generated code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is released here; the base class disposes
            // everything else.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Each SetChildIndex call with 0 moves its page to the front, so the
        /// final order is the subject tab, changes, activities, contacts, then registration. Both
        /// handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageNaturalSubjectInfo = new System.Windows.Forms.TabPage();
            this.frameBlankChanges = new Mileren.Edr.Client.Frames.FrameBlankNSubjectChanges();
            this.frameBlankNaturalSubjectInfo = new Mileren.Edr.Client.Frames.FrameBlankNaturalSubject();
            this.tabPageActivityKinds = new System.Windows.Forms.TabPage();
            this.frameBlankSubjectActivities = new Mileren.Edr.Client.Frames.FrameBlankSubjectActivities();
            this.tabPageContactInfo = new System.Windows.Forms.TabPage();
            this.frameBlankContactInfo = new Mileren.Edr.Client.Frames.FrameBlankContactInfo();
            this.tabPageRegistrationInfo = new System.Windows.Forms.TabPage();
            this.frameRegistrationInfo = new Mileren.Edr.Client.Frames.FrameRegistrationInfo();
            this.tabPageNaturalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageNaturalSubjectInfo.SuspendLayout();
            this.tabPageActivityKinds.SuspendLayout();
            this.tabPageContactInfo.SuspendLayout();
            this.tabPageRegistrationInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageNaturalSubject
            // 
            this.tabPageNaturalSubject.Size = new System.Drawing.Size(806, 411);
            // 
            // frameBlankNaturalSubject
            // 
            this.frameBlankNaturalSubject.AllowEditCitizenship = false;
            this.frameBlankNaturalSubject.ShowCitizenship = true;
            this.frameBlankNaturalSubject.Size = new System.Drawing.Size(800, 405);
            this.frameBlankNaturalSubject.AllowEditNameOrAddressChanged += new System.EventHandler(this.frameBlankNaturalSubject_AllowEditNameOrAddressChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageNaturalSubjectInfo);
            this.tabControl.Controls.Add(this.tabPageActivityKinds);
            this.tabControl.Controls.Add(this.tabPageContactInfo);
            this.tabControl.Controls.Add(this.tabPageRegistrationInfo);
            this.tabControl.Size = new System.Drawing.Size(814, 437);
            this.tabControl.TabIndex = 3;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            this.tabControl.Controls.SetChildIndex(this.tabPageRegistrationInfo, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageContactInfo, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageActivityKinds, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageNaturalSubjectInfo, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageNaturalSubject, 0);
            // 
            // tabPageNaturalSubjectInfo
            // 
            this.tabPageNaturalSubjectInfo.Controls.Add(this.frameBlankChanges);
            this.tabPageNaturalSubjectInfo.Controls.Add(this.frameBlankNaturalSubjectInfo);
            this.tabPageNaturalSubjectInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageNaturalSubjectInfo.Name = "tabPageNaturalSubjectInfo";
            this.tabPageNaturalSubjectInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageNaturalSubjectInfo.Size = new System.Drawing.Size(806, 411);
            this.tabPageNaturalSubjectInfo.TabIndex = 5;
            this.tabPageNaturalSubjectInfo.Text = "Інформація про зміни";
            this.tabPageNaturalSubjectInfo.UseVisualStyleBackColor = true;
            // 
            // frameBlankChanges
            // 
            this.frameBlankChanges.BackgroundFrame = System.Drawing.SystemColors.ButtonFace;
            this.frameBlankChanges.BorderColorFrame = System.Drawing.SystemColors.ControlText;
            this.frameBlankChanges.CaptionFrame = null;
            this.frameBlankChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankChanges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankChanges.Location = new System.Drawing.Point(3, 227);
            this.frameBlankChanges.Name = "frameBlankChanges";
            this.frameBlankChanges.Size = new System.Drawing.Size(800, 181);
            this.frameBlankChanges.TabIndex = 3;
            this.frameBlankChanges.Tag = "SUBJECT";
            this.frameBlankChanges.StateChanged += new System.EventHandler(this.frameBlankChanges_StateChanged);
            // 
            // frameBlankNaturalSubjectInfo
            // 
            this.frameBlankNaturalSubjectInfo.AllowEditAddress = false;
            this.frameBlankNaturalSubjectInfo.AllowEditCitizenship = false;
            this.frameBlankNaturalSubjectInfo.AllowEditPassport = false;
            this.frameBlankNaturalSubjectInfo.AllowEditPIB = false;
            this.frameBlankNaturalSubjectInfo.BackColor = System.Drawing.Color.AliceBlue;
            this.frameBlankNaturalSubjectInfo.BackgroundFrame = System.Drawing.Color.AliceBlue;
            this.frameBlankNaturalSubjectInfo.BorderColorFrame = System.Drawing.Color.SteelBlue;
            this.frameBlankNaturalSubjectInfo.CaptionATU = "Місце проживання";
            this.frameBlankNaturalSubjectInfo.CaptionFrame = "Фізична особа";
            this.frameBlankNaturalSubjectInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.frameBlankNaturalSubjectInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankNaturalSubjectInfo.IsAvailable = false;
            this.frameBlankNaturalSubjectInfo.IsReligion = false;
            this.frameBlankNaturalSubjectInfo.Location = new System.Drawing.Point(3, 3);
            this.frameBlankNaturalSubjectInfo.Name = "frameBlankNaturalSubjectInfo";
            this.frameBlankNaturalSubjectInfo.ShowAddress = false;
            this.frameBlankNaturalSubjectInfo.ShowCitizenship = true;
            this.frameBlankNaturalSubjectInfo.Size = new System.Drawing.Size(800, 224);
            this.frameBlankNaturalSubjectInfo.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameBlankNaturalSubjectInfo.TabIndex = 2;
            this.frameBlankNaturalSubjectInfo.Tag = "SUBJECT_COPY";
            // 
            // tabPageActivityKinds
            // 
            this.tabPageActivityKinds.Controls.Add(this.frameBlankSubjectActivities);
            this.tabPageActivityKinds.Location = new System.Drawing.Point(4, 40);
            this.tabPageActivityKinds.Name = "tabPageActivityKinds";
            this.tabPageActivityKinds.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageActivityKinds.Size = new System.Drawing.Size(544, 248);
            this.tabPageActivityKinds.TabIndex = 1;
            this.tabPageActivityKinds.Text = "Основні види діяльності";
            this.tabPageActivityKinds.UseVisualStyleBackColor = true;
            // 
            // frameBlankSubjectActivities
            // 
            this.frameBlankSubjectActivities.BackgroundFrame = System.Drawing.Color.Honeydew;
            this.frameBlankSubjectActivities.BorderColorFrame = System.Drawing.Color.SeaGreen;
            this.frameBlankSubjectActivities.CaptionFrame = "Види діяльності";
            this.frameBlankSubjectActivities.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankSubjectActivities.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankSubjectActivities.Location = new System.Drawing.Point(3, 3);
            this.frameBlankSubjectActivities.Name = "frameBlankSubjectActivities";
            this.frameBlankSubjectActivities.ShowAll = false;
            this.frameBlankSubjectActivities.Size = new System.Drawing.Size(538, 242);
            this.frameBlankSubjectActivities.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameBlankSubjectActivities.TabIndex = 0;
            this.frameBlankSubjectActivities.Tag = "ACTIVITY_KINDS";
            // 
            // tabPageContactInfo
            // 
            this.tabPageContactInfo.Controls.Add(this.frameBlankContactInfo);
            this.tabPageContactInfo.Location = new System.Drawing.Point(4, 40);
            this.tabPageContactInfo.Name = "tabPageContactInfo";
            this.tabPageContactInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageContactInfo.Size = new System.Drawing.Size(544, 248);
            this.tabPageContactInfo.TabIndex = 2;
            this.tabPageContactInfo.Text = "Інформація про зв\'язок";
            this.tabPageContactInfo.UseVisualStyleBackColor = true;
            // 
            // frameBlankContactInfo
            // 
            this.frameBlankContactInfo.BackColor = System.Drawing.Color.LightYellow;
            this.frameBlankContactInfo.BackgroundFrame = System.Drawing.Color.LightYellow;
            this.frameBlankContactInfo.BorderColorFrame = System.Drawing.Color.DarkGoldenrod;
            this.frameBlankContactInfo.CaptionFrame = "Інформація про зв\'язок";
            this.frameBlankContactInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankContactInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankContactInfo.Location = new System.Drawing.Point(3, 3);
            this.frameBlankContactInfo.Name = "frameBlankContactInfo";
            this.frameBlankContactInfo.Size = new System.Drawing.Size(538, 242);
            this.frameBlankContactInfo.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameBlankContactInfo.TabIndex = 0;
            this.frameBlankContactInfo.Tag = "SUBJECT";
            // 
            // tabPageRegistrationInfo
            // 
            this.tabPageRegistrationInfo.Controls.Add(this.frameRegistrationInfo);
            this.tabPageRegistrationInfo.Location = new System.Drawing.Point(4, 40);
            this.tabPageRegistrationInfo.Name = "tabPageRegistrationInfo";
            this.tabPageRegistrationInfo.Size = new System.Drawing.Size(544, 248);
            this.tabPageRegistrationInfo.TabIndex = 6;
            this.tabPageRegistrationInfo.Text = "Дані державної реєстрації";
            this.tabPageRegistrationInfo.UseVisualStyleBackColor = true;
            // 
            // frameRegistrationInfo
            // 
            this.frameRegistrationInfo.BackgroundFrame = System.Drawing.Color.Beige;
            this.frameRegistrationInfo.BorderColorFrame = System.Drawing.Color.Olive;
            this.frameRegistrationInfo.CaptionFrame = "Дані державної реєстрації";
            this.frameRegistrationInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameRegistrationInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameRegistrationInfo.Location = new System.Drawing.Point(0, 0);
            this.frameRegistrationInfo.Name = "frameRegistrationInfo";
            this.frameRegistrationInfo.Size = new System.Drawing.Size(544, 248);
            this.frameRegistrationInfo.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameRegistrationInfo.TabIndex = 0;
            this.frameRegistrationInfo.Tag = "OPERATION";
            // 
            // FrameCardChangeNaturalSubject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameCardChangeNaturalSubject";
            this.Size = new System.Drawing.Size(814, 437);
            this.tabPageNaturalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageNaturalSubjectInfo.ResumeLayout(false);
            this.tabPageActivityKinds.ResumeLayout(false);
            this.tabPageContactInfo.ResumeLayout(false);
            this.tabPageRegistrationInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
