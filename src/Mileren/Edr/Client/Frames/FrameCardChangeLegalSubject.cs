/*
 * Builds the card for changing a legal subject: a check list on the first tab decides which other
 * tabs may be edited. The constructor passes the sub-frames to AddFrameData, hooks the list's
 * item-check event and orders the tabs. ApplyToControls reads VIEW_ONLY into viewOnly, replays
 * every check state through changed, then calls ManageControls for the locks that depend on the
 * operation type. The Load handler sets the change list's ReadOnly flag from VIEW_ONLY. viewOnly
 * is also read when the base frame raises AllowEditNameOrAddressChanged, to decide whether
 * registration data is editable.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client;

namespace Mileren.Edr.Client.Frames
{
	public class FrameCardChangeLegalSubject : FrameCardBaseLSubject
	{
		/// <summary>
		/// Set only in the constructor and in ApplyToControls; read by the name-or-address handler
		/// to lock registration data.
		/// </summary>
		private bool viewOnly;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		protected System.Windows.Forms.TabPage tabPageChanges;
		protected System.Windows.Forms.TabPage tabPageActivityKinds;
		protected System.Windows.Forms.TabPage tabPageContactInfo;
		protected System.Windows.Forms.TabPage tabPageSigners;
		protected FrameBlankSigners frameBlankSigners;
		protected System.Windows.Forms.TabPage tabPageBoss;
		protected FrameBlankBoss frameBlankBoss;
		protected System.Windows.Forms.TabPage tabPageStandaloneBranches;
		protected FrameBlankStandaloneBranches frameBlankStandaloneBranches;
		protected FrameBlankContactInfo frameBlankContactInfo;
		/// <summary>
		/// Shown beside the change list and never editable, because ManageControls sets its
		/// AllowEdit to false.
		/// </summary>
		protected FrameBlankLegalSubject frameBlankLegalSubjectCopy;
		/// <summary>
		/// Its check list is the source of editability: each item's index selects a branch in
		/// changed.
		/// </summary>
		protected FrameBlankLSubjectChanges frameBlankChanges;
		protected FrameBlankSubjectActivities frameBlankSubjectActivities;
		protected System.Windows.Forms.TabPage tabPageRegistrationInfo;
		private FrameRegistrationInfo frameRegistrationInfo;

		public FrameCardChangeLegalSubject()
		{
			InitializeComponent();

			// The designer has no parameters or data, so the wiring below is skipped there.
			if (DesignerDetector.IsComponentInDesignMode(this))
			{
				return;
			}

			// Each sub-frame goes through AddFrameData here, so adding a new data tab also needs a
			// call in this list.
			AddFrameData(this.frameBlankBoss);
			AddFrameData(this.frameBlankContactInfo);
			AddFrameData(this.frameBlankLegalSubjectCopy);
			AddFrameData(this.frameBlankSigners);
			AddFrameData(this.frameBlankStandaloneBranches);
			AddFrameData(this.frameBlankSubjectActivities);
			AddFrameData(this.frameBlankChanges);
			AddFrameData(this.frameRegistrationInfo);

			// The identification code is locked on this card whatever the later permission steps
			// do.
			frameBlankLegalSubjectBase.AllowEditEDRPOU = false;

			// Every later click on the change list goes through changed, so tab permissions follow
			// the ticks live.
			frameBlankChanges.ListItemCheck += new ListItemCheckDelegate(listLSubjectChanges_ListItemCheck);

			// Sets the display order of the tabs, starting with the change list.
			FormUtils.ReorderTabs(tabControl,
				tabPageChanges,
				tabPageLegalSubject,
				tabPageActivityKinds,
				tabPageContactInfo,
				tabPageBoss,
				tabPageSigners,
				tabPageStandaloneBranches,
				tabPageRegistrationInfo
				);

			// Treated as view-only until ApplyToControls reads the parameters.
			viewOnly = true;
		}

		/// <summary>
		/// viewOnly is set first because the name-or-address handler reads it while the permissions
		/// below are applied.
		/// </summary>
		public override void ApplyToControls()
		{
			base.ApplyToControls ();
			// Parsing the value's text accepts a boxed bool or a string such as "True"; a missing
			// key gives false, meaning editable.
			viewOnly = ParamSet.Exists(ParamConst.VIEW_ONLY) ? 
				bool.Parse(ParamSet[ParamConst.VIEW_ONLY].Value.ToString()) : 
				false;

			// Replays every item's current check state so each tab's editability matches the
			// loaded data before the general rules below apply.
			for (int i = 0; i < frameBlankChanges.listLSubjectChanges.cbChanges.Items.Count; i++)
			{
				changed(i, frameBlankChanges.listLSubjectChanges.GetItemChecked(i));
			}

			ManageControls();
		}

		/// <summary>
		/// Applies the fixed locks after the per-item replay; the final changed(0, false) re-reads
		/// items 0 to 2 so address, activities and contacts match their ticks again.
		/// </summary>
		protected void ManageControls()
		{
			frameBlankLegalSubjectBase.VisibleShortName = true;

			// Despite its name this ends up true when the change list may be edited: it stays true
			// without VIEW_ONLY and is otherwise the negation of VIEW_ONLY.
			bool isReadOnly = true;

			if (ParamSet.Exists(ParamConst.VIEW_ONLY))
			{
				isReadOnly = ! (bool)ParamSet [ParamConst.VIEW_ONLY].Value;
			}

			frameBlankLegalSubjectCopy.AllowEdit = false;
			frameBlankChanges.AllowEdit = isReadOnly;

			frameBlankLegalSubjectBase.AllowEditAddress = false;

			// For these operation types the identifying fields stay locked and the registration
			// tab is removed, but only while the base frame itself is editable.
			if (OperationType == 0 || OperationType == 17)
			{
				if (frameBlankLegalSubjectBase.AllowEdit)
				{
					frameBlankLegalSubjectBase.AllowEditOlf = false;
					frameBlankLegalSubjectBase.AllowEditEDRPOU = false;
					frameBlankLegalSubjectBase.AllowEditAddress = false;
					frameBlankLegalSubjectBase.AllowEditName = false;
					frameBlankLegalSubjectBase.AllowEditShortName = false;
					frameBlankLegalSubjectBase.AllowEditFullName = false;

					tabControl.TabPages.Remove(tabPageRegistrationInfo);
				}
			}

			// Index 0 falls into the default branch, which re-syncs address, activities and
			// contacts from their checkboxes after the locks above.
			changed(0, false);
		}

		/// <summary>
		/// Check-list indices map to tabs: 3 is the head, 4 the signers, 5 the branches, and any
		/// other index re-reads items 0 to 2 (address, activities, contacts) directly, so allowEdit
		/// is ignored there. A true VIEW_ONLY locks every tab.
		/// </summary>
		private void changed(int idx, bool allowEdit)
		{
			// Either VIEW_ONLY is absent or false, and one tab follows the tick, or it is true and
			// the else branch locks every tab regardless of idx.
			if (! ParamSet.Exists(ParamConst.VIEW_ONLY) || ! (bool)ParamSet[ParamConst.VIEW_ONLY].Value)
			{
				switch (idx)
				{
					case 4: //Склад бордової особи
						frameBlankSigners.AllowEdit = allowEdit;
						break;
					case 3: // Колег. в-в
						frameBlankBoss.AllowEditPassport = allowEdit;
						frameBlankBoss.AllowEditPIB = allowEdit;
						frameBlankBoss.AllowEdit = allowEdit;

						// Only when the change list is editable does ticking the head item mark
						// the first member with the Boss role as ChangePIB, and unticking it reset
						// that member to NoChanges. If there is no such member, nothing is
						// written.
						if (! frameBlankChanges.listLSubjectChanges.ReadOnly)
						{
							IDataClass requestData = ParamSet[DataConsts.MEMBERS].Value as IDataClass;
							IDataClassCollection col = requestData[DataConsts.MEMBERS] as IDataClassCollection;
							// Only members whose Sbj_role equals the Boss role are returned; with
							// two such members only the first is updated.
							IDataClassCollection bossList = col.Find("Sbj_role", (int)SubjectRole.Boss);
							if (bossList.Count > 0)
							{
								bossList[0]["Change_type"] = 
									allowEdit ? ChangeTypes.Change : ChangeTypes.NoChange;
							}
						}
						break;
					case 5: //Відоремлені підрозділи
						frameBlankStandaloneBranches.AllowEdit = allowEdit;
						break;
					default: //Змінено адресу
					{
						// Example: ticking item 1 leaves the address following item 0 and contacts
						// following item 2, while activities become editable.
						frameBlankLegalSubjectBase.AllowEditAddress = frameBlankChanges.GetItemChecked (0);
						frameBlankSubjectActivities.AllowEdit = frameBlankChanges.GetItemChecked (1);
						frameBlankContactInfo.AllowEdit = frameBlankChanges.GetItemChecked (2);
					}
						break;
				}				
			}
			else
			{
				frameBlankLegalSubjectBase.AllowEditAddress = false;
				frameBlankSubjectActivities.AllowEdit = false;
				frameBlankContactInfo.AllowEdit = false;
				frameBlankSigners.AllowEdit = false;
				frameBlankBoss.AllowEditPassport = false;
				frameBlankBoss.AllowEditPIB = false;
				frameBlankBoss.AllowEdit = false;
				frameBlankStandaloneBranches.AllowEdit = false;	
			}
		}

		private void listLSubjectChanges_ListItemCheck(object sender, ItemCheckEventArgs e)
		{
			// Passes the state being set for the clicked item; items 0 to 2 reach the default
			// branch, which reads all three ticks from the list itself.
			changed (e.Index, e.NewValue == CheckState.Checked);
		}

		private void FrameCardChangeLegalSubject_Load(object sender, System.EventArgs e)
		{
			if (DesignerDetector.IsComponentInDesignMode(this))
			{
				return;
			}

			// The list is reset to enabled and editable first, so a parameter set without
			// VIEW_ONLY leaves it editable.
			frameBlankChanges.Enabled = true;
			frameBlankChanges.listLSubjectChanges.Enabled = true;
			frameBlankChanges.listLSubjectChanges.ReadOnly = false;

			ParamCollection ps = this.ParamSet;

			if (ps != null)
			{
				if (ps.Exists(ParamConst.VIEW_ONLY))
				{
					// The change list follows the VIEW_ONLY value, while other tabs only check
					// whether the key exists.
					frameBlankChanges.listLSubjectChanges.ReadOnly = (bool) ps [ParamConst.VIEW_ONLY].Value;
				}
			}

			object edrRequest = ParamSet[DataConsts.REQUEST].Value;
		}

		private void frameBlankLegalSubjectBase_AllowEditNameOrAddressChanged(object sender, System.EventArgs e)
		{
			// Registration data is editable only together with the address and outside view-only
			// mode.
			frameRegistrationInfo.AllowEdit = frameBlankLegalSubjectBase.AllowEditAddress && !viewOnly;

			// When editing is allowed but the address is locked, certificate attributes are
			// cleared so none remain from an earlier unlock.
			if (!frameRegistrationInfo.AllowEdit && !viewOnly)
			{
				frameRegistrationInfo.ClearCertificateAttributes();
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// components is only non-null when the designer added container-owned components.
			if( disposing && components != null )
			{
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
			this.tabPageChanges = new System.Windows.Forms.TabPage();
			this.frameBlankChanges = new Mileren.Edr.Client.Frames.FrameBlankLSubjectChanges();
			this.frameBlankLegalSubjectCopy = new Mileren.Edr.Client.Frames.FrameBlankLegalSubject();
			this.tabPageActivityKinds = new System.Windows.Forms.TabPage();
			this.frameBlankSubjectActivities = new Mileren.Edr.Client.Frames.FrameBlankSubjectActivities();
			this.tabPageContactInfo = new System.Windows.Forms.TabPage();
			this.frameBlankContactInfo = new Mileren.Edr.Client.Frames.FrameBlankContactInfo();
			this.tabPageSigners = new System.Windows.Forms.TabPage();
			this.frameBlankSigners = new Mileren.Edr.Client.Frames.FrameBlankSigners();
			this.tabPageBoss = new System.Windows.Forms.TabPage();
			this.frameBlankBoss = new Mileren.Edr.Client.Frames.FrameBlankBoss();
			this.tabPageStandaloneBranches = new System.Windows.Forms.TabPage();
			this.frameBlankStandaloneBranches = new Mileren.Edr.Client.Frames.FrameBlankStandaloneBranches();
			this.tabPageRegistrationInfo = new System.Windows.Forms.TabPage();
			this.frameRegistrationInfo = new FrameRegistrationInfo();
			this.tabPageLegalSubject.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageChanges.SuspendLayout();
			this.tabPageActivityKinds.SuspendLayout();
			this.tabPageContactInfo.SuspendLayout();
			this.tabPageSigners.SuspendLayout();
			this.tabPageBoss.SuspendLayout();
			this.tabPageStandaloneBranches.SuspendLayout();
			this.tabPageRegistrationInfo.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPageLegalSubject
			// 
			this.tabPageLegalSubject.Location = new System.Drawing.Point(4, 40);
			this.tabPageLegalSubject.Size = new System.Drawing.Size(742, 492);
			// 
			// frameBlankLegalSubjectBase
			// 
			this.frameBlankLegalSubjectBase.Size = new System.Drawing.Size(736, 486);
			this.frameBlankLegalSubjectBase.VisibleIncludeOLF = false;
			this.frameBlankLegalSubjectBase.AllowEditNameOrAddressChanged += new System.EventHandler(this.frameBlankLegalSubjectBase_AllowEditNameOrAddressChanged);
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabPageChanges);
			this.tabControl.Controls.Add(this.tabPageActivityKinds);
			this.tabControl.Controls.Add(this.tabPageContactInfo);
			this.tabControl.Controls.Add(this.tabPageSigners);
			this.tabControl.Controls.Add(this.tabPageBoss);
			this.tabControl.Controls.Add(this.tabPageStandaloneBranches);
			this.tabControl.Controls.Add(this.tabPageRegistrationInfo);
			this.tabControl.Size = new System.Drawing.Size(750, 536);
			this.tabControl.Controls.SetChildIndex(this.tabPageRegistrationInfo, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageStandaloneBranches, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageBoss, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageSigners, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageContactInfo, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageActivityKinds, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageChanges, 0);
			this.tabControl.Controls.SetChildIndex(this.tabPageLegalSubject, 0);
			// 
			// tabPageChanges
			// 
			this.tabPageChanges.Controls.Add(this.frameBlankChanges);
			this.tabPageChanges.Controls.Add(this.frameBlankLegalSubjectCopy);
			this.tabPageChanges.Location = new System.Drawing.Point(4, 40);
			this.tabPageChanges.Name = "tabPageChanges";
			this.tabPageChanges.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageChanges.Size = new System.Drawing.Size(742, 492);
			this.tabPageChanges.TabIndex = 0;
			this.tabPageChanges.Text = "Інформація про зміни";
			this.tabPageChanges.UseVisualStyleBackColor = true;
			// 
			// frameBlankChanges
			// 
			this.frameBlankChanges.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.frameBlankChanges.BackgroundFrame = System.Drawing.SystemColors.ButtonFace;
			this.frameBlankChanges.BorderColorFrame = System.Drawing.SystemColors.ControlText;
			this.frameBlankChanges.CaptionFrame = null;
			this.frameBlankChanges.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.frameBlankChanges.Location = new System.Drawing.Point(3, 295);
			this.frameBlankChanges.Name = "frameBlankChanges";
			this.frameBlankChanges.Size = new System.Drawing.Size(736, 197);
			this.frameBlankChanges.TabIndex = 1;
			this.frameBlankChanges.Tag = "PARAMSET";
			// 
			// frameBlankLegalSubjectCopy
			// 
			this.frameBlankLegalSubjectCopy.AllowEditAddress = false;
			this.frameBlankLegalSubjectCopy.AllowEditEDRPOU = false;
			this.frameBlankLegalSubjectCopy.AllowEditFullName = true;
			this.frameBlankLegalSubjectCopy.AllowEditName = false;
			this.frameBlankLegalSubjectCopy.AllowEditOlf = true;
			this.frameBlankLegalSubjectCopy.AllowEditOwnType = false;
			this.frameBlankLegalSubjectCopy.AllowEditShortName = true;
			this.frameBlankLegalSubjectCopy.AllowForeignAddress = true;
			this.frameBlankLegalSubjectCopy.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.frameBlankLegalSubjectCopy.AutoScroll = true;
			this.frameBlankLegalSubjectCopy.BackColor = System.Drawing.Color.AliceBlue;
			this.frameBlankLegalSubjectCopy.BackgroundFrame = System.Drawing.Color.AliceBlue;
			this.frameBlankLegalSubjectCopy.BorderColorFrame = System.Drawing.Color.SteelBlue;
			this.frameBlankLegalSubjectCopy.CaptionFrame = "Юридична особа";
			this.frameBlankLegalSubjectCopy.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.frameBlankLegalSubjectCopy.Location = new System.Drawing.Point(3, 3);
			this.frameBlankLegalSubjectCopy.Name = "frameBlankLegalSubjectCopy";
			this.frameBlankLegalSubjectCopy.Size = new System.Drawing.Size(739, 286);
			this.frameBlankLegalSubjectCopy.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
			this.frameBlankLegalSubjectCopy.TabIndex = 0;
			this.frameBlankLegalSubjectCopy.Tag = "SUBJECT_COPY";
			this.frameBlankLegalSubjectCopy.VisibleIncludeOLF = false;
			this.frameBlankLegalSubjectCopy.VisibleShortName = false;
			// 
			// tabPageActivityKinds
			// 
			this.tabPageActivityKinds.Controls.Add(this.frameBlankSubjectActivities);
			this.tabPageActivityKinds.Location = new System.Drawing.Point(4, 58);
			this.tabPageActivityKinds.Name = "tabPageActivityKinds";
			this.tabPageActivityKinds.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageActivityKinds.Size = new System.Drawing.Size(481, 278);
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
			this.frameBlankSubjectActivities.Size = new System.Drawing.Size(475, 272);
			this.frameBlankSubjectActivities.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
			this.frameBlankSubjectActivities.TabIndex = 0;
			this.frameBlankSubjectActivities.Tag = "ACTIVITY_KINDS";
			// 
			// tabPageContactInfo
			// 
			this.tabPageContactInfo.Controls.Add(this.frameBlankContactInfo);
			this.tabPageContactInfo.Location = new System.Drawing.Point(4, 58);
			this.tabPageContactInfo.Name = "tabPageContactInfo";
			this.tabPageContactInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageContactInfo.Size = new System.Drawing.Size(481, 278);
			this.tabPageContactInfo.TabIndex = 3;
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
			this.frameBlankContactInfo.Size = new System.Drawing.Size(475, 272);
			this.frameBlankContactInfo.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
			this.frameBlankContactInfo.TabIndex = 0;
			this.frameBlankContactInfo.Tag = "SUBJECT";
			// 
			// tabPageSigners
			// 
			this.tabPageSigners.Controls.Add(this.frameBlankSigners);
			this.tabPageSigners.Location = new System.Drawing.Point(4, 58);
			this.tabPageSigners.Name = "tabPageSigners";
			this.tabPageSigners.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageSigners.Size = new System.Drawing.Size(481, 278);
			this.tabPageSigners.TabIndex = 4;
			this.tabPageSigners.Text = "Підписанти";
			this.tabPageSigners.UseVisualStyleBackColor = true;
			// 
			// frameBlankSigners
			// 
			this.frameBlankSigners.AllowedActions = Mileren.Edr.Client.AllowedActions.All;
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
			this.frameBlankSigners.Size = new System.Drawing.Size(475, 272);
			this.frameBlankSigners.SubjRole = Mileren.Edr.Client.SubjectRole.SIGNER;
			this.frameBlankSigners.TabIndex = 0;
			this.frameBlankSigners.Tag = "MEMBERS";
			// 
			// tabPageBoss
			// 
			this.tabPageBoss.Controls.Add(this.frameBlankBoss);
			this.tabPageBoss.Location = new System.Drawing.Point(4, 58);
			this.tabPageBoss.Name = "tabPageBoss";
			this.tabPageBoss.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageBoss.Size = new System.Drawing.Size(481, 278);
			this.tabPageBoss.TabIndex = 5;
			this.tabPageBoss.Text = "Керівник";
			this.tabPageBoss.UseVisualStyleBackColor = true;
			// 
			// frameBlankBoss
			// 
			this.frameBlankBoss.AllowEditAddress = false;
			this.frameBlankBoss.AllowEditCitizenship = false;
			this.frameBlankBoss.AllowEditPassport = false;
			this.frameBlankBoss.AllowEditPIB = false;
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
			this.frameBlankBoss.Size = new System.Drawing.Size(475, 272);
			this.frameBlankBoss.SubjRole = Mileren.Edr.Client.SubjectRole.Boss;
			this.frameBlankBoss.TabIndex = 0;
			this.frameBlankBoss.Tag = "SUBJECT3";
			// 
			// tabPageStandaloneBranches
			// 
			this.tabPageStandaloneBranches.Controls.Add(this.frameBlankStandaloneBranches);
			this.tabPageStandaloneBranches.Location = new System.Drawing.Point(4, 58);
			this.tabPageStandaloneBranches.Name = "tabPageStandaloneBranches";
			this.tabPageStandaloneBranches.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageStandaloneBranches.Size = new System.Drawing.Size(481, 278);
			this.tabPageStandaloneBranches.TabIndex = 6;
			this.tabPageStandaloneBranches.Text = "Відокремлені підрозділи";
			this.tabPageStandaloneBranches.UseVisualStyleBackColor = true;
			// 
			// frameBlankStandaloneBranches
			// 
			this.frameBlankStandaloneBranches.BackgroundFrame = System.Drawing.Color.MintCream;
			this.frameBlankStandaloneBranches.BorderColorFrame = System.Drawing.Color.DarkGreen;
			this.frameBlankStandaloneBranches.CaptionFrame = "Відокремлені підрозділи";
			this.frameBlankStandaloneBranches.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameBlankStandaloneBranches.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.frameBlankStandaloneBranches.ListTag = "BRANCHES";
			this.frameBlankStandaloneBranches.Location = new System.Drawing.Point(3, 3);
			this.frameBlankStandaloneBranches.Name = "frameBlankStandaloneBranches";
			this.frameBlankStandaloneBranches.Size = new System.Drawing.Size(475, 272);
			this.frameBlankStandaloneBranches.SubjRole = Mileren.Edr.Client.SubjectRole.StandaloneBranch;
			this.frameBlankStandaloneBranches.TabIndex = 0;
			this.frameBlankStandaloneBranches.Tag = "BRANCHES";
			// 
			// tabPageRegistrationInfo
			// 
			this.tabPageRegistrationInfo.Controls.Add(this.frameRegistrationInfo);
			this.tabPageRegistrationInfo.Location = new System.Drawing.Point(4, 58);
			this.tabPageRegistrationInfo.Name = "tabPageRegistrationInfo";
			this.tabPageRegistrationInfo.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageRegistrationInfo.Size = new System.Drawing.Size(481, 278);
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
			this.frameRegistrationInfo.Size = new System.Drawing.Size(475, 272);
			this.frameRegistrationInfo.SubjRole = Mileren.Edr.Client.SubjectRole.Spd;
			this.frameRegistrationInfo.TabIndex = 0;
			this.frameRegistrationInfo.Tag = "OPERATION";
			// 
			// FrameCardChangeLegalSubject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "FrameCardChangeLegalSubject";
			this.Size = new System.Drawing.Size(750, 536);
			this.Load += new System.EventHandler(this.FrameCardChangeLegalSubject_Load);
			this.tabPageLegalSubject.ResumeLayout(false);
			this.tabControl.ResumeLayout(false);
			this.tabPageChanges.ResumeLayout(false);
			this.tabPageActivityKinds.ResumeLayout(false);
			this.tabPageContactInfo.ResumeLayout(false);
			this.tabPageSigners.ResumeLayout(false);
			this.tabPageBoss.ResumeLayout(false);
			this.tabPageStandaloneBranches.ResumeLayout(false);
			this.tabPageRegistrationInfo.ResumeLayout(false);
			this.ResumeLayout(false);

        }
		#endregion
	}
}
