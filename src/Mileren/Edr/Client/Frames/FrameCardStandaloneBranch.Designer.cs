namespace Mileren.Edr.Client.Frames
{
    partial class FrameCardStandaloneBranch
    {
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabPageStandAloneBranches = new System.Windows.Forms.TabPage();
            this.frameBlankStandaloneBranches = new Mileren.Edr.Client.Frames.FrameBlankStandaloneBranches();
            this.tabPageLegalSubject.SuspendLayout();
            this.tabControl.SuspendLayout();
            this.tabPageStandAloneBranches.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPageLegalSubject
            // 
            this.hlpProvFrames.SetHelpKeyword(this.tabPageLegalSubject, "1081");
            this.hlpProvFrames.SetHelpNavigator(this.tabPageLegalSubject, System.Windows.Forms.HelpNavigator.TopicId);
            this.hlpProvFrames.SetShowHelp(this.tabPageLegalSubject, true);
            this.tabPageLegalSubject.Size = new System.Drawing.Size(498, 410);
            // 
            // frameBlankLegalSubjectBase
            // 
            this.frameBlankLegalSubjectBase.AllowEditFullName = false;
            this.hlpProvFrames.SetHelpKeyword(this.frameBlankLegalSubjectBase, "1081");
            this.hlpProvFrames.SetHelpNavigator(this.frameBlankLegalSubjectBase, System.Windows.Forms.HelpNavigator.TopicId);
            this.hlpProvFrames.SetShowHelp(this.frameBlankLegalSubjectBase, true);
            this.frameBlankLegalSubjectBase.Size = new System.Drawing.Size(492, 404);
            this.frameBlankLegalSubjectBase.VisibleIncludeOLF = false;
            // 
            // tabControl
            // 
            this.tabControl.Controls.Add(this.tabPageStandAloneBranches);
            this.hlpProvFrames.SetShowHelp(this.tabControl, true);
            this.tabControl.Size = new System.Drawing.Size(506, 436);
            this.tabControl.Controls.SetChildIndex(this.tabPageStandAloneBranches, 0);
            this.tabControl.Controls.SetChildIndex(this.tabPageLegalSubject, 0);
            // 
            // tabPageStandAloneBranches
            // 
            this.tabPageStandAloneBranches.Controls.Add(this.frameBlankStandaloneBranches);
            this.hlpProvFrames.SetHelpKeyword(this.tabPageStandAloneBranches, "1081");
            this.hlpProvFrames.SetHelpNavigator(this.tabPageStandAloneBranches, System.Windows.Forms.HelpNavigator.TopicId);
            this.tabPageStandAloneBranches.Location = new System.Drawing.Point(4, 22);
            this.tabPageStandAloneBranches.Name = "tabPageStandAloneBranches";
            this.tabPageStandAloneBranches.Padding = new System.Windows.Forms.Padding(3);
            this.hlpProvFrames.SetShowHelp(this.tabPageStandAloneBranches, true);
            this.tabPageStandAloneBranches.Size = new System.Drawing.Size(498, 410);
            this.tabPageStandAloneBranches.TabIndex = 1;
            this.tabPageStandAloneBranches.Text = "Відокремлені підрозділи";
            this.tabPageStandAloneBranches.UseVisualStyleBackColor = true;
            // 
            // frameBlankStandaloneBranches
            // 
            this.frameBlankStandaloneBranches.BackgroundFrame = System.Drawing.Color.MintCream;
            this.frameBlankStandaloneBranches.BorderColorFrame = System.Drawing.Color.DarkGreen;
            this.frameBlankStandaloneBranches.CaptionFrame = "Відокремлені підрозділи";
            this.frameBlankStandaloneBranches.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frameBlankStandaloneBranches.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.frameBlankStandaloneBranches.ListTag = "MEMBERS";
            this.frameBlankStandaloneBranches.Location = new System.Drawing.Point(3, 3);
            this.frameBlankStandaloneBranches.Name = "frameBlankStandaloneBranches";
            this.frameBlankStandaloneBranches.Size = new System.Drawing.Size(492, 404);
            this.frameBlankStandaloneBranches.SubjRole = Mileren.Edr.Client.SubjectRole.StandaloneBranch;
            this.frameBlankStandaloneBranches.TabIndex = 0;
            this.frameBlankStandaloneBranches.Tag = "BRANCHES";
            // 
            // FrameCardStandaloneBranch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameCardStandaloneBranch";
            this.Size = new System.Drawing.Size(506, 436);
            this.tabPageLegalSubject.ResumeLayout(false);
            this.tabControl.ResumeLayout(false);
            this.tabPageStandAloneBranches.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected System.Windows.Forms.TabPage tabPageStandAloneBranches;
        protected FrameBlankStandaloneBranches frameBlankStandaloneBranches;
    }
}
