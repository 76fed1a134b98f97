/*
 * Builds a tabbed card for one legal subject on top of FrameCardBaseLSubject. InitializeComponent
 * creates eight tab pages, each holding one data frame. The constructor then registers those
 * frames with the base card and fixes the tab order. ApplyToControls first runs the base setup,
 * then locks the core subject fields and applies VIEW_ONLY and op_type from ParamSet. Each frame
 * carries a Tag key; founders and signers share MEMBERS but have different SubjRole values. In
 * designer mode only the layout is built.
 */
#region

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.MELREZA.Common;

#endregion

namespace Mileren.Edr.Client.Frames
{
    public class FrameCardLegalSubjectInclude : FrameCardBaseLSubject
    {
        /// <summary>
        /// Container released in Dispose, and only when it is not null.
        /// </summary>
        private IContainer components;
        protected TabPage tabPageActivityKinds;
        private FrameBlankSubjectActivities frameBlankSubjectActivities;
        protected TabPage tabPageFounders;
        protected FrameBlankFounders frameBlankFounders;
        protected TabPage tabPageSigners;
        protected FrameBlankSigners frameBlankSigners;
        protected TabPage tabPageBoss;
        protected FrameBlankBoss frameBlankBoss1;
        protected TabPage tabPageInfo;
        protected FrameLegalSubjectInfo frameLegalSubjectInfo1;
        protected TabPage tabPageContactInfo;
        protected FrameBlankContactInfo frameBlankContactInfo;
        private TabPage tabPageStandaloneBranches;
        private FrameBlankStandaloneBranches frameBlankStandaloneBranches;
        private TabPage tabPageRegistrationInfo;
        private FrameRegistrationInfo frameRegistrationInfo;

        public FrameCardLegalSubjectInclude() : base()
        {
            // Must run first: every frame used below is created here, so the AddFrameData calls
            // depend on it.
            InitializeComponent();

            // In the designer only the layout is built; frame registration and tab reordering need
            // runtime state and are skipped.
            if (DesignerDetector.IsComponentInDesignMode(this))
            {
                return;
            }

            // Each tab frame must be registered so the base card passes data to it; a frame left
            // out would show but never be filled.
            AddFrameData(frameBlankSubjectActivities);
            AddFrameData(frameBlankSigners);
            AddFrameData(frameBlankFounders);
            AddFrameData(frameBlankBoss1);
            AddFrameData(frameLegalSubjectInfo1);
            AddFrameData(frameBlankContactInfo);
            AddFrameData(frameBlankStandaloneBranches);
            AddFrameData(frameRegistrationInfo);

            frameBlankBoss1.SubjRole = SubjectRole.Boss;
            // Tag and ListTag are set again after InitializeComponent so the branches frame binds
            // to the same key even if the designer block is regenerated.
            frameBlankStandaloneBranches.Tag = "BRANCHES";
            frameBlankStandaloneBranches.ListTag = "BRANCHES";

            // Shows the address, EDRPOU, OLF and ownership-type fields on the base tab; whether
            // they can be edited is decided in ManageControls.
            frameBlankLegalSubjectBase.VisibleAddress = true;
            frameBlankLegalSubjectBase.VisibleEDRPOU = true;
            frameBlankLegalSubjectBase.VisibleOLF = true;
            frameBlankLegalSubjectBase.VisibleOwnType = true;

            // Sets the final tab order at runtime, overriding the child-index order that the
            // designer code assigns.
            FormUtils.ReorderTabs(tabControl, tabPageLegalSubject, tabPageInfo, tabPageActivityKinds,
                tabPageFounders, tabPageSigners, tabPageBoss,
                tabPageContactInfo, tabPageRegistrationInfo, tabPageStandaloneBranches);

        }

        #region Methods

        public override void ApplyToControls()
        {
            // Base setup runs first so the lock flags below override anything it applies.
            base.ApplyToControls();
            ManageControls();
        }


