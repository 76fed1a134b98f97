/*
 * A WinForms frame for editing one subject in a given role: a natural person, a legal entity or a
 * collective. The record travels through the ParamSet entry "SUBJECT_DATA". The role constructor
 * sets role-specific visibility and registers the subframes with the container. On Load, the type
 * combo is filled from the SBJ_TYPE dictionary and the three group boxes are stacked in one spot;
 * the StateChanged handler then shows the box for the chosen type and pushes the shared
 * subject_data record into the controls. ApplyToControls loads a clone of SUBJECT_DATA into the
 * controls, and AreYouReady on OK gathers it back through GetSubjectData.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Frames;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
	public class FrameSubject : FrameEdrContainer
	{
		private System.ComponentModel.IContainer components;
		#region Control
		private System.Windows.Forms.GroupBox groupBoxCollective;
		private System.Windows.Forms.GroupBox groupBoxLegalSubject;
		private System.Windows.Forms.GroupBox groupBoxNaturalSubject;
		private ComboBoxLabel cblSubjectType;
		private Mileren.Edr.Client.Frames.FrameBlankLegalSubject frameBlankLegalSubject;
		private Mileren.Edr.Client.Frames.FrameBlankNaturalSubject frameBlankNaturalSubject;
		private EditLabel editLabel;
		private System.Windows.Forms.Panel panelSigner;
		private Mileren.MELREZA.Common.EditLabel editPresentationLimitation;
		#endregion
		#region Fields
		/// <summary>
		/// Set only by the string constructor; it drives panel visibility, address options and the
		/// Sbj_role written into the record.
		/// </summary>
		private SubjectRole subjectRole;
		/// <summary>
		/// Working record shared by FrameSubject_Load, the StateChanged handler, saveToControls and
		/// GetSubjectData; ApplyToControls replaces it with a clone, or with null when SUBJECT_DATA
		/// is absent.
		/// </summary>
		private IDataClass subject_data;
		#endregion
		#region Properties
		#endregion


		#region Constructors
		/// <summary>
		/// Chains to the parameterless constructor first, so InitializeComponent has created the
		/// subframes before the role settings touch them. For example, "SIGNER" shows panelSigner
		/// and hides frameFounderPayment, while only FOUNDER enables foreign and denormalized
		/// addresses and the azure/cadet-blue styling.
		/// </summary>
		public FrameSubject(string subjRole) : this()
		{
			subjectRole = (SubjectRole)ConversionUtils.StringToEnum(subjRole, typeof(SubjectRole));
			panelSigner.Visible = subjectRole == SubjectRole.SIGNER;
			frameFounderPayment.Visible = subjectRole == SubjectRole.FOUNDER;
			frameBlankNaturalSubject.SubjRole = subjectRole;
			frameBlankNaturalSubject.AllowForeignAddress = subjectRole == SubjectRole.FOUNDER;
			frameBlankNaturalSubject.EnableDenormalizedAddres = subjectRole == SubjectRole.FOUNDER;
			frameBlankLegalSubject.AllowForeignAddress = subjectRole == SubjectRole.FOUNDER;
			frameBlankLegalSubject.EnableDenormalizedAddres = subjectRole == SubjectRole.FOUNDER;
			frameBlankNaturalSubject.BackgroundFrame = subjectRole == SubjectRole.FOUNDER ? System.Drawing.Color.Azure : System.Drawing.Color.WhiteSmoke;
			frameBlankNaturalSubject.BorderColorFrame = subjectRole == SubjectRole.FOUNDER ? System.Drawing.Color.CadetBlue : System.Drawing.Color.DimGray;
			frameBlankLegalSubject.SubjRole = subjectRole;
			this.AddFrameData(frameBlankLegalSubject);
			this.AddFrameData(frameBlankNaturalSubject);
			this.AddFrameData(frameFounderPayment);
			// Runs after the parameterless constructor, so it overrides that constructor's
			// VisibleButtonFind = true and the designer's edit settings.
			frameBlankLegalSubject.VisibleButtonFind = false;
			frameBlankLegalSubject.AllowEditFullName = false;
		}

		/// <summary>
		/// Defaults shared by both constructors; the role constructor adjusts some of them
		/// afterwards.
		/// </summary>
		public FrameSubject()
		{
			InitializeComponent();
			frameBlankNaturalSubject.AllowEdit = true;
			frameBlankNaturalSubject.AllowEditAddress = true;
			frameBlankNaturalSubject.AllowEditCitizenship = false;
			frameBlankNaturalSubject.AllowEditPIB = true;
			frameBlankNaturalSubject.ShowCitizenship = false;
			frameBlankNaturalSubject.IsAvailable = true;
			frameBlankLegalSubject.AllowEdit = true;
			frameBlankLegalSubject.AllowEditAddress = true;
			frameBlankLegalSubject.AllowEditEDRPOU = true;
			frameBlankLegalSubject.VisibleAddress = true;
			frameBlankLegalSubject.VisibleOwnType = false;
			frameBlankLegalSubject.VisibleButtonFind = true;
			// Character whitelist for the collective description field.
			this.editLabel.AllowContent = @"- #!()'""’‘’“”;\,+%./0123456789№ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyzҐЄЇІіґєїАБВГДЕЖЗИЙКЛМНОПРСТУФХЦЧШЩЬЮЯабвгдежзийклмнопрстуфхцчшщьюя";
		}
		#endregion

		#region Methods
		/// <summary>
		/// Reads the role from ParamSet, with FOUNDER as the fallback when SUBJECT_ROLE is absent.
		/// </summary>
		protected virtual SubjectRole GetSubjectRole()
		{
			if (ParamSet.Exists("SUBJECT_ROLE"))
			{
				return (SubjectRole)ParamSet["SUBJECT_ROLE"].Value;
			}

			return SubjectRole.FOUNDER;
		}

		/// <summary>
		/// Returns subject_data untouched when nothing usable is selected. Otherwise it clears
		/// Name, so a stale collective name cannot survive, then lets the chosen type fill the
		/// record. A blank natural form or an empty record yields null. For example, choosing
		/// Collective with description "Board" gives Name="Board", Sbj_type set to the collective
		/// id, Sbj_role=(int)subjectRole, plus the restriction and payment data.
		/// </summary>
		protected virtual IDataClass GetSubjectData()
		{
			if (cblSubjectType.ComboBox.SelectedItem == null)
				return subject_data;

			IDataClass dataClass = cblSubjectType.ComboBox.SelectedItem as IDataClass;

			if (dataClass == null)
				return subject_data;

			if (subject_data == null)
				subject_data = DataClassFactory.CreateSubjectData();

			// Dictionary ids are compared as doubles, so each SubjectTypes value is cast to double
			// before comparing.
			double dataId = (double)dataClass["Id"];

			subject_data["Name"] = string.Empty;

			if (dataId == (double)SubjectTypes.Natural)
			{
				if (frameBlankNaturalSubject.IsEmpty())
					return null;

				frameBlankNaturalSubject.SaveToDataClass(subject_data);
				// A natural person carries no olf_type, so any value left from a legal entry is
				// dropped.
				subject_data["olf_type"] = null;
			}

			else if (dataId == (double)SubjectTypes.Legal)
				frameBlankLegalSubject.SaveToDataClass(subject_data);

			else if (dataId == (double)SubjectTypes.Collective)
				subject_data["Name"] = editLabel.Text;

			if (subject_data.IsEmpty)
				return null;

			subject_data["Sbj_type"] = dataId;
			subject_data["Sbj_role"] = (int)subjectRole;
			subject_data["Restriction"] = editPresentationLimitation.Text;

			frameFounderPayment.SaveData(subject_data);

			return subject_data;
		}

		/// <summary>
		/// On OK this always returns true. SUBJECT_DATA is replaced only when GetSubjectData
		/// returns a record, so an empty form keeps the earlier value. Any other dialog result is
		/// passed to the base.
		/// </summary>
		public override bool AreYouReady(DialogResult dr)
		{
			if (dr == System.Windows.Forms.DialogResult.OK)
			{
				IDataClass dc = GetSubjectData();

				if (dc != null)
					ParamSet.Add("SUBJECT_DATA", dc, true, true);

				return true;
			}

			return base.AreYouReady(dr);
		}

		#region Load data and controls
		/// <summary>
		/// A record without Sbj_type resets the combo to the first item and clears every control.
		/// Otherwise it selects the item whose Id equals Sbj_type; if none matches, the previous
		/// selection stays.
		/// </summary>
		protected virtual void LoadData(IDataClass dc)
		{
			if (dc == null)
				return;

			if (dc["Sbj_type"] == null)
			{
				cblSubjectType.ComboBox.SelectedIndex = 0;
				clearControls();
				return;
			}
			double sbjType = (double)dc["Sbj_type"];

			for (int i = 0; i < cblSubjectType.ComboBox.Items.Count; i++)
			{
				IDataClass dcSbjType = cblSubjectType.ComboBox.Items[i] as IDataClass;

				if (dcSbjType != null && (double)dcSbjType["Id"] == sbjType)
				{
					cblSubjectType.ComboBox.SelectedIndex = i;
					break;
				}
			}

			saveToControls(dc);
		}

		/// <summary>
		/// Type 3 fills the description, and types 1 and 2 pick the natural or legal blank. The
		/// blank, the payment frame and the restriction text are loaded from the subject_data
		/// field, while dc supplies only the type and name.
		/// </summary>
		private void saveToControls(IDataClass dc)
		{
			if (dc == null)
				return;

			double sbjType = (double)dc["Sbj_type"];

			if (sbjType == 3) //collective
			{
				if (dc["Name"] != null)
					editLabel.Text = dc["Name"].ToString();
				else
					editLabel.Text = string.Empty;
			}

			else if (sbjType == 1 || sbjType == 2)
			{
				FrameSubjectData fsd;

				if (sbjType == 1) //fiz
					fsd = frameBlankNaturalSubject;

				else //= 2 - jur
					fsd = frameBlankLegalSubject;

				fsd.LoadFromDataClass(subject_data);
			}
			
			frameFounderPayment.LoadData(subject_data);

			if (subject_data["Restriction"] != null)
				editPresentationLimitation.Text = subject_data["Restriction"].ToString();
			else
				editPresentationLimitation.Text = string.Empty;
		}

		/// <summary>
		/// Each blank gets an empty record stamped with its own type, so both forms reset
		/// consistently.
		/// </summary>
		private void clearControls()
		{
			IDataClass dc = DataClassFactory.CreateSubjectData();
			dc["Sbj_type"] = (int)SubjectTypes.Legal;
			frameBlankLegalSubject.LoadFromDataClass(dc);
			dc["Sbj_type"] = (int)SubjectTypes.Natural;
			frameBlankNaturalSubject.LoadFromDataClass(dc);
			editLabel.Text = string.Empty;
			editPresentationLimitation.Text = string.Empty;

			frameFounderPayment.LoadData(null);
		}
		#endregion

		#region Events
		/// <summary>
		/// Does nothing in the designer. The legal and collective boxes take the natural box's
		/// bounds, so only the Visible flags set in cblSubjectType_StateChanged decide which one
		/// shows. The signer panel takes the payment frame's place, and the role constructor makes
		/// at most one of the two visible.
		/// </summary>
		private void FrameSubject_Load(object sender, System.EventArgs e)
		{
			if (DesignerDetector.IsComponentInDesignMode(this))
				return;

			groupBoxLegalSubject.SetBounds(
				groupBoxNaturalSubject.Left,
				groupBoxNaturalSubject.Top,
				groupBoxNaturalSubject.Width,
				groupBoxNaturalSubject.Height,
				BoundsSpecified.All);
			groupBoxCollective.SetBounds(
				groupBoxNaturalSubject.Left,
				groupBoxNaturalSubject.Top,
				groupBoxNaturalSubject.Width,
				groupBoxNaturalSubject.Height,
				BoundsSpecified.All);
			groupBoxCollective.BringToFront();

			panelSigner.SetBounds(
				this.frameFounderPayment.Left,
				this.frameFounderPayment.Top,
				this.frameFounderPayment.Width,
				this.frameFounderPayment.Height,
				BoundsSpecified.All);

			editLabel.Text = string.Empty;

			IDataClassCollection dcSubjType = DataAdapter.LoadDomainDictionary("SBJ_TYPE", base.ActualityDate);

			// Signers can only be natural persons, so the list is narrowed to that type.
			if (subjectRole == SubjectRole.SIGNER)
				dcSubjType = dcSubjType.Find((int)SubjectTypes.Natural);

			dcSubjType.Sort("Id");

			// The handler is detached while the DataSource is rebound. The finally block
			// reattaches it, restores the previous selection (or the first item when there was
			// none) and runs it once.
			cblSubjectType.StateChanged -= new EventHandler(cblSubjectType_StateChanged);
			int lastSelectedIndex = cblSubjectType.ComboBox.SelectedIndex;

			try
			{
				cblSubjectType.ComboBox.DataSource = dcSubjType.List;
			}
			finally
			{
				cblSubjectType.StateChanged += new EventHandler(cblSubjectType_StateChanged);

				if (lastSelectedIndex == -1 && cblSubjectType.ComboBox.Items.Count > 0)
					cblSubjectType.ComboBox.SelectedIndex = 0;
				else
					cblSubjectType.ComboBox.SelectedIndex = lastSelectedIndex;

				// A null sender tells the handler this is not a user change, so olf_type is kept.
				cblSubjectType_StateChanged(null, EventArgs.Empty);
			}

			// Group box captions come from the dictionary names for each type.
			if (dcSubjType != null)
			{
				IDataClassCollection dcNaturalSubj = dcSubjType.Find((int)SubjectTypes.Natural);

				if (dcNaturalSubj.Count > 0)
					groupBoxNaturalSubject.Text = dcNaturalSubj[0]["Name"].ToString();

				dcNaturalSubj = dcSubjType.Find((int)SubjectTypes.Legal);

				if (dcNaturalSubj.Count > 0)
					groupBoxLegalSubject.Text = dcNaturalSubj[0]["Name"].ToString();

				dcNaturalSubj = dcSubjType.Find((int)SubjectTypes.Collective);

				if (dcNaturalSubj.Count > 0)
					groupBoxCollective.Text = dcNaturalSubj[0]["Name"].ToString();

			}

			// Takes the record from ParamSet when present, then selects the combo item whose Id
			// text equals the record's Sbj_type text.
			if (ParamSet.Exists("SUBJECT_DATA"))
				subject_data = ParamSet["SUBJECT_DATA"].Value as IDataClass;
			else
				subject_data = DataClassFactory.CreateSubjectData();

			if (subject_data != null && subject_data["Sbj_type"] != null)
			{
				string seekedSbjType = subject_data["Sbj_type"].ToString();
				for (int i = 0; i < cblSubjectType.ComboBox.Items.Count; i++)
				{
					IDataClass dc = cblSubjectType.ComboBox.Items[i] as IDataClass;
					if ((dc != null) && dc["id"] != null && dc["Id"].ToString().CompareTo(seekedSbjType) == 0)
					{
						cblSubjectType.ComboBox.SelectedIndex = i;
						break;
					}
				}
			}

			// Seeds SUBJECT_DATA with a natural-type record for the current role, so later
			// ApplyToControls and AreYouReady calls find the entry.
			if (!DesignerDetector.IsComponentInDesignMode(this) && !ParamSet.Exists("SUBJECT_DATA"))
			{
				IDataClass dc = DataClassFactory.CreateSubjectData();
				dc["Sbj_role"] = (int)subjectRole;
				dc["Sbj_type"] = SubjectTypes.Natural;
				ParamSet.Add("SUBJECT_DATA", dc);
			}


			frameBlankNaturalSubject.IsAvailable = true;
		}


		/// <summary>
		/// Shows the group box that matches the selected id, fills the controls from subject_data
		/// and recolours the natural blank.
		/// </summary>
		private void cblSubjectType_StateChanged(object sender, System.EventArgs e)
		{
			IDataClass dataClass = cblSubjectType.ComboBox.SelectedItem as IDataClass;
			if (dataClass == null)
				return;
			double dataId = (double)dataClass["Id"];
			groupBoxCollective.Visible = dataId == (double)SubjectTypes.Collective;
			groupBoxLegalSubject.Visible = dataId == (double)SubjectTypes.Legal;
			groupBoxNaturalSubject.Visible = dataId == (double)SubjectTypes.Natural;

			// Signers who are natural persons have the address hidden; this handler never sets
			// ShowAddress back to true.
			if (dataId == (double)SubjectTypes.Natural && subjectRole == SubjectRole.SIGNER)
				frameBlankNaturalSubject.ShowAddress = false;

			if (subject_data["sbj_type"] == null)
				subject_data["sbj_type"] = (int)dataId;

			// Only a user-triggered switch away from Legal (non-null sender) drops olf_type.
			if (dataId != (double)SubjectTypes.Legal && sender != null)
				subject_data["olf_type"] = null;

			saveToControls(subject_data);


			// Azure by default; LavenderBlush marks a signer's natural-person form.
			Color clr = Color.Azure;
			if (groupBoxNaturalSubject.Visible && subjectRole == SubjectRole.SIGNER)
				clr = Color.LavenderBlush;
			setFrameColor(frameBlankNaturalSubject, clr);
		}

		private static void setFrameColor(FrameColor frame, Color color)
		{
			frame.BackColor = color;
			frame.BackgroundFrame = color;
		}
		#endregion
		#region IDancer Members

		/// <summary>
		/// Does nothing here; the data reaches ParamSet through AreYouReady instead.
		/// </summary>
		public override void ApplyToParameters()
		{
		}

		#endregion

		/// <summary>
		/// Works on a clone, so edits do not touch the ParamSet object until the write-back further
		/// down. The blanks are tagged "SUBJECT_DATA". For a natural or legal type, the other
		/// blank's Tag is cleared while base.ApplyToControls runs and restored in finally, so only
		/// the matching blank is filled. Collective and Communal types set the description directly
		/// and skip the base.
		/// </summary>
		public override void ApplyToControls()
		{
			frameBlankLegalSubject.editSubjCode.AllowEdit = true;

			bool paramExists = this.ParamSet.Exists("SUBJECT_DATA");

			if (paramExists)
			{
				subject_data = ParamSet["SUBJECT_DATA"].Value as IDataClass;
				subject_data = (subject_data as ICloneable).Clone() as IDataClass;
			}
			else
				subject_data = null;

			string tempTagValue = string.Empty;
			SubjectTypes sbjType = SubjectTypes.None;

			if (paramExists && subject_data["Sbj_type"] != null)
			{
				// Sbj_type may be stored as int or double, so it is converted through its text to
				// reach the enum.
				sbjType = (SubjectTypes)(int)(double.Parse(subject_data["Sbj_type"].ToString()));

				if (sbjType == SubjectTypes.Natural)
				{
					tempTagValue = frameBlankLegalSubject.Tag as string;
					frameBlankLegalSubject.Tag = null;
				}
				else if (sbjType == SubjectTypes.Legal)
				{
					tempTagValue = frameBlankNaturalSubject.Tag as string;
					frameBlankNaturalSubject.Tag = null;
				}
			}

			try
			{
				if (sbjType == SubjectTypes.Collective || sbjType == SubjectTypes.Communal)
				{
					if (subject_data["Name"] != null)
						editLabel.Text = subject_data["Name"].ToString();
				}
				else
					base.ApplyToControls();
			}
			finally
			{
				if (!string.IsNullOrEmpty(tempTagValue))
				{
					if (sbjType == SubjectTypes.Legal)
						frameBlankNaturalSubject.Tag = tempTagValue;
					else if (sbjType == SubjectTypes.Natural)
						frameBlankLegalSubject.Tag = tempTagValue;
				}
			}

			if (paramExists)
			{
				ParamSet["SUBJECT_DATA"].Value = subject_data;
			}

			// The combo is enabled only when the frame is not view-only and IS_ADDING is true. For
			// example, with VIEW_ONLY absent and IS_ADDING false, the combo is disabled.
			cblSubjectType.Enabled = !ParamSet.Exists("VIEW_ONLY") || !(bool)ParamSet["VIEW_ONLY"].Value;

			if (cblSubjectType.Enabled)
				cblSubjectType.Enabled = ParamSet.Exists("IS_ADDING") && (bool)ParamSet["IS_ADDING"].Value;
		}

		#endregion
		#region Component Designer generated code
		private Frames.FrameFounderPayment frameFounderPayment;
		protected override void Dispose(bool disposing)
		{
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
		/// The designer positions of the legal box, collective box and signer panel are replaced in
		/// FrameSubject_Load.
		/// </summary>
		private void InitializeComponent()
		{
			this.groupBoxCollective = new System.Windows.Forms.GroupBox();
			this.editLabel = new Mileren.MELREZA.Common.EditLabel();
			this.groupBoxLegalSubject = new System.Windows.Forms.GroupBox();
			this.frameBlankLegalSubject = new Mileren.Edr.Client.Frames.FrameBlankLegalSubject();
			this.groupBoxNaturalSubject = new System.Windows.Forms.GroupBox();
			this.frameBlankNaturalSubject = new Mileren.Edr.Client.Frames.FrameBlankNaturalSubject();
			this.panelSigner = new System.Windows.Forms.Panel();
			this.editPresentationLimitation = new Mileren.MELREZA.Common.EditLabel();
			this.cblSubjectType = new Mileren.MELREZA.Common.ComboBoxLabel();
			this.frameFounderPayment = new Mileren.Edr.Client.Frames.FrameFounderPayment();
			this.groupBoxCollective.SuspendLayout();
			this.groupBoxLegalSubject.SuspendLayout();
			this.groupBoxNaturalSubject.SuspendLayout();
			this.panelSigner.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBoxCollective
			// 
			this.groupBoxCollective.Controls.Add(this.editLabel);
			this.groupBoxCollective.Location = new System.Drawing.Point(424, 299);
			this.groupBoxCollective.Name = "groupBoxCollective";
			this.groupBoxCollective.Size = new System.Drawing.Size(415, 320);
			this.groupBoxCollective.TabIndex = 2;
			this.groupBoxCollective.TabStop = false;
			this.groupBoxCollective.Text = "groupBox1";
			// 
			// editLabel
			// 
			this.editLabel.AllowContent = "";
			this.editLabel.AllowEdit = true;
			this.editLabel.Caption = "Опис";
			this.editLabel.ConstraintTag = null;
			this.editLabel.EditColor = System.Drawing.SystemColors.Window;
			this.editLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editLabel.IsPassword = false;
			this.editLabel.LabelWidth = 108;
			this.editLabel.Location = new System.Drawing.Point(6, 20);
			this.editLabel.MaxLength = null;
			this.editLabel.MinLength = null;
			this.editLabel.MultiLine = true;
			this.editLabel.Name = "editLabel";
			this.editLabel.ReadOnly = false;
			this.editLabel.RegExPattern = "";
			this.editLabel.Size = new System.Drawing.Size(400, 262);
			this.editLabel.TabIndex = 0;
			this.editLabel.Value = "";
			// 
			// groupBoxLegalSubject
			// 
			this.groupBoxLegalSubject.Controls.Add(this.frameBlankLegalSubject);
			this.groupBoxLegalSubject.Location = new System.Drawing.Point(386, 425);
			this.groupBoxLegalSubject.Name = "groupBoxLegalSubject";
			this.groupBoxLegalSubject.Size = new System.Drawing.Size(415, 320);
			this.groupBoxLegalSubject.TabIndex = 2;
			this.groupBoxLegalSubject.TabStop = false;
			this.groupBoxLegalSubject.Text = "groupBox2";
			// 
			// frameBlankLegalSubject
			// 
			this.frameBlankLegalSubject.AllowEditAddress = true;
			this.frameBlankLegalSubject.AllowEditEDRPOU = true;
			this.frameBlankLegalSubject.AllowEditFullName = false;
			this.frameBlankLegalSubject.AllowEditName = true;
			this.frameBlankLegalSubject.AllowEditOlf = true;
			this.frameBlankLegalSubject.AllowEditOwnType = true;
			this.frameBlankLegalSubject.AllowEditShortName = true;
			this.frameBlankLegalSubject.AllowForeignAddress = true;
			this.frameBlankLegalSubject.AutoScroll = true;
			this.frameBlankLegalSubject.BackColor = System.Drawing.Color.AliceBlue;
			this.frameBlankLegalSubject.BackgroundFrame = System.Drawing.Color.AliceBlue;
			this.frameBlankLegalSubject.BorderColorFrame = System.Drawing.Color.SteelBlue;
			this.frameBlankLegalSubject.CaptionFrame = "Юридична особа";
			this.frameBlankLegalSubject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameBlankLegalSubject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.frameBlankLegalSubject.Location = new System.Drawing.Point(3, 17);
			this.frameBlankLegalSubject.Name = "frameBlankLegalSubject";
			this.frameBlankLegalSubject.Size = new System.Drawing.Size(409, 300);
			this.frameBlankLegalSubject.SubjRole = Mileren.Edr.Client.SubjectRole.None;
			this.frameBlankLegalSubject.TabIndex = 2;
			this.frameBlankLegalSubject.Tag = "SUBJECT_DATA";
			// 
			// groupBoxNaturalSubject
			// 
			this.groupBoxNaturalSubject.Controls.Add(this.frameBlankNaturalSubject);
			this.groupBoxNaturalSubject.Location = new System.Drawing.Point(6, 30);
			this.groupBoxNaturalSubject.Name = "groupBoxNaturalSubject";
			this.groupBoxNaturalSubject.Size = new System.Drawing.Size(415, 320);
			this.groupBoxNaturalSubject.TabIndex = 2;
			this.groupBoxNaturalSubject.TabStop = false;
			this.groupBoxNaturalSubject.Text = "groupBox3";
			// 
			// frameBlankNaturalSubject
			// 
			this.frameBlankNaturalSubject.AllowEditAddress = false;
			this.frameBlankNaturalSubject.AllowEditCitizenship = false;
			this.frameBlankNaturalSubject.AllowEditPassport = true;
			this.frameBlankNaturalSubject.AllowEditPIB = true;
			this.frameBlankNaturalSubject.BackColor = System.Drawing.Color.Azure;
			this.frameBlankNaturalSubject.BackgroundFrame = System.Drawing.Color.Azure;
			this.frameBlankNaturalSubject.BorderColorFrame = System.Drawing.Color.SteelBlue;
			this.frameBlankNaturalSubject.CaptionATU = "Місце проживання";
			this.frameBlankNaturalSubject.CaptionFrame = "Фізична особа";
			this.frameBlankNaturalSubject.Dock = System.Windows.Forms.DockStyle.Fill;
			this.frameBlankNaturalSubject.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.frameBlankNaturalSubject.IsAvailable = false;
			this.frameBlankNaturalSubject.IsReligion = false;
			this.frameBlankNaturalSubject.Location = new System.Drawing.Point(3, 17);
			this.frameBlankNaturalSubject.Name = "frameBlankNaturalSubject";
			this.frameBlankNaturalSubject.ShowAddress = true;
			this.frameBlankNaturalSubject.ShowCitizenship = true;
			this.frameBlankNaturalSubject.Size = new System.Drawing.Size(409, 300);
			this.frameBlankNaturalSubject.SubjRole = Mileren.Edr.Client.SubjectRole.None;
			this.frameBlankNaturalSubject.TabIndex = 2;
			this.frameBlankNaturalSubject.Tag = "SUBJECT_DATA";
			// 
			// panelSigner
			// 
			this.panelSigner.Controls.Add(this.editPresentationLimitation);
			this.panelSigner.Location = new System.Drawing.Point(264, 393);
			this.panelSigner.Name = "panelSigner";
			this.panelSigner.Size = new System.Drawing.Size(415, 63);
			this.panelSigner.TabIndex = 69;
			// 
			// editPresentationLimitation
			// 
			this.editPresentationLimitation.AllowContent = "";
			this.editPresentationLimitation.AllowEdit = true;
			this.editPresentationLimitation.Caption = "Наявність обмежень щодо представництва від імені ЮО";
			this.editPresentationLimitation.ConstraintTag = null;
			this.editPresentationLimitation.Dock = System.Windows.Forms.DockStyle.Fill;
			this.editPresentationLimitation.EditColor = System.Drawing.SystemColors.Window;
			this.editPresentationLimitation.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editPresentationLimitation.IsPassword = false;
			this.editPresentationLimitation.LabelWidth = 108;
			this.editPresentationLimitation.Location = new System.Drawing.Point(0, 0);
			this.editPresentationLimitation.MaxLength = null;
			this.editPresentationLimitation.MinLength = null;
			this.editPresentationLimitation.MultiLine = true;
			this.editPresentationLimitation.Name = "editPresentationLimitation";
			this.editPresentationLimitation.ReadOnly = false;
			this.editPresentationLimitation.RegExPattern = "";
			this.editPresentationLimitation.Size = new System.Drawing.Size(415, 63);
			this.editPresentationLimitation.TabIndex = 3;
			this.editPresentationLimitation.Value = "";
			// 
			// cblSubjectType
			// 
			this.cblSubjectType.AllowEdit = true;
			this.cblSubjectType.AutoComplete = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cblSubjectType.Caption = "Тип особи";
			this.cblSubjectType.ConstraintTag = null;
			this.cblSubjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cblSubjectType.LabelWidth = 97;
			this.cblSubjectType.Location = new System.Drawing.Point(6, 3);
			this.cblSubjectType.Name = "cblSubjectType";
			this.cblSubjectType.Size = new System.Drawing.Size(406, 21);
			this.cblSubjectType.TabIndex = 1;
			this.cblSubjectType.ValidateText = false;
			this.cblSubjectType.StateChanged += new System.EventHandler(this.cblSubjectType_StateChanged);
			// 
			// frameFounderPayment
			// 
			this.frameFounderPayment.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.frameFounderPayment.BackgroundFrame = System.Drawing.SystemColors.ButtonFace;
			this.frameFounderPayment.BorderColorFrame = System.Drawing.SystemColors.ControlText;
			this.frameFounderPayment.CaptionFrame = null;
			this.frameFounderPayment.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.frameFounderPayment.Location = new System.Drawing.Point(6, 356);
			this.frameFounderPayment.Name = "frameFounderPayment";
			this.frameFounderPayment.Size = new System.Drawing.Size(415, 63);
			this.frameFounderPayment.TabIndex = 3;
			this.frameFounderPayment.Tag = "SUBJECT_DATA";
			// 
			// FrameSubject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.frameFounderPayment);
			this.Controls.Add(this.groupBoxCollective);
			this.Controls.Add(this.panelSigner);
			this.Controls.Add(this.groupBoxNaturalSubject);
			this.Controls.Add(this.groupBoxLegalSubject);
			this.Controls.Add(this.cblSubjectType);
			this.hlpProvFrames.SetHelpKeyword(this, "1072");
			this.hlpProvFrames.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.TopicId);
			this.Name = "FrameSubject";
			this.hlpProvFrames.SetShowHelp(this, true);
			this.Size = new System.Drawing.Size(440, 437);
			this.Load += new System.EventHandler(this.FrameSubject_Load);
			this.groupBoxCollective.ResumeLayout(false);
			this.groupBoxLegalSubject.ResumeLayout(false);
			this.groupBoxNaturalSubject.ResumeLayout(false);
			this.panelSigner.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
