/*
 * A WinForms card for a change operation on a legal subject. It spreads the subject's data over
 * six tabs and sets each tab's editability from the checked items of a change list and from a
 * VIEW_ONLY parameter. The constructor registers the data frames and orders the tabs.
 * ApplyToControls loads the values through the base class, reads VIEW_ONLY into the viewOnly
 * field, and calls ManageControls, which replays every check state through changed. After that,
 * each check in the list calls changed again through the ListItemCheck event. The base frame's
 * AllowEditNameOrAddressChanged event switches the registration tab using the same viewOnly field.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// frameBlankLegalSubjectBase, tabPageLegalSubject, tabControl, ParamSet and OperationType are
    /// used here but not declared in this class, so they come from FrameCardBaseLSubject or its
    /// ancestors.
    /// </summary>
    public class FrameCardChangeLegalSubject2 : FrameCardBaseLSubject
    {

        #region private declarations

        /// <summary>
        /// The values are indexes into the change list. Values without an initializer follow the
        /// previous one, so CAPITAL is 2, OTHER is 7 and the explicit MANAGING_PAPERS = 8 fits that
        /// run. Only FOUNDERS is used by name; the other indexes appear as literals in changed.
        /// </summary>
        private enum SubjectChangeEnum
        {
            FULL_NAME = 0,
            SHORT_NAME = 1,
            CAPITAL,
            EXECUTIVE_POWER,
            FOUNDERS,
            GOAL,
            ACTIVITY_KIND,
            OTHER,
            MANAGING_PAPERS = 8
        }

        /// <summary>
        /// Set to true by the constructor and replaced from VIEW_ONLY in ApplyToControls. Until
        /// then the registration handler treats the card as view-only, so it neither unlocks nor
        /// clears the certificate data.
        /// </summary>
        private bool viewOnly;

        #endregion

        #region designer declarations

        private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.TabPage tabPageChanges;
        protected FrameBlankLSubjectChanges2 frameBlankChanges;
        protected FrameBlankLegalSubject frameBlankLegalSubjectCopy;
        protected System.Windows.Forms.TabPage tabPageActivityKinds;
        protected System.Windows.Forms.TabPage tabPageFounder;
        protected System.Windows.Forms.TabPage tabPageSubjectInfo;
        protected FrameLegalSubjectInfo frameLegalSubjectInfo;
        protected FrameBlankFounders frameBlankFounders;
        protected FrameBlankSubjectActivities frameBlankSubjectActivities;
        private System.Windows.Forms.TabPage tabPageRegistrationInfo;
        private FrameRegistrationInfo frameRegistrationInfo;

        #endregion

        #region constructor

        public FrameCardChangeLegalSubject2():base()
        {
            InitializeComponent();
            // In the designer the constructor stops here. Frame registration, the check
            // subscription and the tab order are skipped, and viewOnly keeps its default of false.
            if (DesignerDetector.IsComponentInDesignMode(this))
            {
                return;
            }
            this.AddFrameData(this.frameLegalSubjectInfo);
            this.AddFrameData(this.frameBlankLegalSubjectCopy);
            this.AddFrameData(this.frameBlankFounders);
            this.AddFrameData(this.frameBlankSubjectActivities);
            this.AddFrameData(this.frameBlankChanges);
            this.AddFrameData(this.frameRegistrationInfo);

            frameBlankLegalSubjectBase.AllowEditEDRPOU = false;
            // Without this subscription, ticking an item in the change list would not change any
            // tab's editability until the next ApplyToControls.
            frameBlankChanges.ListItemCheck += new ListItemCheckDelegate(listLSubjectChanges_ListItemCheck);
            this.frameBlankLegalSubjectBase.AllowEdit = true;
            this.frameBlankLegalSubjectCopy.AllowEdit = false;
            // The array puts the change list first, ahead of the legal-subject page that the
            // designer's SetChildIndex calls leave at the front.
            FormUtils.ReorderTabs(tabControl, new TabPage[] { this.tabPageChanges,
                                                              this.tabPageLegalSubject, 
                                                              this.tabPageSubjectInfo, 
                                                              this.tabPageFounder, 
                                                              this.tabPageActivityKinds, 
                                                              tabPageRegistrationInfo });
            // This overrides the designer value ShowGovUnitInfo = false.
            frameLegalSubjectInfo.ShowGovUnitInfo = true;
            frameLegalSubjectInfo.ShowAdditional = false;
            frameLegalSubjectInfo.ShowManagingPapers = true;
            // Full-name editing stays locked. Name editing is driven instead by AllowEditName,
            // which changed sets from change item 0.
            frameBlankLegalSubjectBase.AllowEditFullName = false;
            viewOnly = true;
        }

        #endregion

        #region public

        public override void ApplyToControls()
        {
            // The change list is made writable while the base class loads values into the
            // controls, then its previous read-only state is restored even if loading throws.
            bool v = frameBlankChanges.listLSubjectChanges2.ReadOnly;
            frameBlankChanges.listLSubjectChanges2.ReadOnly = false;
            try
            {
                base.ApplyToControls();
            }
            finally
            {
                frameBlankChanges.listLSubjectChanges2.ReadOnly = v;
            }
            // Set after the base load finishes. ManageControls locks the address again for
            // operation type 21.
            frameBlankLegalSubjectBase.AllowEditAddress = false;
            // VIEW_ONLY is parsed from its string form here but cast directly to bool in
            // ManageControls and the Load handler, so its value must be a bool whose text parses.
            viewOnly = ParamSet.Exists("VIEW_ONLY") && bool.Parse(ParamSet["VIEW_ONLY"].Value.ToString());
            // Runs last, so the replay sees the freshly loaded list and viewOnly already holds its
            // new value. For example, with VIEW_ONLY absent viewOnly becomes false, and with a
            // VIEW_ONLY whose text is "True" it becomes true.
            ManageControls();
        }

        #endregion

        #region protected

        protected void ManageControls()
        {
            frameBlankLegalSubjectBase.VisibleShortName = true;
            // The change list stays editable unless VIEW_ONLY exists and is true. Absent gives
            // true, true gives false and false gives true.
            bool allowEdit = true;
            if (ParamSet.Exists("VIEW_ONLY"))
            {
                allowEdit = !(bool)ParamSet["VIEW_ONLY"].Value;
            }
            frameBlankChanges.AllowEdit = allowEdit;

            // For operation type 21, with the base frame editable, the legal form, EDRPOU and
            // address stay locked and the registration tab is removed.
            if ((this.OperationType == 21d) && frameBlankLegalSubjectBase.AllowEdit)
            {
                frameBlankLegalSubjectBase.AllowEditOlf = false;
                frameBlankLegalSubjectBase.AllowEditEDRPOU = false;
                frameBlankLegalSubjectBase.AllowEditAddress = false;
                tabControl.TabPages.Remove(this.tabPageRegistrationInfo);
            }
            // ParamSet must contain REQUEST; the indexer is reached even though the value is not
            // used afterwards.
            object request = ParamSet["REQUEST"].Value;
            
            // Replays every change item's current check state so each tab's editability matches
            // the list after data is loaded.
            for (int i = 0; i < frameBlankChanges.listLSubjectChanges2.cbChanges.Items.Count; i++)
            {
                // With an empty list nothing is replayed, and every frame keeps the editability it
                // had before. With nine items the default branch runs eight times and produces the
                // same flags each time.
                changed(i, frameBlankChanges.listLSubjectChanges2.GetItemChecked(i));
            }
        }

        #endregion

        #region private

        /// <summary>
        /// Applies one change item's check state. Only the founders item uses allowEdit directly;
        /// every other index recomputes all flags from the list's current checks, so the result
        /// does not depend on which item fired.
        /// </summary>
        private void changed(int idx, bool allowEdit)
        {
            // idx is a position in the change list, either from the replay loop in ManageControls
            // or from the ListItemCheck event.
            switch (idx)
            {
                case (int)SubjectChangeEnum.FOUNDERS:
                    this.frameBlankFounders.AllowEdit = allowEdit;
                    break;
                default:
                    // This reads VIEW_ONLY from ParamSet directly rather than from the viewOnly
                    // field. A missing parameter counts as editable, and a value that is not a
                    // bool makes the cast throw.
                    if (!ParamSet.Exists("VIEW_ONLY") || !(bool)ParamSet["VIEW_ONLY"].Value)
                    {
                        // Items 0 and 1 are the full and short name; 2 capital, 3 executive power,
                        // 6 activity kinds, 7 other, 8 managing papers, matching
                        // SubjectChangeEnum. Item 5 (goal) drives nothing here.
                        this.frameBlankLegalSubjectBase.AllowEditName = this.frameBlankChanges.GetItemChecked(0);
                        this.frameBlankLegalSubjectBase.AllowEditShortName = this.frameBlankChanges.GetItemChecked(1);
                        // AllowEditOlf is forced to false in both branches, whatever the list
                        // holds.
                        frameBlankLegalSubjectBase.AllowEditOlf = false;
                        // Founders editability is left as the FOUNDERS case last set it.
                        bool chvalue = this.frameBlankFounders.AllowEdit;
                        this.frameBlankFounders.AllowEdit = chvalue;
                        // Example: with only items 2 and 6 checked, capital and activity kinds
                        // become editable, while gov unit, other and managing papers stay locked.
                        this.frameLegalSubjectInfo.AllowEditCapital = this.frameBlankChanges.GetItemChecked(2);
                        this.frameLegalSubjectInfo.AllowEditGovUnit = this.frameBlankChanges.GetItemChecked(3);
                        this.frameLegalSubjectInfo.AllowChangeOther = this.frameBlankChanges.GetItemChecked(7);
                        this.frameLegalSubjectInfo.AllowEditManagingPapers = this.frameBlankChanges.GetItemChecked(8);
                        this.frameBlankSubjectActivities.AllowEdit = this.frameBlankChanges.GetItemChecked(6);
                    }
                    else
                    {
                        // In view-only mode everything is locked, including founders, which
                        // overrides anything the FOUNDERS case set earlier.
                        this.frameBlankLegalSubjectBase.AllowEditName = false;
                        this.frameBlankLegalSubjectBase.AllowEditShortName = false;
                        this.frameBlankLegalSubjectBase.AllowEditOlf = false;
                        this.frameBlankLegalSubjectBase.AllowEditOwnType = false;
                        this.frameBlankLegalSubjectBase.AllowEditShortName = false;
                        this.frameBlankFounders.AllowEdit = false;
                        this.frameLegalSubjectInfo.AllowEditCapital = false;
                        this.frameLegalSubjectInfo.AllowEditGovUnit = false;
                        this.frameLegalSubjectInfo.AllowEditAdditional = false;
                        this.frameLegalSubjectInfo.AllowChangeOther = false;
                        this.frameLegalSubjectInfo.AllowEditManagingPapers = false;
                        this.frameBlankSubjectActivities.AllowEdit = false;
                    }
                    break;
            }
            // Ownership type is never editable on this card, whichever branch ran.
            frameBlankLegalSubjectBase.AllowEditOwnType = false;
        }

        /// <summary>
        /// ItemCheck fires before the check state changes, so e.NewValue is passed instead of
        /// reading the list. For the default branch the other items are read from the list, which
        /// still holds their committed values.
        /// </summary>
        private void listLSubjectChanges_ListItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Only CheckState.Checked counts as true, so an indeterminate state makes the item's
            // frames read-only.
            changed(e.Index, e.NewValue == CheckState.Checked);
        }

        /// <summary>
        /// Each time the card loads, the change list is re-enabled and made writable, then made
        /// read-only when VIEW_ONLY is true. ApplyToControls restores whatever ReadOnly state it
        /// found, so this setting survives a later load of values.
        /// </summary>
        private void FrameCardChangeLegalSubject2_Load(object sender, EventArgs e)
        {
            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                this.frameBlankChanges.Enabled = true;
                this.frameBlankChanges.listLSubjectChanges2.Enabled = true;
                this.frameBlankChanges.listLSubjectChanges2.ReadOnly = false;
                // ParamSet may still be null at load time, hence the null check before reading
                // VIEW_ONLY.
                ParamCollection prmSet = base.ParamSet;
                if (prmSet != null && prmSet.Exists("VIEW_ONLY"))
                {
                    // The value is unboxed straight to bool, so VIEW_ONLY must hold a boxed bool
                    // here; a string such as "true" would throw.
                    this.frameBlankChanges.listLSubjectChanges2.ReadOnly = (bool)prmSet["VIEW_ONLY"].Value;
                }
            }
        }

        /// <summary>
        /// Registration certificate data is editable only while the name is editable and the card
        /// is not view-only. When name editing is switched off outside view-only mode, the
        /// certificate attributes are cleared so stale data for an unchanged name is not kept.
        /// </summary>
        private void frameBlankLegalSubjectBase_AllowEditNameOrAddressChanged(object sender, EventArgs e)
        {
            // Example: AllowEditName true and viewOnly false unlocks the frame. AllowEditName
            // false and viewOnly false locks it and clears the certificate data. viewOnly true
            // locks it and leaves the data in place.
            frameRegistrationInfo.AllowEdit = frameBlankLegalSubjectBase.AllowEditName && !viewOnly;
            if (!frameRegistrationInfo.AllowEdit && !viewOnly)
            {
                frameRegistrationInfo.ClearCertificateAttributes();
            }
        }

        #endregion

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // The base class then disposes the remaining resources of the card.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageChanges = new System.Windows.Forms.TabPage();
            this.frameBlankChanges = new Mileren.Edr.Client.Frames.FrameBlankLSubjectChanges2();
            this.frameBlankLegalSubjectCopy = new Mileren.Edr.Client.Frames.FrameBlankLegalSubject();
            this.tabPageSubjectInfo = new System.Windows.Forms.TabPage();
            this.frameLegalSubjectInfo = new Mileren.Edr.Client.Frames.FrameLegalSubjectInfo();
            this.tabPageFounder = new System.Windows.Forms.TabPage();
            this.frameBlankFounders = new Mileren.Edr.Client.Frames.FrameBlankFounders();
            this.tabPageActivityKinds = new System.Windows.Forms.TabPage();
            this.frameBlankSubjectActivities = new Mileren.Edr.Client.Frames.FrameBlankSubjectActivities();
            this.tabPageRegistrationInfo = new System.Windows.Forms.TabPage();
            this.frameRegistrationInfo = new Mileren.Edr.Client.Frames.FrameRegistrationInfo();
            this.tabPageLegalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageChanges.SuspendLayout();
            this.tabPageSubjectInfo.SuspendLayout();
            this.tabPageFounder.SuspendLayout();
            this.tabPageActivityKinds.SuspendLayout();
            this.tabPageRegistrationInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageLegalSubject
            // 
            this.tabPageLegalSubject.Size = new System.Drawing.Size(782, 510);
            // 
            // frameBlankLegalSubjectBase
            // 
            this.frameBlankLegalSubjectBase.AllowEditEDRPOU = false;
            this.frameBlankLegalSubjectBase.AllowEditFullName = false;
            this.frameBlankLegalSubjectBase.AllowEditName = false;
            this.frameBlankLegalSubjectBase.AllowEditOlf = false;
            this.frameBlankLegalSubjectBase.AllowEditOwnType = false;
            this.frameBlankLegalSubjectBase.AllowEditShortName = false;
            this.frameBlankLegalSubjectBase.Size = new System.Drawing.Size(776, 504);
            this.frameBlankLegalSubjectBase.VisibleShortName = true;
            this.frameBlankLegalSubjectBase.AllowEditNameOrAddressChanged += new System.EventHandler(this.frameBlankLegalSubjectBase_AllowEditNameOrAddressChanged);
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageChanges);
            this.tabControl.Controls.Add(this.tabPageSubjectInfo);
            this.tabControl.Controls.Add(this.tabPageFounder);
            this.tabControl.Controls.Add(this.tabPageActivityKinds);
            this.tabControl.Controls.Add(this.tabPageRegistrationInfo);
            this.tabControl.Size = new System.Drawing.Size(790, 536);
            this.tabControl.TabIndex = 1;
            this.tabControl.Controls.SetChildIndex(this.tabPageRegistrationInfo, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageActivityKinds, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageFounder, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageSubjectInfo, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageChanges, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageLegalSubject, 0);
            // 
            // tabPageChanges
            // 
            this.tabPageChanges.Controls.Add(this.frameBlankChanges);
            this.tabPageChanges.Controls.Add(this.frameBlankLegalSubjectCopy);
            this.tabPageChanges.Location = new System.Drawing.Point(4, 22);
            this.tabPageChanges.Name = "tabPageChanges";
            this.tabPageChanges.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChanges.Size = new System.Drawing.Size(782, 510);
            this.tabPageChanges.TabIndex = 0;
            this.tabPageChanges.Text = "Інформація про зміни";
            this.tabPageChanges.UseVisualStyleBackColor = true;
            // 
            // frameBlankChanges
            // 
            this.frameBlankChanges.BackgroundFrame = System.Drawing.SystemColors.ButtonFace;
            this.frameBlankChanges.BorderColorFrame = System.Drawing.SystemColors.ControlText;
            this.frameBlankChanges.CaptionFrame = null;
            this.frameBlankChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankChanges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankChanges.Location = new System.Drawing.Point(3, 258);
            this.frameBlankChanges.Name = "frameBlankChanges";
            this.frameBlankChanges.Size = new System.Drawing.Size(776, 249);
            this.frameBlankChanges.TabIndex = 3;
            this.frameBlankChanges.Tag = "PARAMSET";
            // 
            // frameBlankLegalSubjectCopy
            // 
            this.frameBlankLegalSubjectCopy.AllowEditAddress = false;
            this.frameBlankLegalSubjectCopy.AllowEditEDRPOU = false;
            this.frameBlankLegalSubjectCopy.AllowEditFullName = false;
            this.frameBlankLegalSubjectCopy.AllowEditName = false;
            this.frameBlankLegalSubjectCopy.AllowEditOlf = false;
            this.frameBlankLegalSubjectCopy.AllowEditOwnType = false;
            this.frameBlankLegalSubjectCopy.AllowForeignAddress = true;
            this.frameBlankLegalSubjectCopy.AutoScroll = true;
            this.frameBlankLegalSubjectCopy.BackColor = System.Drawing.Color.AliceBlue;
            this.frameBlankLegalSubjectCopy.BackgroundFrame = System.Drawing.Color.AliceBlue;
            this.frameBlankLegalSubjectCopy.BorderColorFrame = System.Drawing.Color.SteelBlue;
            this.frameBlankLegalSubjectCopy.CaptionFrame = "Юридична особа";
            this.frameBlankLegalSubjectCopy.Dock = System.Windows.Forms.DockStyle.Top;
            this.frameBlankLegalSubjectCopy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankLegalSubjectCopy.Location = new System.Drawing.Point(3, 3);
            this.frameBlankLegalSubjectCopy.Name = "frameBlankLegalSubjectCopy";
            this.frameBlankLegalSubjectCopy.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameBlankLegalSubjectCopy.Size = new System.Drawing.Size(776, 255);
            this.frameBlankLegalSubjectCopy.TabIndex = 0;
            this.frameBlankLegalSubjectCopy.Tag = "SUBJECT_COPY";
            this.frameBlankLegalSubjectCopy.VisibleIncludeOLF = false;
            this.frameBlankLegalSubjectCopy.VisibleShortName = false;
            // 
            // tabPageSubjectInfo
            // 
            this.tabPageSubjectInfo.Controls.Add(this.frameLegalSubjectInfo);
            this.tabPageSubjectInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageSubjectInfo.Name = "tabPageSubjectInfo";
            this.tabPageSubjectInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSubjectInfo.Size = new System.Drawing.Size(782, 510);
            this.tabPageSubjectInfo.TabIndex = 8;
            this.tabPageSubjectInfo.Text = "Інформація";
            this.tabPageSubjectInfo.UseVisualStyleBackColor = true;
            // 
            // frameLegalSubjectInfo
            // 
            this.frameLegalSubjectInfo.AllowChangeOther = true;
            this.frameLegalSubjectInfo.AllowEditAdditional = true;
            this.frameLegalSubjectInfo.AllowEditBroughtCapital = true;
            this.frameLegalSubjectInfo.AllowEditCapital = true;
            this.frameLegalSubjectInfo.AllowEditGovUnit = true;
            this.frameLegalSubjectInfo.AllowEditManagingPapers = true;
            this.frameLegalSubjectInfo.BackgroundFrame = System.Drawing.SystemColors.ButtonFace;
            this.frameLegalSubjectInfo.BorderColorFrame = System.Drawing.SystemColors.ControlText;
            this.frameLegalSubjectInfo.CaptionFrame = null;
            this.frameLegalSubjectInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameLegalSubjectInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameLegalSubjectInfo.Location = new System.Drawing.Point(3, 3);
            this.frameLegalSubjectInfo.Name = "frameLegalSubjectInfo";
            this.frameLegalSubjectInfo.ShowGovUnitInfo = false;
            this.frameLegalSubjectInfo.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameLegalSubjectInfo.Size = new System.Drawing.Size(776, 504);
            this.frameLegalSubjectInfo.TabIndex = 0;
            this.frameLegalSubjectInfo.Tag = "SUBJECT";
            // 
            // tabPageFounder
            // 
            this.tabPageFounder.Controls.Add(this.frameBlankFounders);
            this.tabPageFounder.Location = new System.Drawing.Point(4, 22);
            this.tabPageFounder.Name = "tabPageFounder";
            this.tabPageFounder.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFounder.Size = new System.Drawing.Size(782, 510);
            this.tabPageFounder.TabIndex = 5;
            this.tabPageFounder.Text = "Засновники";
            this.tabPageFounder.UseVisualStyleBackColor = true;
            // 
            // frameBlankFounders
            // 
            this.frameBlankFounders.BackColor = System.Drawing.Color.Ivory;
            this.frameBlankFounders.BackgroundFrame = System.Drawing.Color.Azure;
            this.frameBlankFounders.BorderColorFrame = System.Drawing.Color.CadetBlue;
            this.frameBlankFounders.CaptionFrame = "Засновники";
            this.frameBlankFounders.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankFounders.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankFounders.ListTag = "MEMBERS";
            this.frameBlankFounders.Location = new System.Drawing.Point(3, 3);
            this.frameBlankFounders.Name = "frameBlankFounders";
            this.frameBlankFounders.SubjRole = Mileren.Edr.Client.SubjectRole.FOUNDER;
            this.frameBlankFounders.Size = new System.Drawing.Size(776, 504);
            this.frameBlankFounders.TabIndex = 0;
            this.frameBlankFounders.Tag = "MEMBERS";
            // 
            // tabPageActivityKinds
            // 
            this.tabPageActivityKinds.Controls.Add(this.frameBlankSubjectActivities);
            this.tabPageActivityKinds.Location = new System.Drawing.Point(4, 22);
            this.tabPageActivityKinds.Name = "tabPageActivityKinds";
            this.tabPageActivityKinds.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageActivityKinds.Size = new System.Drawing.Size(782, 510);
            this.tabPageActivityKinds.TabIndex = 2;
            this.tabPageActivityKinds.Text = "Види діяльності";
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
            this.frameBlankSubjectActivities.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameBlankSubjectActivities.Size = new System.Drawing.Size(776, 504);
            this.frameBlankSubjectActivities.TabIndex = 0;
            this.frameBlankSubjectActivities.Tag = "ACTIVITY_KINDS";
            // 
            // tabPageRegistrationInfo
            // 
            this.tabPageRegistrationInfo.Controls.Add(this.frameRegistrationInfo);
            this.tabPageRegistrationInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageRegistrationInfo.Name = "tabPageRegistrationInfo";
            this.tabPageRegistrationInfo.Size = new System.Drawing.Size(782, 510);
            this.tabPageRegistrationInfo.TabIndex = 9;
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
            this.frameRegistrationInfo.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameRegistrationInfo.Size = new System.Drawing.Size(782, 510);
            this.frameRegistrationInfo.TabIndex = 0;
            this.frameRegistrationInfo.Tag = "OPERATION";
            // 
            // FrameCardChangeLegalSubject2
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameCardChangeLegalSubject2";
            this.Size = new System.Drawing.Size(790, 536);
            this.Load += new System.EventHandler(this.FrameCardChangeLegalSubject2_Load);
            this.tabPageLegalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageChanges.ResumeLayout(false);
            this.tabPageSubjectInfo.ResumeLayout(false);
            this.tabPageFounder.ResumeLayout(false);
            this.tabPageActivityKinds.ResumeLayout(false);
            this.tabPageRegistrationInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