        /// <summary>
        /// Runs on every ApplyToControls call, after the base, so these settings win over the
        /// designer values. VIEW_ONLY must parse with bool.Parse, for example "true" or "False";
        /// any other text throws. With "true", ownership type and branches become read-only and
        /// frameRegistrationInfo gets readonly set to true.
        /// </summary>
        protected void ManageControls()
        {
            // --- Readonly режим ---
            bool bReadOnly = ParamSet.Exists("VIEW_ONLY") && bool.Parse(ParamSet["VIEW_ONLY"].Value.ToString());

            // Блокуємо редагування завжди
            frameBlankLegalSubjectBase.AllowEditAddress = false;
            frameBlankLegalSubjectBase.AllowEditEDRPOU = false;
            frameBlankLegalSubjectBase.AllowEditFullName = false;
            frameBlankLegalSubjectBase.AllowEditOlf = false;
            frameBlankLegalSubjectBase.AllowEditFullName = false;
            frameBlankLegalSubjectBase.AllowEditName = false;

            // Ownership type and branches are the only fields here that follow VIEW_ONLY; every
            // other core field stays locked in both modes.
            frameBlankLegalSubjectBase.AllowEditOwnType = !bReadOnly;
            frameBlankLegalSubjectBase.AllowEditShortName = false;

            // The short name is shown on this card even though it can never be edited.
            frameBlankLegalSubjectBase.VisibleShortName = true;
            frameBlankStandaloneBranches.AllowEdit = !bReadOnly;

            // op_type is required and must parse as a long; a missing key or non-numeric value
            // throws here, while VIEW_ONLY is optional and defaults to editable.
            frameRegistrationInfo.SetProperties(ParamSet, long.Parse(ParamSet["op_type"].ToString()), bReadOnly, true);
        }

        #endregion

        #region Windows.Forms

