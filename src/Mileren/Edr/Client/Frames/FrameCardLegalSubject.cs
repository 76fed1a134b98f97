/*
 * Builds a tabbed card for a legal entity. InitializeComponent creates seven extra tab pages, each
 * holding one docked frame. The constructor then registers those frames with the base card and
 * fixes the tab order. Each ApplyToControls call runs the base step and then ManageControls.
 * ManageControls sets edit and visibility flags on the main frame and removes tabs based on
 * OperationType and the VIEW_ONLY and ARCHIVE_OPERATION parameters. When the registration tab is
 * kept, its frame receives the parameter set.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Mileren.Edr.Client;
using Mileren.MELREZA.Common;


namespace Mileren.Edr.Client.Frames
{
	/// <summary>
	/// Card for a legal entity: the main tab plus the details, head, founders, activity-kind,
	/// signatory, contact and registration tabs.
	/// </summary>
	public class FrameCardLegalSubject : FrameCardBaseLSubject
	{
		private IContainer components;
		protected System.Windows.Forms.TabPage tabPageActivityKinds;
		protected System.Windows.Forms.TabPage tabPageSigners;
		protected FrameBlankSigners frameBlankSigners;
		protected System.Windows.Forms.TabPage tabPageFounders;
		protected FrameBlankFounders frameBlankFounders;
		protected System.Windows.Forms.TabPage tabPageBoss;
		protected FrameBlankBoss frameBlankBoss1;
		protected System.Windows.Forms.TabPage tabPageInfo;
		protected FrameLegalSubjectInfo frameLegalSubjectInfo1;
		protected FrameBlankContactInfo frameBlankContactInfo;
		private FrameBlankSubjectActivities frameBlankSubjectActivities;
		protected System.Windows.Forms.TabPage tabPageContactInfo;
		protected System.Windows.Forms.TabPage tabPageRegistrationInfo;
		protected FrameRegistrationInfo frameRegistrationInfo;

		public FrameCardLegalSubject()
		{
			InitializeComponent();

			// In the designer, stop after InitializeComponent so no frames are registered and the
			// tabs are not reordered.
			if (DesignerDetector.IsComponentInDesignMode(this))
			{
				return;
			}
			// All seven frames declared here are registered. The main tab's frame belongs to the
			// base class and is not part of this list.
			this.AddFrameData(this.frameBlankSubjectActivities);
			this.AddFrameData(this.frameBlankSigners);
			this.AddFrameData(this.frameBlankFounders);
			this.AddFrameData(this.frameBlankBoss1);
			this.AddFrameData(this.frameLegalSubjectInfo1);
			this.AddFrameData(this.frameBlankContactInfo);
			this.AddFrameData(this.frameRegistrationInfo);

			// This array sets the order in which the tabs are shown.
			FormUtils.ReorderTabs(this.tabControl,
				new System.Windows.Forms.TabPage[]{
					this.tabPageLegalSubject, this.tabPageInfo, 
					this.tabPageBoss, this.tabPageFounders,
					this.tabPageActivityKinds, this.tabPageSigners,
					this.tabPageContactInfo, this.tabPageRegistrationInfo});
			// InitializeComponent already assigns this same role, so this line writes it a second
			// time after registration.
			frameBlankBoss1.SubjRole	= SubjectRole.Boss;
		}
		/// <summary>
		/// ManageControls runs after the base step, so its flag values are the last ones this call
		/// writes.
		/// </summary>
		override public void ApplyToControls()
		{
			base.ApplyToControls();
			this.ManageControls();
		}
		/// <summary>
		/// Tabs are only ever removed here and never added back, so a later call cannot bring back
		/// a tab an earlier call removed.
		/// </summary>
		protected void ManageControls()
		{
			// bool.Parse accepts only "True" or "False" in any case; any other text throws.
			bool	viewOnly		= ((ParamSet.Exists("VIEW_ONLY") &&
									   bool.Parse(ParamSet["VIEW_ONLY"].Value.ToString()) == true));
            // These flags are written on every call, whatever the operation type.
            // VisibleIncludeOLF becomes true here, replacing the designer's false.
            frameBlankLegalSubjectBase.AllowEdit         = true;
			this.frameBlankLegalSubjectBase.VisibleShortName	= true;
			this.frameBlankLegalSubjectBase.AllowEditShortName	= true;
			this.frameBlankLegalSubjectBase.AllowEditFullName	= false;
			this.frameBlankLegalSubjectBase.VisibleIncludeOLF	= true;
			this.frameBlankLegalSubjectBase.AllowEditName		= true;
			this.frameLegalSubjectInfo1.ShowGovUnitInfo			= true;

			// This operation type keeps only the main tab; like type 101 of the natural-person card,
			// it unlocks the fields that the other cards take from it.
			if (OperationType == 100d)
			{
				// Nothing in this class sets these four flags back to false. Once type 100 has
				// turned them on, a later call leaves them on.
				this.frameBlankLegalSubjectBase.AllowEditEDRPOU		= true;
				this.frameBlankLegalSubjectBase.AllowEditOlf		= true;
				this.frameBlankLegalSubjectBase.AllowEditOwnType	= true;
				this.frameBlankLegalSubjectBase.AllowEditAddress	= true;
				// Every tab except the main one is removed.
				this.tabControl.TabPages.Remove(tabPageRegistrationInfo);
				tabControl.TabPages.Remove(tabPageInfo);
				tabControl.TabPages.Remove(tabPageBoss);
				tabControl.TabPages.Remove(tabPageFounders);
				tabControl.TabPages.Remove(tabPageActivityKinds);
				tabControl.TabPages.Remove(tabPageSigners);
				tabControl.TabPages.Remove(tabPageContactInfo);
			}
			// The registration tab survives only if ARCHIVE_OPERATION exists or VIEW_ONLY is true.
			// For example, VIEW_ONLY "true" with no ARCHIVE_OPERATION takes the else branch, and
			// SetProperties is called with viewOnly true.
			if (ParamSet.Exists("ARCHIVE_OPERATION") == false && viewOnly == false)
			{
				// Removing a page that is already gone does nothing, so this line is harmless
				// after the block above.
				this.tabControl.TabPages.Remove(this.tabPageRegistrationInfo);
			}
			else
			{
				// long.Parse throws if OperationType has a fractional part, since "100.5" is not
				// an integer string.
				frameRegistrationInfo.SetProperties(ParamSet, long.Parse(this.OperationType.ToString()), viewOnly);
			}
		}
		/// <summary>
		/// The component container is disposed only on an explicit dispose, and only when it is not
		/// null. The base cleanup runs in every case.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}
		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.tabPageActivityKinds = new System.Windows.Forms.TabPage();
			this.frameBlankSubjectActivities = new Mileren.Edr.Client.Frames.FrameBlankSubjectActivities();
			this.tabPageFounders = new System.Windows.Forms.TabPage();
			this.frameBlankFounders = new Mileren.Edr.Client.Frames.FrameBlankFounders();
			this.tabPageSigners = new System.Windows.Forms.TabPage();
			this.frameBlankSigners = new Mileren.Edr.Client.Frames.FrameBlankSigners();
			this.tabPageBoss = new System.Windows.Forms.TabPage();
			this.frameBlankBoss1 = new Mileren.Edr.Client.Frames.FrameBlankBoss();
			this.tabPageInfo = new System.Windows.Forms.TabPage();
			this.frameLegalSubjectInfo1 = new Mileren.Edr.Client.Frames.FrameLegalSubjectInfo();
			this.tabPageContactInfo = new System.Windows.Forms.TabPage();
			this.frameBlankContactInfo = new Mileren.Edr.Client.Frames.FrameBlankContactInfo();
			this.tabPageRegistrationInfo = new System.Windows.Forms.TabPage();
			this.frameRegistrationInfo = new Mileren.Edr.Client.Frames.FrameRegistrationInfo();
			this.tabPageLegalSubject.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageActivityKinds.SuspendLayout();
			this.tabPageFounders.SuspendLayout();
			this.tabPageSigners.SuspendLayout();
			this.tabPageBoss.SuspendLayout();
			this.tabPageInfo.SuspendLayout();
			this.tabPageContactInfo.SuspendLayout();
			this.tabPageRegistrationInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPageLegalSubject
			// 
			this.tabPageLegalSubject.Size = new System.Drawing.Size(902, 404);
			// 
			// frameBlankLegalSubjectBase
			// 
			this.frameBlankLegalSubjectBase.AllowEditFullName = false;
			this.frameBlankLegalSubjectBase.Size = new System.Drawing.Size(896, 398);
			this.frameBlankLegalSubjectBase.VisibleIncludeOLF = false;
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageFounders);
			this.tabControl.Controls.Add(this.tabPageActivityKinds);
			this.tabControl.Controls.Add(this.tabPageSigners);
			this.tabControl.Controls.Add(this.tabPageBoss);
			this.tabControl.Controls.Add(this.tabPageInfo);
			this.tabControl.Controls.Add(this.tabPageContactInfo);
			this.tabControl.Controls.Add(this.tabPageRegistrationInfo);
			this.tabControl.Size = new System.Drawing.Size(910, 430);
			this.tabControl.TabIndex = 3;
			this.tabControl.Tag = "SUBJECT";
			this.tabControl.Controls.SetChildIndex(this.tabPageRegistrationInfo, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageContactInfo, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageInfo, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageBoss, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageSigners, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageActivityKinds, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageFounders, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageLegalSubject, 0);
			// 
			// tabPageActivityKinds
			// 
			this.tabPageActivityKinds.Controls.Add(this.frameBlankSubjectActivities);
			this.tabPageActivityKinds.Location = new System.Drawing.Point(4, 40);
			this.tabPageActivityKinds.Name = "tabPageActivityKinds";
			this.tabPageActivityKinds.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageActivityKinds.Size = new System.Drawing.Size(481, 296);
			this.tabPageActivityKinds.TabIndex = 1;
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
			this.frameBlankSubjectActivities.Size = new System.Drawing.Size(475, 290);
			this.frameBlankSubjectActivities.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
			this.frameBlankSubjectActivities.TabIndex = 0;
			this.frameBlankSubjectActivities.Tag = "ACTIVITY_KINDS";
			// 
			// tabPageFounders
			// 
			this.tabPageFounders.Controls.Add(this.frameBlankFounders);
			this.tabPageFounders.Location = new System.Drawing.Point(4, 40);
			this.tabPageFounders.Name = "tabPageFounders";
			this.tabPageFounders.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageFounders.Size = new System.Drawing.Size(481, 296);
			this.tabPageFounders.TabIndex = 5;
			this.tabPageFounders.Text = "Засновники";
			this.tabPageFounders.UseVisualStyleBackColor = true;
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
			this.frameBlankFounders.Size = new System.Drawing.Size(475, 290);
			this.frameBlankFounders.SubjRole = Mileren.Edr.Client.SubjectRole.FOUNDER;
			this.frameBlankFounders.TabIndex = 0;
			this.frameBlankFounders.Tag = "MEMBERS";
			// 
			// tabPageSigners
			// 
			this.tabPageSigners.Controls.Add(this.frameBlankSigners);
			this.tabPageSigners.Location = new System.Drawing.Point(4, 40);
			this.tabPageSigners.Name = "tabPageSigners";
			this.tabPageSigners.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSigners.Size = new System.Drawing.Size(481, 296);
			this.tabPageSigners.TabIndex = 2;
			this.tabPageSigners.Text = "Підписанти";
			this.tabPageSigners.UseVisualStyleBackColor = true;
			// 
			// frameBlankSigners
			// 
			this.frameBlankSigners.AllowedActions = ((Mileren.Edr.Client.AllowedActions)((Mileren.Edr.Client.AllowedActions.Add | (Mileren.Edr.Client.AllowedActions.Remove | Mileren.Edr.Client.AllowedActions.Edit))));
			this.frameBlankSigners.BackColor = System.Drawing.Color.Azure;
			this.frameBlankSigners.BackgroundFrame = System.Drawing.Color.LavenderBlush;
			this.frameBlankSigners.BorderColorFrame = System.Drawing.SystemColors.ControlText;
			this.frameBlankSigners.CaptionFrame = "Особи, які мають право вчиняти юридичні дії";
			this.frameBlankSigners.ChangeFilter = Mileren.Edr.Client.ChangeTypes.All;
			this.frameBlankSigners.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameBlankSigners.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.frameBlankSigners.ListTag = "MEMBERS";
			this.frameBlankSigners.Location = new System.Drawing.Point(3, 3);
			this.frameBlankSigners.Name = "frameBlankSigners";
			this.frameBlankSigners.Size = new System.Drawing.Size(475, 290);
			this.frameBlankSigners.SubjRole = Mileren.Edr.Client.SubjectRole.SIGNER;
			this.frameBlankSigners.TabIndex = 0;
			this.frameBlankSigners.Tag = "MEMBERS";
			// 
			// tabPageBoss
			// 
			this.tabPageBoss.Controls.Add(this.frameBlankBoss1);
			this.tabPageBoss.Location = new System.Drawing.Point(4, 40);
			this.tabPageBoss.Name = "tabPageBoss";
			this.tabPageBoss.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageBoss.Size = new System.Drawing.Size(481, 296);
			this.tabPageBoss.TabIndex = 6;
			this.tabPageBoss.Text = "Керівник";
			this.tabPageBoss.UseVisualStyleBackColor = true;
			// 
			// frameBlankBoss1
			// 
			this.frameBlankBoss1.AllowEditAddress = false;
			this.frameBlankBoss1.AllowEditCitizenship = false;
			this.frameBlankBoss1.AllowEditPassport = true;
			this.frameBlankBoss1.AllowEditPIB = true;
			this.frameBlankBoss1.BackColor = System.Drawing.Color.WhiteSmoke;
			this.frameBlankBoss1.BackgroundFrame = System.Drawing.Color.WhiteSmoke;
			this.frameBlankBoss1.BorderColorFrame = System.Drawing.Color.DimGray;
			this.frameBlankBoss1.CaptionATU = "Місцезнаходження";
			this.frameBlankBoss1.CaptionFrame = "Керівник";
			this.frameBlankBoss1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameBlankBoss1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.frameBlankBoss1.IsAvailable = true;
			this.frameBlankBoss1.IsReligion = false;
			this.frameBlankBoss1.Location = new System.Drawing.Point(3, 3);
			this.frameBlankBoss1.Name = "frameBlankBoss1";
			this.frameBlankBoss1.ShowAddress = false;
			this.frameBlankBoss1.ShowCitizenship = false;
			this.frameBlankBoss1.Size = new System.Drawing.Size(475, 290);
			this.frameBlankBoss1.SubjRole = Mileren.Edr.Client.SubjectRole.Boss;
			this.frameBlankBoss1.TabIndex = 0;
			this.frameBlankBoss1.Tag = "SUBJECT3";
			// 
			// tabPageInfo
			// 
			this.tabPageInfo.Controls.Add(this.frameLegalSubjectInfo1);
			this.tabPageInfo.Location = new System.Drawing.Point(4, 22);
			this.tabPageInfo.Name = "tabPageInfo";
			this.tabPageInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageInfo.Size = new System.Drawing.Size(902, 404);
			this.tabPageInfo.TabIndex = 7;
			this.tabPageInfo.Text = "Інформація";
			this.tabPageInfo.UseVisualStyleBackColor = true;
			// 
			// frameLegalSubjectInfo1
			// 
			this.frameLegalSubjectInfo1.AllowChangeOther = true;
			this.frameLegalSubjectInfo1.AllowEditAdditional = true;
			this.frameLegalSubjectInfo1.AllowEditBroughtCapital = true;
			this.frameLegalSubjectInfo1.AllowEditCapital = true;
			this.frameLegalSubjectInfo1.AllowEditGovUnit = true;
			this.frameLegalSubjectInfo1.AllowEditManagingPapers = true;
			this.frameLegalSubjectInfo1.BackgroundFrame = System.Drawing.SystemColors.ButtonFace;
			this.frameLegalSubjectInfo1.BorderColorFrame = System.Drawing.SystemColors.ControlText;
			this.frameLegalSubjectInfo1.CaptionFrame = null;
			this.frameLegalSubjectInfo1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameLegalSubjectInfo1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.frameLegalSubjectInfo1.Location = new System.Drawing.Point(3, 3);
			this.frameLegalSubjectInfo1.Name = "frameLegalSubjectInfo1";
			this.frameLegalSubjectInfo1.ShowManagingPapers = true;
			this.frameLegalSubjectInfo1.Size = new System.Drawing.Size(896, 398);
			this.frameLegalSubjectInfo1.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
			this.frameLegalSubjectInfo1.TabIndex = 0;
			this.frameLegalSubjectInfo1.Tag = "SUBJECT";
			// 
			// tabPageContactInfo
			// 
			this.tabPageContactInfo.Controls.Add(this.frameBlankContactInfo);
			this.tabPageContactInfo.Location = new System.Drawing.Point(4, 40);
			this.tabPageContactInfo.Name = "tabPageContactInfo";
			this.tabPageContactInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageContactInfo.Size = new System.Drawing.Size(481, 296);
			this.tabPageContactInfo.TabIndex = 8;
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
			this.frameBlankContactInfo.Size = new System.Drawing.Size(475, 290);
			this.frameBlankContactInfo.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
			this.frameBlankContactInfo.TabIndex = 0;
			this.frameBlankContactInfo.Tag = "SUBJECT";
			// 
			// tabPageRegistrationInfo
			// 
			this.tabPageRegistrationInfo.Controls.Add(this.frameRegistrationInfo);
			this.tabPageRegistrationInfo.Location = new System.Drawing.Point(4, 40);
			this.tabPageRegistrationInfo.Name = "tabPageRegistrationInfo";
			this.tabPageRegistrationInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageRegistrationInfo.Size = new System.Drawing.Size(481, 296);
			this.tabPageRegistrationInfo.TabIndex = 10;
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
			this.frameRegistrationInfo.Location = new System.Drawing.Point(3, 3);
			this.frameRegistrationInfo.Name = "frameRegistrationInfo";
			this.frameRegistrationInfo.Size = new System.Drawing.Size(475, 290);
			this.frameRegistrationInfo.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
			this.frameRegistrationInfo.TabIndex = 0;
			this.frameRegistrationInfo.Tag = "OPERATION";
			// 
			// FrameCardLegalSubject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "FrameCardLegalSubject";
			this.Size = new System.Drawing.Size(910, 430);
			this.tabPageLegalSubject.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPageActivityKinds.ResumeLayout(false);
			this.tabPageFounders.ResumeLayout(false);
			this.tabPageSigners.ResumeLayout(false);
			this.tabPageBoss.ResumeLayout(false);
			this.tabPageInfo.ResumeLayout(false);
			this.tabPageContactInfo.ResumeLayout(false);
			this.tabPageRegistrationInfo.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion 
	}
}
