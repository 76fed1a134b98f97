namespace Mileren.Edr.Client.Frames
{
    partial class FrameCardStandaloneBranchEdit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageSpd = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.frameBlankLegalSubject = new FrameBlankLegalSubject();
            this.frameBlankChanges = new FrameBlankStandaloneBranchChanges();
            this.tabPageStandaloneBranch = new System.Windows.Forms.TabPage();
            this.frameBlankStandaloneBranch = new FrameBlankStandaloneBranch();
            this.tabPageActivityKinds = new System.Windows.Forms.TabPage();
            this.frameBlankSubjectActivities = new FrameBlankSubjectActivities();
            this.tabPageBoss = new System.Windows.Forms.TabPage();
            this.frameBlankBoss = new FrameBlankBoss();
            this.tabPageSigners = new System.Windows.Forms.TabPage();
            this.frameBlankSigners = new FrameBlankSigners();
            this.tabPageInfo = new System.Windows.Forms.TabPage();
            this.frameBlankContactInfo = new FrameBlankContactInfo();
            this.tabControl.SuspendLayout();
            this.tabPageSpd.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.tabPageStandaloneBranch.SuspendLayout();
            this.tabPageActivityKinds.SuspendLayout();
            this.tabPageBoss.SuspendLayout();
            this.tabPageSigners.SuspendLayout();
            this.tabPageInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageSpd);
            this.tabControl.Controls.Add(this.tabPageStandaloneBranch);
            this.tabControl.Controls.Add(this.tabPageActivityKinds);
            this.tabControl.Controls.Add(this.tabPageBoss);
            this.tabControl.Controls.Add(this.tabPageSigners);
            this.tabControl.Controls.Add(this.tabPageInfo);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Multiline = true;
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(611, 529);
            this.tabControl.TabIndex = 0;
            // 
            // tabPageSpd
            // 
            this.tabPageSpd.Controls.Add(this.tableLayoutPanel1);
            this.tabPageSpd.Location = new System.Drawing.Point(4, 22);
            this.tabPageSpd.Name = "tabPageSpd";
            this.tabPageSpd.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSpd.Size = new System.Drawing.Size(603, 503);
            this.tabPageSpd.TabIndex = 0;
            this.tabPageSpd.Text = "Юридична особа";
            this.tabPageSpd.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.frameBlankLegalSubject, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.frameBlankChanges, 0, 1);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.Size = new System.Drawing.Size(597, 497);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // frameBlankLegalSubject
            // 
            this.frameBlankLegalSubject.AllowEditAddress = true;
            this.frameBlankLegalSubject.AllowEditEDRPOU = true;
            this.frameBlankLegalSubject.AllowEditFullName = true;
            this.frameBlankLegalSubject.AllowEditName = true;
            this.frameBlankLegalSubject.AllowEditOlf = true;
            this.frameBlankLegalSubject.AllowEditOwnType = true;
            this.frameBlankLegalSubject.AllowForeignAddress = true;
            this.frameBlankLegalSubject.AutoScroll = true;
            this.frameBlankLegalSubject.BackColor = System.Drawing.Color.AliceBlue;
            this.frameBlankLegalSubject.BackgroundFrame = System.Drawing.Color.AliceBlue;
            this.frameBlankLegalSubject.BorderColorFrame = System.Drawing.Color.SteelBlue;
            this.frameBlankLegalSubject.CaptionFrame = "Юридична особа";
            this.frameBlankLegalSubject.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankLegalSubject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankLegalSubject.Location = new System.Drawing.Point(3, 3);
            this.frameBlankLegalSubject.Name = "frameBlankLegalSubject";
            this.frameBlankLegalSubject.Size = new System.Drawing.Size(591, 261);
            this.frameBlankLegalSubject.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameBlankLegalSubject.TabIndex = 0;
            this.frameBlankLegalSubject.Tag = "SUBJECT";
            this.frameBlankLegalSubject.VisibleIncludeOLF = false;
            // 
            // frameBlankChanges
            // 
            this.frameBlankChanges.BackgroundFrame = System.Drawing.SystemColors.ButtonFace;
            this.frameBlankChanges.BorderColorFrame = System.Drawing.SystemColors.ControlText;
            this.frameBlankChanges.CaptionFrame = null;
            this.frameBlankChanges.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankChanges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankChanges.Location = new System.Drawing.Point(3, 270);
            this.frameBlankChanges.Name = "frameBlankChanges";
            this.frameBlankChanges.Size = new System.Drawing.Size(591, 224);
            this.frameBlankChanges.TabIndex = 1;
            this.frameBlankChanges.Tag = "PARAMSET";
            // 
            // tabPageStandaloneBranch
            // 
            this.tabPageStandaloneBranch.Controls.Add(this.frameBlankStandaloneBranch);
            this.tabPageStandaloneBranch.Location = new System.Drawing.Point(4, 22);
            this.tabPageStandaloneBranch.Name = "tabPageStandaloneBranch";
            this.tabPageStandaloneBranch.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageStandaloneBranch.Size = new System.Drawing.Size(603, 503);
            this.tabPageStandaloneBranch.TabIndex = 1;
            this.tabPageStandaloneBranch.Text = "Відокремлений підрозділ";
            this.tabPageStandaloneBranch.UseVisualStyleBackColor = true;
            // 
            // frameBlankStandaloneBranch
            // 
            this.frameBlankStandaloneBranch.AllowEditAddress = true;
            this.frameBlankStandaloneBranch.AllowEditEDRPOU = true;
            this.frameBlankStandaloneBranch.AllowEditFullName = false;
            this.frameBlankStandaloneBranch.AllowEditName = true;
            this.frameBlankStandaloneBranch.AllowEditOlf = false;
            this.frameBlankStandaloneBranch.AllowEditOwnType = false;
            this.frameBlankStandaloneBranch.AllowEditShortName = true;
            this.frameBlankStandaloneBranch.AutoScroll = true;
            this.frameBlankStandaloneBranch.BackColor = System.Drawing.Color.MintCream;
            this.frameBlankStandaloneBranch.BackgroundFrame = System.Drawing.Color.MintCream;
            this.frameBlankStandaloneBranch.BorderColorFrame = System.Drawing.Color.SteelBlue;
            this.frameBlankStandaloneBranch.CaptionFrame = "Відокремлений підрозділ";
            this.frameBlankStandaloneBranch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankStandaloneBranch.EnableDenormalizedAddres = true;
            this.frameBlankStandaloneBranch.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankStandaloneBranch.Location = new System.Drawing.Point(3, 3);
            this.frameBlankStandaloneBranch.Name = "frameBlankStandaloneBranch";
            this.frameBlankStandaloneBranch.Size = new System.Drawing.Size(597, 497);
            this.frameBlankStandaloneBranch.SubjRole = Mileren.Edr.Client.SubjectRole.StandaloneBranch;
            this.frameBlankStandaloneBranch.TabIndex = 1;
            this.frameBlankStandaloneBranch.Tag = "STANDALONE_BRANCH";
            this.frameBlankStandaloneBranch.VisibleFullName = false;
            this.frameBlankStandaloneBranch.VisibleIncludeOLF = false;
            this.frameBlankStandaloneBranch.VisibleOLF = false;
            this.frameBlankStandaloneBranch.VisibleShortName = false;
            // 
            // tabPageActivityKinds
            // 
            this.tabPageActivityKinds.Controls.Add(this.frameBlankSubjectActivities);
            this.tabPageActivityKinds.Location = new System.Drawing.Point(4, 22);
            this.tabPageActivityKinds.Name = "tabPageActivityKinds";
            this.tabPageActivityKinds.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageActivityKinds.Size = new System.Drawing.Size(603, 503);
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
            this.frameBlankSubjectActivities.Size = new System.Drawing.Size(597, 497);
            this.frameBlankSubjectActivities.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameBlankSubjectActivities.TabIndex = 0;
            this.frameBlankSubjectActivities.Tag = "ACTIVITY_KINDS";
            // 
            // tabPageBoss
            // 
            this.tabPageBoss.Controls.Add(this.frameBlankBoss);
            this.tabPageBoss.Location = new System.Drawing.Point(4, 22);
            this.tabPageBoss.Name = "tabPageBoss";
            this.tabPageBoss.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageBoss.Size = new System.Drawing.Size(603, 503);
            this.tabPageBoss.TabIndex = 5;
            this.tabPageBoss.Text = "Керівник";
            this.tabPageBoss.UseVisualStyleBackColor = true;
            // 
            // frameBlankBoss
            // 
            this.frameBlankBoss.AllowEditAddress = true;
            this.frameBlankBoss.AllowEditCitizenship = true;
            this.frameBlankBoss.AllowEditPassport = true;
            this.frameBlankBoss.AllowEditPIB = true;
            this.frameBlankBoss.AllowForeignAddress = true;
            this.frameBlankBoss.BackColor = System.Drawing.Color.WhiteSmoke;
            this.frameBlankBoss.BackgroundFrame = System.Drawing.Color.WhiteSmoke;
            this.frameBlankBoss.BorderColorFrame = System.Drawing.Color.DimGray;
            this.frameBlankBoss.CaptionATU = "Місцезнаходження";
            this.frameBlankBoss.CaptionFrame = "Керівник";
            this.frameBlankBoss.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankBoss.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankBoss.IsAvailable = true;
            this.frameBlankBoss.IsReligion = false;
            this.frameBlankBoss.Location = new System.Drawing.Point(3, 3);
            this.frameBlankBoss.Name = "frameBlankBoss";
            this.frameBlankBoss.ShowAddress = false;
            this.frameBlankBoss.ShowCitizenship = false;
            this.frameBlankBoss.Size = new System.Drawing.Size(597, 497);
            this.frameBlankBoss.SubjRole = Mileren.Edr.Client.SubjectRole.Boss;
            this.frameBlankBoss.TabIndex = 1;
            this.frameBlankBoss.Tag = "SUBJECT3";
            // 
            // tabPageSigners
            // 
            this.tabPageSigners.Controls.Add(this.frameBlankSigners);
            this.tabPageSigners.Location = new System.Drawing.Point(4, 22);
            this.tabPageSigners.Name = "tabPageSigners";
            this.tabPageSigners.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSigners.Size = new System.Drawing.Size(603, 503);
            this.tabPageSigners.TabIndex = 3;
            this.tabPageSigners.Text = "Підписанти";
            this.tabPageSigners.UseVisualStyleBackColor = true;
            // 
            // frameBlankSigners
            // 
            this.frameBlankSigners.AllowedActions = ((Mileren.Edr.Client.AllowedActions)((Mileren.Edr.Client.AllowedActions.Add | Mileren.Edr.Client.AllowedActions.Edit) | Mileren.Edr.Client.AllowedActions.Remove));
            this.frameBlankSigners.BackColor = System.Drawing.Color.Azure;
            this.frameBlankSigners.BackgroundFrame = System.Drawing.Color.LavenderBlush;
            this.frameBlankSigners.BorderColorFrame = System.Drawing.SystemColors.ControlText;
            this.frameBlankSigners.CaptionFrame = "Особи, які мають право вчиняти юридичні дії";
            this.frameBlankSigners.ChangeFilter = ((Mileren.Edr.Client.ChangeTypes)((Mileren.Edr.Client.ChangeTypes.Insert | Mileren.Edr.Client.ChangeTypes.Change) | Mileren.Edr.Client.ChangeTypes.Delete));
            this.frameBlankSigners.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankSigners.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankSigners.ListTag = "MEMBERS";
            this.frameBlankSigners.Location = new System.Drawing.Point(3, 3);
            this.frameBlankSigners.Name = "frameBlankSigners";
            this.frameBlankSigners.Size = new System.Drawing.Size(597, 497);
            this.frameBlankSigners.SubjRole = Mileren.Edr.Client.SubjectRole.SIGNER;
            this.frameBlankSigners.TabIndex = 0;
            this.frameBlankSigners.Tag = "MEMBERS";
            // 
            // tabPageInfo
            // 
            this.tabPageInfo.Controls.Add(this.frameBlankContactInfo);
            this.tabPageInfo.Location = new System.Drawing.Point(4, 22);
            this.tabPageInfo.Name = "tabPageInfo";
            this.tabPageInfo.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInfo.Size = new System.Drawing.Size(603, 503);
            this.tabPageInfo.TabIndex = 4;
            this.tabPageInfo.Text = "Інформація";
            this.tabPageInfo.UseVisualStyleBackColor = true;
            // 
            // frameBlankContactInfo
            // 
            this.frameBlankContactInfo.BackColor = System.Drawing.Color.LightYellow;
            this.frameBlankContactInfo.BackgroundFrame = System.Drawing.Color.LightYellow;
            this.frameBlankContactInfo.BorderColorFrame = System.Drawing.Color.DarkGoldenrod;
            this.frameBlankContactInfo.CaptionFrame = "Інформація про зв'язок";
            this.frameBlankContactInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankContactInfo.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankContactInfo.Location = new System.Drawing.Point(3, 3);
            this.frameBlankContactInfo.Name = "frameBlankContactInfo";
            this.frameBlankContactInfo.Size = new System.Drawing.Size(597, 497);
            this.frameBlankContactInfo.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
            this.frameBlankContactInfo.TabIndex = 0;
            this.frameBlankContactInfo.Tag = "STANDALONE_BRANCH";
            // 
            // FrameCardStandaloneBranchEdit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.tabControl);
            this.Name = "FrameCardStandaloneBranchEdit";
            this.Size = new System.Drawing.Size(611, 529);
            this.tabControl.ResumeLayout(false);
            this.tabPageSpd.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tabPageStandaloneBranch.ResumeLayout(false);
            this.tabPageActivityKinds.ResumeLayout(false);
            this.tabPageBoss.ResumeLayout(false);
            this.tabPageSigners.ResumeLayout(false);
            this.tabPageInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageSpd;
        private System.Windows.Forms.TabPage tabPageStandaloneBranch;
        private System.Windows.Forms.TabPage tabPageActivityKinds;
        private System.Windows.Forms.TabPage tabPageSigners;
        private System.Windows.Forms.TabPage tabPageInfo;
        private FrameBlankLegalSubject frameBlankLegalSubject;
        private FrameBlankContactInfo frameBlankContactInfo;
        private FrameBlankSigners frameBlankSigners;
        private System.Windows.Forms.TabPage tabPageBoss;
        private FrameBlankStandaloneBranch frameBlankStandaloneBranch;
        private FrameBlankBoss frameBlankBoss;
        private FrameBlankStandaloneBranchChanges frameBlankChanges;
        private FrameBlankSubjectActivities frameBlankSubjectActivities;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    }
}