        /// <summary>
        /// Releases the designer container first, then lets the base card release its own
        /// resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Creates the eight pages and their frames and adds them to the base tabControl. Layout is
        /// suspended on every page while properties are set, then resumed with ResumeLayout(false),
        /// so no layout pass is forced here.
        /// </summary>
        private void InitializeComponent()
        {
            tabPageActivityKinds = new TabPage();
            frameBlankSubjectActivities = new FrameBlankSubjectActivities();
            tabPageFounders = new TabPage();
            frameBlankFounders = new FrameBlankFounders();
            tabPageSigners = new TabPage();
            frameBlankSigners = new FrameBlankSigners();
            tabPageBoss = new TabPage();
            frameBlankBoss1 = new FrameBlankBoss();
            tabPageInfo = new TabPage();
            frameLegalSubjectInfo1 = new FrameLegalSubjectInfo();
            tabPageContactInfo = new TabPage();
            frameBlankContactInfo = new FrameBlankContactInfo();
            tabPageStandaloneBranches = new TabPage();
            frameBlankStandaloneBranches = new FrameBlankStandaloneBranches();
            tabPageRegistrationInfo = new TabPage();
            frameRegistrationInfo = new FrameRegistrationInfo();

            tabPageLegalSubject.SuspendLayout();
            tabControl.SuspendLayout();
            tabPageActivityKinds.SuspendLayout();
            tabPageFounders.SuspendLayout();
            tabPageSigners.SuspendLayout();
            tabPageBoss.SuspendLayout();
            tabPageInfo.SuspendLayout();
            tabPageContactInfo.SuspendLayout();
            tabPageStandaloneBranches.SuspendLayout();
            tabPageRegistrationInfo.SuspendLayout();
            SuspendLayout();
            // 
            // tabPageLegalSubject
            // 
            tabPageLegalSubject.Location = new Point(4, 40);
            tabPageLegalSubject.Size = new Size(656, 391);
            // 
            // frameBlankLegalSubjectBase
            // 
            frameBlankLegalSubjectBase.AllowEditEDRPOU = false;
            frameBlankLegalSubjectBase.AllowEditFullName = false;
            frameBlankLegalSubjectBase.AllowEditName = false;
            frameBlankLegalSubjectBase.AllowEditOlf = false;
            frameBlankLegalSubjectBase.AllowEditOwnType = false;
            frameBlankLegalSubjectBase.AllowEditShortName = false;
            frameBlankLegalSubjectBase.Size = new Size(650, 385);
            frameBlankLegalSubjectBase.VisibleIncludeOLF = false;
            // 
            // tabControl
            // 
            tabControl.Controls.Add(tabPageActivityKinds);
            tabControl.Controls.Add(tabPageFounders);
            tabControl.Controls.Add(tabPageSigners);
            tabControl.Controls.Add(tabPageBoss);
            tabControl.Controls.Add(tabPageInfo);
            tabControl.Controls.Add(tabPageContactInfo);
            tabControl.Controls.Add(tabPageStandaloneBranches);
            tabControl.Controls.Add(tabPageRegistrationInfo);
            tabControl.Size = new Size(664, 435);
            tabControl.TabIndex = 4;
            tabControl.Controls.SetChildIndex(tabPageRegistrationInfo, 0);
            tabControl.Controls.SetChildIndex(tabPageStandaloneBranches, 0);
            tabControl.Controls.SetChildIndex(tabPageContactInfo, 0);
            tabControl.Controls.SetChildIndex(tabPageInfo, 0);
            tabControl.Controls.SetChildIndex(tabPageBoss, 0);
            tabControl.Controls.SetChildIndex(tabPageSigners, 0);
            tabControl.Controls.SetChildIndex(tabPageFounders, 0);
            tabControl.Controls.SetChildIndex(tabPageActivityKinds, 0);
            tabControl.Controls.SetChildIndex(tabPageLegalSubject, 0);
            // 
            // tabPageActivityKinds
            // 
            tabPageActivityKinds.Controls.Add(frameBlankSubjectActivities);
            tabPageActivityKinds.Location = new Point(4, 40);
            tabPageActivityKinds.Name = "tabPageActivityKinds";
            tabPageActivityKinds.Padding = new Padding(3);
            tabPageActivityKinds.Size = new Size(656, 391);
            tabPageActivityKinds.TabIndex = 1;
            tabPageActivityKinds.Text = "Види діяльності";
            tabPageActivityKinds.UseVisualStyleBackColor = true;
            // 
            // frameBlankSubjectActivities
            // 
            frameBlankSubjectActivities.BackgroundFrame = Color.Honeydew;
            frameBlankSubjectActivities.BorderColorFrame = Color.SeaGreen;
            frameBlankSubjectActivities.CaptionFrame = "Види діяльності";
            frameBlankSubjectActivities.Dock = DockStyle.Fill;
            frameBlankSubjectActivities.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            frameBlankSubjectActivities.Location = new Point(3, 3);
            frameBlankSubjectActivities.Name = "frameBlankSubjectActivities";
            frameBlankSubjectActivities.ShowAll = false;
            frameBlankSubjectActivities.Size = new Size(650, 385);
            frameBlankSubjectActivities.SubjRole = SubjectRole.Spd;
            frameBlankSubjectActivities.TabIndex = 0;
            frameBlankSubjectActivities.Tag = "ACTIVITY_KINDS";
            // 
            // tabPageFounders
            // 
            tabPageFounders.Controls.Add(frameBlankFounders);
            tabPageFounders.Location = new Point(4, 40);
            tabPageFounders.Name = "tabPageFounders";
            tabPageFounders.Padding = new Padding(3);
            tabPageFounders.Size = new Size(481, 296);
            tabPageFounders.TabIndex = 5;
            tabPageFounders.Text = "Засновники";
            tabPageFounders.UseVisualStyleBackColor = true;
            // 
            // frameBlankFounders
            // 
            frameBlankFounders.BackColor = Color.Ivory;
            frameBlankFounders.BackgroundFrame = Color.Azure;
            frameBlankFounders.BorderColorFrame = Color.CadetBlue;
            frameBlankFounders.CaptionFrame = "Засновники";
            frameBlankFounders.Dock = DockStyle.Fill;
            frameBlankFounders.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            frameBlankFounders.ListTag = "MEMBERS";
            frameBlankFounders.Location = new Point(3, 3);
            frameBlankFounders.Name = "frameBlankFounders";
            frameBlankFounders.Size = new Size(475, 290);
            frameBlankFounders.SubjRole = SubjectRole.FOUNDER;
            frameBlankFounders.TabIndex = 0;
            frameBlankFounders.Tag = "MEMBERS";
            // 
            // tabPageSigners
            // 
            tabPageSigners.Controls.Add(frameBlankSigners);
            tabPageSigners.Location = new Point(4, 40);
            tabPageSigners.Name = "tabPageSigners";
            tabPageSigners.Padding = new Padding(3);
            tabPageSigners.Size = new Size(481, 296);
            tabPageSigners.TabIndex = 2;
            tabPageSigners.Text = "Підписанти";
            tabPageSigners.UseVisualStyleBackColor = true;
            // 
            // frameBlankSigners
            // 
            frameBlankSigners.AllowedActions = AllowedActions.Add | AllowedActions.Remove | AllowedActions.Edit;
            frameBlankSigners.BackColor = Color.Azure;
            frameBlankSigners.BackgroundFrame = Color.LavenderBlush;
            frameBlankSigners.BorderColorFrame = SystemColors.ControlText;
            frameBlankSigners.CaptionFrame = "Особи, які мають право вчиняти юридичні дії";
            frameBlankSigners.ChangeFilter = ChangeTypes.Delete | ChangeTypes.Insert | ChangeTypes.Change;
            frameBlankSigners.Dock = DockStyle.Fill;
            frameBlankSigners.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            frameBlankSigners.ListTag = "MEMBERS";
            frameBlankSigners.Location = new Point(3, 3);
            frameBlankSigners.Name = "frameBlankSigners";
            frameBlankSigners.Size = new Size(475, 290);
            frameBlankSigners.SubjRole = SubjectRole.SIGNER;
            frameBlankSigners.TabIndex = 0;
            frameBlankSigners.Tag = "MEMBERS";
            // 
            // tabPageBoss
            // 
            tabPageBoss.Controls.Add(frameBlankBoss1);
            tabPageBoss.Location = new Point(4, 40);
            tabPageBoss.Name = "tabPageBoss";
            tabPageBoss.Padding = new Padding(3);
            tabPageBoss.Size = new Size(656, 391);
            tabPageBoss.TabIndex = 6;
            tabPageBoss.Text = "Керівник";
            tabPageBoss.UseVisualStyleBackColor = true;
            // 
            // frameBlankBoss1
            // 
            frameBlankBoss1.AllowEditAddress = true;
            frameBlankBoss1.AllowEditCitizenship = true;
            frameBlankBoss1.AllowEditPassport = true;
            frameBlankBoss1.AllowEditPIB = true;
            frameBlankBoss1.AllowForeignAddress = true;
            frameBlankBoss1.BackColor = Color.WhiteSmoke;
            frameBlankBoss1.BackgroundFrame = Color.WhiteSmoke;
            frameBlankBoss1.BorderColorFrame = Color.DimGray;
            frameBlankBoss1.CaptionATU = "Місцезнаходження";
            frameBlankBoss1.CaptionFrame = "Керівник";
            frameBlankBoss1.Dock = DockStyle.Fill;
            frameBlankBoss1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            frameBlankBoss1.IsAvailable = true;
            frameBlankBoss1.IsReligion = false;
            frameBlankBoss1.Location = new Point(3, 3);
            frameBlankBoss1.Name = "frameBlankBoss1";
            frameBlankBoss1.ShowAddress = false;
            frameBlankBoss1.ShowCitizenship = false;
            frameBlankBoss1.Size = new Size(650, 385);
            frameBlankBoss1.SubjRole = SubjectRole.Boss;
            frameBlankBoss1.TabIndex = 0;
            frameBlankBoss1.Tag = "SUBJECT3";
            // 
            // tabPageInfo
            // 
            tabPageInfo.Controls.Add(frameLegalSubjectInfo1);
            tabPageInfo.Location = new Point(4, 40);
            tabPageInfo.Name = "tabPageInfo";
            tabPageInfo.Padding = new Padding(3);
            tabPageInfo.Size = new Size(656, 391);
            tabPageInfo.TabIndex = 7;
            tabPageInfo.Text = "Інформація";
            tabPageInfo.UseVisualStyleBackColor = true;
            // 
            // frameLegalSubjectInfo1
            // 
            frameLegalSubjectInfo1.AllowChangeOther = true;
            frameLegalSubjectInfo1.AllowEditAdditional = true;
            frameLegalSubjectInfo1.AllowEditBroughtCapital = true;
            frameLegalSubjectInfo1.AllowEditCapital = true;
            frameLegalSubjectInfo1.AllowEditGovUnit = true;
            frameLegalSubjectInfo1.AllowEditManagingPapers = true;
            frameLegalSubjectInfo1.BackgroundFrame = SystemColors.ButtonFace;
            frameLegalSubjectInfo1.BorderColorFrame = SystemColors.ControlText;
            frameLegalSubjectInfo1.CaptionFrame = null;
            frameLegalSubjectInfo1.Dock = DockStyle.Fill;
            frameLegalSubjectInfo1.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            frameLegalSubjectInfo1.Location = new Point(3, 3);
            frameLegalSubjectInfo1.Name = "frameLegalSubjectInfo1";
            frameLegalSubjectInfo1.ShowManagingPapers = true;
            frameLegalSubjectInfo1.Size = new Size(650, 385);
            frameLegalSubjectInfo1.SubjRole = SubjectRole.Spd;
            frameLegalSubjectInfo1.TabIndex = 0;
            frameLegalSubjectInfo1.Tag = "SUBJECT";
            // 
            // tabPageContactInfo
            // 
            tabPageContactInfo.Controls.Add(frameBlankContactInfo);
            tabPageContactInfo.Location = new Point(4, 40);
            tabPageContactInfo.Name = "tabPageContactInfo";
            tabPageContactInfo.Padding = new Padding(3);
            tabPageContactInfo.Size = new Size(656, 391);
            tabPageContactInfo.TabIndex = 8;
            tabPageContactInfo.Text = "Інформація про зв'язок";
            tabPageContactInfo.UseVisualStyleBackColor = true;
            // 
            // frameBlankContactInfo
            // 
            frameBlankContactInfo.BackColor = Color.LightYellow;
            frameBlankContactInfo.BackgroundFrame = Color.LightYellow;
            frameBlankContactInfo.BorderColorFrame = Color.DarkGoldenrod;
            frameBlankContactInfo.CaptionFrame = "Інформація про зв'язок";
            frameBlankContactInfo.Dock = DockStyle.Fill;
            frameBlankContactInfo.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            frameBlankContactInfo.Location = new Point(3, 3);
            frameBlankContactInfo.Name = "frameBlankContactInfo";
            frameBlankContactInfo.Size = new Size(650, 385);
            frameBlankContactInfo.SubjRole = SubjectRole.Spd;
            frameBlankContactInfo.TabIndex = 0;
            frameBlankContactInfo.Tag = "SUBJECT";
            // 
            // tabPageStandaloneBranches
            // 
            tabPageStandaloneBranches.Controls.Add(frameBlankStandaloneBranches);
            tabPageStandaloneBranches.Location = new Point(4, 40);
            tabPageStandaloneBranches.Name = "tabPageStandaloneBranches";
            tabPageStandaloneBranches.Padding = new Padding(3);
            tabPageStandaloneBranches.Size = new Size(656, 391);
            tabPageStandaloneBranches.TabIndex = 9;
            tabPageStandaloneBranches.Text = "Відокремлені підрозділи";
            tabPageStandaloneBranches.UseVisualStyleBackColor = true;
            // 
            // frameBlankStandaloneBranches
            // 
            frameBlankStandaloneBranches.BackgroundFrame = Color.MintCream;
            frameBlankStandaloneBranches.BorderColorFrame = Color.DarkGreen;
            frameBlankStandaloneBranches.CaptionFrame = "Відокремлені підрозділи";
            frameBlankStandaloneBranches.Dock = DockStyle.Fill;
            frameBlankStandaloneBranches.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            frameBlankStandaloneBranches.ListTag = "BRANCHES";
            frameBlankStandaloneBranches.Location = new Point(3, 3);
            frameBlankStandaloneBranches.Name = "frameBlankStandaloneBranches";
            frameBlankStandaloneBranches.Size = new Size(650, 385);
            frameBlankStandaloneBranches.SubjRole = SubjectRole.StandaloneBranch;
            frameBlankStandaloneBranches.TabIndex = 1;
            frameBlankStandaloneBranches.Tag = "BRANCHES";
            // 
            // tabPageRegistrationInfo
            // 
            tabPageRegistrationInfo.Controls.Add(frameRegistrationInfo);
            tabPageRegistrationInfo.Location = new Point(4, 40);
            tabPageRegistrationInfo.Name = "tabPageRegistrationInfo";
            tabPageRegistrationInfo.Padding = new Padding(3);
            tabPageRegistrationInfo.Size = new Size(481, 296);
            tabPageRegistrationInfo.TabIndex = 10;
            tabPageRegistrationInfo.Text = "Дані державної реєстрації";
            tabPageRegistrationInfo.UseVisualStyleBackColor = true;
            // 
            // frameRegistrationInfo
            // 
            frameRegistrationInfo.BackgroundFrame = Color.Beige;
            frameRegistrationInfo.BorderColorFrame = Color.Olive;
            frameRegistrationInfo.CaptionFrame = "Дані державної реєстрації";
            frameRegistrationInfo.Dock = DockStyle.Fill;
            frameRegistrationInfo.Font = new Font("Tahoma", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            frameRegistrationInfo.Location = new Point(3, 3);
            frameRegistrationInfo.Name = "frameRegistrationInfo";
            frameRegistrationInfo.Size = new Size(475, 290);
            frameRegistrationInfo.SubjRole = SubjectRole.Spd;
            frameRegistrationInfo.TabIndex = 0;
            frameRegistrationInfo.Tag = "OPERATION";
            // 
            // FrameCardLegalSubjectInclude
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            Name = "FrameCardLegalSubjectInclude";
            Size = new Size(664, 435);
            tabPageLegalSubject.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            tabPageActivityKinds.ResumeLayout(false);
            tabPageFounders.ResumeLayout(false);
            tabPageSigners.ResumeLayout(false);
            tabPageBoss.ResumeLayout(false);
            tabPageInfo.ResumeLayout(false);
            tabPageContactInfo.ResumeLayout(false);
            tabPageStandaloneBranches.ResumeLayout(false);
            tabPageRegistrationInfo.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
        #endregion
    }
}
