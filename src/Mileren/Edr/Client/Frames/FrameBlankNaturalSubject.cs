/*
 * Provides the edit frame for a natural person: surname, first and middle name, either a tax code
 * or a passport series and number, citizenship and a residence address. The checkBoxRelig checkbox
 * and IsReligion choose which identity fields are editable and kept; OnSetIsReligion applies that
 * choice, and AllowEdit and an Application.Idle handler narrow the fields back to it.
 * LoadFromDataClass and SaveToDataClass wrap the base load and save. They derive the mode, the
 * display name and the include state. A subject that is empty or not included is detached by
 * checkSubj, which removes its parameter from the container collection. Edits to the name and
 * passport fields raise SubjectDescChange with the current values.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using Mileren.Edr;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Frames;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client.Controls;

namespace Mileren.Edr.Client.Frames
{
	/// <summary>
	/// Relies on SubjRole, ContainerParamCollection, InternalData and the base AllowEdit, load and
	/// save from FrameSubjectData, which it reads but does not define here.
	/// </summary>
	public class FrameBlankNaturalSubject : FrameSubjectData
	{
		#region Fields and properties
		
		protected System.Windows.Forms.Label lblPassport;
		public Mileren.MELREZA.Common.EditATU editSubjATU;
		public Mileren.Edr.Client.Controls.ComboBoxDictionary cbCitizenship;
		public Mileren.MELREZA.Common.EditLabel editPassportNum;
		public Mileren.MELREZA.Common.EditLabel editPassportSer;
		public Mileren.MELREZA.Common.EditLabel editName;
		public Mileren.MELREZA.Common.EditLabel editSurname;
		public Mileren.MELREZA.Common.EditLabel editCode;
		public System.Windows.Forms.CheckBox checkBoxRelig;
		public System.Windows.Forms.CheckBox chkInclude;
		private System.Windows.Forms.Button btnFind;
		private System.ComponentModel.IContainer components;

		#region Event SubjectDescChange
		/// <summary>
		/// Backing delegate for the explicit add and remove accessors; it stays null until the
		/// first handler is added, so FireSubjectDescChange checks it before invoking.
		/// </summary>
		private EventHandler<ParamSetEventArgs> eventSubjectNameAddress = null;

		public event EventHandler<ParamSetEventArgs> SubjectDescChange
		{
			add { eventSubjectNameAddress += value; }
			remove { eventSubjectNameAddress -= value; }
		}

		/// <summary>
		/// Besides raising the event, this writes the "Surname Name" display name into
		/// InternalData. Passport series and number are only sent in passport mode.
		/// </summary>
		private void FireSubjectDescChange()
		{
			ParamCollection pc = new ParamCollection();
			if (InternalData != null)
			{
				this.InternalData["Name"] = editSurname.Text + " " + editName.Text;
			}          
			pc.Add("Surname", editSurname.Text);
            pc.Add("Name", editName.Text);
            if (checkBoxRelig.Checked)
            {
                pc.Add("PassportSeria", editPassportSer.Text);
                pc.Add("PassportNum", editPassportNum.Text);
            }
            ParamSetEventArgs e = new ParamSetEventArgs(pc);
			if (eventSubjectNameAddress != null)
				eventSubjectNameAddress(this, e);
		}
		#endregion
		
		#region Event AllowEditNameOrAddressChanged
		private EventHandler eventAllowEditNameOrAddressChanged = null;

		public event EventHandler AllowEditNameOrAddressChanged
		{
			add { eventAllowEditNameOrAddressChanged += value; }
			remove { eventAllowEditNameOrAddressChanged -= value; }
		}

		private void FireAllowEditNameOrAddressChanged()
		{
			EventArgs e = new EventArgs();
			if (eventAllowEditNameOrAddressChanged != null)
				eventAllowEditNameOrAddressChanged(this, e);
		}
		#endregion

		/// <summary>
		/// Every control that the AllowEdit setter switches on or off. lblPassport is not in the
		/// array, so it keeps its state.
		/// </summary>
		private Control[] ctrls;

		bool isAvailable;
		public bool IsAvailable
		{
			get { return isAvailable; }
			set
			{
				// An unchanged value returns early, which stops the loop between this setter and
				// the include checkbox handler.
				if (isAvailable == value)
				{
					return;
				}
				isAvailable = value;

				chkInclude .Checked = value;
			}
		}

		#region EditATU properties

		[Browsable(false), DefaultValue(false)]
		public bool AllowForeignAddress
		{
			get
			{
				return !editSubjATU.UkraineOnly;
			}
			set
			{
				// UkraineOnly is the inverse of this property, so it is written only when it
				// currently holds the same value.
				if (editSubjATU.UkraineOnly == value)
					editSubjATU.UkraineOnly = !value;
			}
		}

		[Browsable(false), DefaultValue(false)]
		public bool EnableDenormalizedAddres
		{
			get { return editSubjATU.EnableDenormalizedAddress; }
			set { editSubjATU.EnableDenormalizedAddress = value; }
		}
		#endregion

		public bool AllowEditPIB
		{
			get
			{
				// The getter reads only editName, so it relies on the setter keeping editName and
				// editSurname in step. The setter raises the change event even when the value is
				// unchanged.
				return editName.AllowEdit;
			}
			set
			{ 
				editName.AllowEdit = value;
				editSurname.AllowEdit = value;
				FireAllowEditNameOrAddressChanged();
			}
		}

		public bool AllowEditPassport
		{
			get
			{
				return checkBoxRelig.Enabled;
			}
			set
			{
				// All three identity fields get the same value here, whatever the mode. The next
				// OnSetIsReligion call or idle tick narrows them back to the current mode.
				checkBoxRelig.Enabled = value;
				editCode.AllowEdit = value;
				editPassportSer.AllowEdit = value;
				editPassportNum.AllowEdit = value;
			}
		}

		public bool AllowEditAddress
		{
			get { return editSubjATU.AllowEdit; }
			set 
			{ 
				editSubjATU.AllowEdit = value;
				FireAllowEditNameOrAddressChanged();
			}
		}

		public bool AllowEditCitizenship
		{
			get { return cbCitizenship.AllowEdit; }
			set { cbCitizenship.AllowEdit = value; }
		}

		/// <summary>
		/// Controls derived from ControlBase take AllowEdit; all others are just enabled or
		/// disabled.
		/// </summary>
		public override bool AllowEdit
		{
			get { return base.AllowEdit; }
			set
			{
				base.AllowEdit = value;

				ControlBase cb;
				// The array holds each identity field once, so one AllowEdit assignment calls
				// OnSetIsReligion three times. Each call clears the text of the inactive set
				// again.
				foreach (Control ctrl in ctrls)
				{
					cb = ctrl as ControlBase;
					if (cb != null)
						cb.AllowEdit = value;
					else
						ctrl.Enabled = value;

					if (ctrl == this.editCode || ctrl == this.editPassportNum || ctrl == this.editPassportSer)
					{
						// Runs inside the loop, so the identity fields first take the plain
						// AllowEdit value and are then narrowed again to the mode chosen by
						// isReligion.
						OnSetIsReligion(isReligion);
					}
				}
			}
		}

		public string CaptionATU
		{
			get { return editSubjATU.Caption; }
			set
			{
				editSubjATU.Caption = value;
			}
		}	


		/// <summary>
		/// Hiding the combo changes only its visibility. Its selection still counts in IsEmpty, and
		/// AllowEdit still reaches it through ctrls.
		/// </summary>
		private bool showCitizenship = true;
		public bool ShowCitizenship
		{
			get { return showCitizenship; }
			set 
			{
				showCitizenship = value;
				cbCitizenship.Visible = value;
			}
		}


		private bool showAddress = true;
		public bool ShowAddress
		{
			get { return showAddress; }
			set 
			{
				showAddress = value;
				editSubjATU.Visible = value;
			}			
		}


        /// <summary>
        /// The constructor overwrites this initial true and starts the frame in tax code mode.
        /// </summary>
        private bool isReligion = true;
        /// <summary>
        /// При true заповнюються "серія"/"номер" паспорту, при false "код"
        /// </summary>
		public bool IsReligion
		{
			get { return isReligion; }
			set 
			{
				// There is no equality check, so assigning the current value still runs
				// OnSetIsReligion. For example, setting true twice clears editCode both times.
				isReligion = value;
				OnSetIsReligion(value);
			}			
		}

		/// <summary>
		/// Syncs the checkbox and enables only one identity field set, series/number when true and
		/// the tax code when false, each also gated by AllowEdit. The other set is cleared, so
		/// switching the mode discards what was typed there.
		/// </summary>
		private void OnSetIsReligion(bool value)
		{
			// A change of Checked fires checkBoxRelig_CheckedChanged, which assigns the same value
			// back to IsReligion and re-enters this method once. The second write does not change
			// Checked, so the recursion stops there.
			checkBoxRelig.Checked = value;
			editPassportNum.AllowEdit = value && AllowEdit;
			editPassportSer.AllowEdit = value && AllowEdit;
			editCode.AllowEdit = !value && AllowEdit;
            if (!value)
            {
                editPassportNum.Text = "";
                editPassportSer.Text = "";
            }
            else
            {
                editCode.Text = "";
            }
		}

		#endregion Fields and properties
		
		public FrameBlankNaturalSubject()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            // The controls exist only after InitializeComponent, so the array must be built here
            // and not in a field initializer.
            ctrls = new Control[] {	editName, editSurname, editCode, editPassportSer, editPassportNum, 
									cbCitizenship, this.checkBoxRelig, editSubjATU, chkInclude, btnFind
								 };
			
			// A second subscriber on top of the designer's editSurname_StateChanged. It passes the
			// surname text to subjectNameChanged.
			this.editSurname.StateChanged += new EventHandler(editLabel_StateChanged);			

			editPassportNum.AllowEdit = false;			
			editPassportSer.AllowEdit = false;
			// Starts in tax code mode, so series and number are locked until the checkbox is
			// ticked.
			isReligion = false;
            OnSetIsReligion(isReligion);
			cbCitizenship.Label.Text = "Громадянство";

			// isAvailable starts false, so this assignment goes through and also ticks the include
			// checkbox.
			this.IsAvailable = true;

			// These override the designer settings, so an empty citizenship selection is allowed
			// and shown under EmptyItemName.
			cbCitizenship.CanBeEmpty = true;
			cbCitizenship.EmptyItemName = "без громадянства";

			// Replaces the null ConstraintTag set in InitializeComponent.
			this.editPassportNum.ConstraintTag = "PASSP_NUM";

            Application.Idle += new EventHandler(Application_Idle);
		}

        /// <summary>
        /// Runs on every idle tick of the application and keeps the field that does not match the
        /// current mode read-only. Dispose unsubscribes it, so a frame that is dropped without
        /// Dispose stays attached to Application.Idle.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            if (IsReligion)
            {
                this.editCode.AllowEdit = true;
                this.editCode.AllowEdit = false;
            }
            else
            {
                this.editPassportNum.AllowEdit = false;
                this.editPassportSer.AllowEdit = false;
            }
            
        }

		public override void LoadFromDataClass(IDataClass subj_data)
		{
			if (subj_data == null)
				return;

			// Marks the incoming object as a natural person before the base load reads it.
			subj_data["sbj_type"] = SubjectTypes.Natural;

            // Can only turn foreign addresses off, never on: applicants and entrepreneur
            // applicants are always limited to Ukraine here, whatever the property held before.
            AllowForeignAddress = AllowForeignAddress && SubjRole != SubjectRole.Spd && SubjRole != SubjectRole.Spd;
			
			// IsEmpty and the mode check below read the control texts, so they must run after this
			// load.
			base.LoadFromDataClass(subj_data);

			if (IsEmpty())
			{
				// An empty subject is detached from its container and shown as absent when the
				// include checkbox is visible.
				checkSubj(subj_data);
				if (chkInclude.Visible)
					IsAvailable = false;
				this.IsReligion = false;
			}
			else
			{			
				// After loading, the mode follows the data: a non-empty series or number selects
				// passport mode, otherwise tax code mode.
				this.IsReligion = !(string.IsNullOrEmpty(editPassportNum.Text) && string.IsNullOrEmpty(editPassportSer.Text));
				IsAvailable = true;

				// A missing citizenship selects the empty item set up in the constructor instead
				// of keeping the previous selection.
				if (subj_data["citizenship"] == null)
					cbCitizenship.SelectedItem = cbCitizenship.EmptyItem;
				
			}

			// A debtor is always included, even when its data is empty.
			if (SubjRole == SubjectRole.Spd)
				IsAvailable = true;

			// The address control must see the container parameters, so this merge runs after the
			// base load.
			editSubjATU.ParamSet.Merge(ContainerParamCollection, true);
		}

		/// <summary>
		/// Saves only an included, non-empty subject; otherwise the target is detached through
		/// checkSubj. A null target is replaced by a fresh subject object.
		/// </summary>
		public override void SaveToDataClass(IDataClass dc)
		{
			if (IsAvailable && !IsEmpty())
			{
				if (dc == null)
				{
					// The new object is assigned only to the local parameter, so the caller's
					// reference stays null. The data then survives only through the container
					// Assign further down.
					dc = DataClassFactory.CreateSubjectData();
					dc["Sbj_role"] = SubjRole.ToString();
					dc["Sbj_type"] = SubjectTypes.Natural;					
				}

				base.SaveToDataClass(dc);
				
				if (dc != null)
				{
					// The display name is the surname and first/middle name joined by one space;
					// with only a surname it is just the surname, with only a name it gets a
					// leading space.
					string dcName = string.Empty;
					if (dc["last_name"] != null)
						dcName = dc["last_name"].ToString();

					if (dc["first_middle_name"] != null)
						dcName = dcName + " " + dc["first_middle_name"].ToString();

					dc["Name"] = dcName;

					// Only the identity field of the current mode is kept, so a stale code or
					// passport never goes out together with the other one.
					if (checkBoxRelig.Checked)
					{
						dc["Code"] = null;
					}
					else
					{
						dc["Passport"] = null;
					}

					// SUBJECT_DATA reads an unset type as 0.
					if (dc["Sbj_type"] == null || Convert.ToDouble(dc["Sbj_type"]) == 0)
						dc["Sbj_type"] = 1;
					if (dc["Sbj_role"] == null)
						dc["Sbj_role"] = (int)SubjRole;
				}

                // Сохраняем данные в ParamCollection если таковое существует
				if (dc != null && this.Tag != null && ContainerParamCollection != null && ContainerParamCollection.Exists(this.Tag.ToString()))
				{
					IDataClass container = ContainerParamCollection[this.Tag.ToString()].Value as IDataClass;
					// Assign copies the saved values into the object stored under this frame's
					// Tag. The reference check skips the copy when dc already is that object.
					if (container != null && !object.ReferenceEquals(dc, container))
					{
						container.Assign(dc);
					}
				}
			}
			else
			{
				checkSubj(dc);
			}

		}

		/// <summary>
		/// Removes the parameter "SUBJECT" plus the role, for example "SUBJECT3" for role 3, and
		/// then clears type and role so the object counts as empty. Does nothing when the object or
		/// its role is null.
		/// </summary>
		private void checkSubj(IDataClass dc)
		{
			if (dc != null && dc["Sbj_role"] != null)
			{
				ParamCollection pc = base.ContainerParamCollection;
				if (pc != null)
				{
					string paramName = "SUBJECT" + dc["Sbj_role"].ToString();
					pc.Remove(paramName, true);
				}
				dc["Sbj_type"] = null;
				dc["Sbj_role"] = null;

				dc.IsEmpty = true;
			}
		}

	#region Діючі методи

		/// <summary>
		/// Empty means no surname, no name, an empty field for the current identity mode, no
		/// citizenship and no address; any single filled field makes the subject non-empty.
		/// </summary>
		public virtual bool IsEmpty()
		{
			if (string.IsNullOrEmpty(editSurname.Text) && string.IsNullOrEmpty(editName.Text))
				if ((checkBoxRelig.Checked && string.IsNullOrEmpty(editPassportSer.Text) && string.IsNullOrEmpty(editPassportNum.Text)) ||
					(!checkBoxRelig.Checked && string.IsNullOrEmpty(editCode.Text)))
				{
					// Citizenship and address count only after all text checks pass. For example,
					// all fields empty, no citizenship and a null Address give true; any address
					// object gives false.
					if (cbCitizenship.SelectedItem == null)
						return (editSubjATU.Address == null);
				}
			return false;
		}

	#endregion Діючі методи
	
	#region Event handlers

		private void editLabel_StateChanged(object sender, EventArgs e)
		{
			EditLabel el = sender as EditLabel;
			if (el != null)
				subjectNameChanged(el.Text);
		}

		/// <summary>
		/// Together with OnSetIsReligion this keeps the checkbox and isReligion equal. A click
		/// changes the mode and clears the fields of the other mode.
		/// </summary>
		private void checkBoxRelig_CheckedChanged(object sender, EventArgs e)
		{
			this.IsReligion = checkBoxRelig.Checked;
		}

		/// <summary>
		/// Pairs with the IsAvailable setter; its early return ends the round trip through
		/// chkInclude.Checked.
		/// </summary>
		private void chkInclude_CheckedChanged(object sender, EventArgs e)
		{
			this.IsAvailable = chkInclude.Checked;
		}
	
	#endregion Event handlers

		/// <summary>
		/// Each of these four handlers raises SubjectDescChange on every state change. A passport
		/// edit in tax code mode still raises it, but the arguments then carry only Surname and
		/// Name.
		/// </summary>
		private void editSurname_StateChanged(object sender, EventArgs e)
		{
			FireSubjectDescChange();
		}

		private void editName_StateChanged(object sender, EventArgs e)
		{
			FireSubjectDescChange();
		}

		private void editPassportSer_StateChanged(object sender, EventArgs e)
		{
			FireSubjectDescChange();
		}

		private void editPassportNum_StateChanged(object sender, EventArgs e)
		{
			FireSubjectDescChange();
		}

		protected void subjectNameChanged(string value)
		{
		}

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// A new delegate built from the same instance method compares equal to the
				// subscribed one, so this removes the handler that the constructor added.
				Application.Idle -= new EventHandler(Application_Idle);
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout and defaults. The constructor later overrides some of them, such as
		/// AllowEdit of the passport fields, CanBeEmpty and the passport number ConstraintTag.
		/// </summary>
		private void InitializeComponent()
		{
			this.checkBoxRelig = new System.Windows.Forms.CheckBox();
			this.editCode = new Mileren.MELREZA.Common.EditLabel();
			this.editPassportNum = new Mileren.MELREZA.Common.EditLabel();
			this.editPassportSer = new Mileren.MELREZA.Common.EditLabel();
			this.editName = new Mileren.MELREZA.Common.EditLabel();
			this.editSurname = new Mileren.MELREZA.Common.EditLabel();
			this.cbCitizenship = new Mileren.Edr.Client.Controls.ComboBoxDictionary();
			this.editSubjATU = new Mileren.MELREZA.Common.EditATU();
			this.lblPassport = new System.Windows.Forms.Label();
			this.chkInclude = new System.Windows.Forms.CheckBox();
			this.btnFind = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// shapeRectCaption
			// 
			this.shapeRectCaption.BackColor = System.Drawing.Color.AliceBlue;
			this.shapeRectCaption.Background = System.Drawing.Color.AliceBlue;
			this.shapeRectCaption.BorderColor = System.Drawing.Color.SteelBlue;
			this.shapeRectCaption.Caption = "Фізична особа";
			this.shapeRectCaption.Size = new System.Drawing.Size(400, 246);
			// 
			// checkBoxRelig
			// 
			this.checkBoxRelig.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.checkBoxRelig.AutoSize = true;
			this.checkBoxRelig.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxRelig.Location = new System.Drawing.Point(70, 104);
			this.checkBoxRelig.Name = "checkBoxRelig";
			this.checkBoxRelig.Size = new System.Drawing.Size(315, 17);
			this.checkBoxRelig.TabIndex = 2;
			this.checkBoxRelig.TabStop = false;
			this.checkBoxRelig.Text = "Наявність позначки в паспорті про релігійні переконання";
			this.checkBoxRelig.UseVisualStyleBackColor = false;
			this.checkBoxRelig.CheckedChanged += new System.EventHandler(this.checkBoxRelig_CheckedChanged);
			// 
			// editCode
			// 
			this.editCode.AllowContent = "";
			this.editCode.AllowEdit = true;
			this.editCode.BackColor = System.Drawing.Color.Transparent;
			this.editCode.Caption = "ІПН";
			this.editCode.ConstraintTag = "CODE_N";
			this.editCode.EditColor = System.Drawing.SystemColors.Window;
			this.editCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editCode.ForeColor = System.Drawing.Color.Black;
			this.editCode.IsPassword = false;
			this.editCode.LabelWidth = 30;
			this.editCode.Location = new System.Drawing.Point(5, 127);
			this.editCode.MaxLength = null;
			this.editCode.MinLength = null;
			this.editCode.MultiLine = false;
			this.editCode.Name = "editCode";
			this.editCode.ReadOnly = false;
			this.editCode.RegExPattern = "";
			this.editCode.Size = new System.Drawing.Size(111, 21);
			this.editCode.TabIndex = 3;
			this.editCode.Tag = "code";
			this.editCode.Value = "";
			// 
			// editPassportNum
			// 
			this.editPassportNum.AllowContent = "";
			this.editPassportNum.AllowEdit = true;
			this.editPassportNum.BackColor = System.Drawing.Color.Transparent;
			this.editPassportNum.Caption = "Номер";
			this.editPassportNum.ConstraintTag = null;
			this.editPassportNum.EditColor = System.Drawing.SystemColors.Window;
			this.editPassportNum.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editPassportNum.ForeColor = System.Drawing.Color.Black;
			this.editPassportNum.IsPassword = false;
			this.editPassportNum.LabelWidth = 43;
			this.editPassportNum.Location = new System.Drawing.Point(282, 127);
			this.editPassportNum.MaxLength = null;
			this.editPassportNum.MinLength = null;
			this.editPassportNum.MultiLine = false;
			this.editPassportNum.Name = "editPassportNum";
			this.editPassportNum.ReadOnly = false;
			this.editPassportNum.RegExPattern = "";
			this.editPassportNum.Size = new System.Drawing.Size(103, 21);
			this.editPassportNum.TabIndex = 5;
			this.editPassportNum.Tag = "passport.num";
			this.editPassportNum.Value = "";
			this.editPassportNum.StateChanged += new System.EventHandler(this.editPassportNum_StateChanged);
			// 
			// editPassportSer
			// 
			this.editPassportSer.AllowContent = "";
			this.editPassportSer.AllowEdit = true;
			this.editPassportSer.BackColor = System.Drawing.Color.Transparent;
			this.editPassportSer.Caption = "Серія";
			this.editPassportSer.ConstraintTag = null;
			this.editPassportSer.EditColor = System.Drawing.SystemColors.Window;
			this.editPassportSer.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editPassportSer.ForeColor = System.Drawing.Color.Black;
			this.editPassportSer.IsPassword = false;
			this.editPassportSer.LabelWidth = 37;
			this.editPassportSer.Location = new System.Drawing.Point(208, 127);
			this.editPassportSer.MaxLength = null;
			this.editPassportSer.MinLength = null;
			this.editPassportSer.MultiLine = false;
			this.editPassportSer.Name = "editPassportSer";
			this.editPassportSer.ReadOnly = false;
			this.editPassportSer.RegExPattern = "";
			this.editPassportSer.Size = new System.Drawing.Size(70, 21);
			this.editPassportSer.TabIndex = 4;
			this.editPassportSer.Tag = "passport.sr";
			this.editPassportSer.Value = "";
			this.editPassportSer.StateChanged += new System.EventHandler(this.editPassportSer_StateChanged);
			// 
			// editName
			// 
			this.editName.AllowContent = "";
			this.editName.AllowEdit = true;
			this.editName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.editName.BackColor = System.Drawing.Color.Transparent;
			this.editName.Caption = "Ім'я, по батькові";
			this.editName.ConstraintTag = "FIRST_MIDDLE_NAME";
			this.editName.EditColor = System.Drawing.SystemColors.Window;
			this.editName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editName.ForeColor = System.Drawing.Color.Black;
			this.editName.IsPassword = false;
			this.editName.LabelWidth = 115;
			this.editName.Location = new System.Drawing.Point(10, 77);
			this.editName.MaxLength = null;
			this.editName.MinLength = null;
			this.editName.MultiLine = false;
			this.editName.Name = "editName";
			this.editName.ReadOnly = false;
			this.editName.RegExPattern = "";
			this.editName.Size = new System.Drawing.Size(375, 21);
			this.editName.TabIndex = 1;
			this.editName.Tag = "first_middle_name";
			this.editName.Value = "";
			this.editName.StateChanged += new System.EventHandler(this.editName_StateChanged);
			// 
			// editSurname
			// 
			this.editSurname.AllowContent = "";
			this.editSurname.AllowEdit = true;
			this.editSurname.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.editSurname.BackColor = System.Drawing.Color.Transparent;
			this.editSurname.Caption = "Прізвище";
			this.editSurname.ConstraintTag = null;
			this.editSurname.EditColor = System.Drawing.SystemColors.Window;
			this.editSurname.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editSurname.ForeColor = System.Drawing.Color.Black;
			this.editSurname.IsPassword = false;
			this.editSurname.LabelWidth = 115;
			this.editSurname.Location = new System.Drawing.Point(10, 50);
			this.editSurname.MaxLength = null;
			this.editSurname.MinLength = null;
			this.editSurname.MultiLine = false;
			this.editSurname.Name = "editSurname";
			this.editSurname.ReadOnly = false;
			this.editSurname.RegExPattern = "";
			this.editSurname.Size = new System.Drawing.Size(375, 21);
			this.editSurname.TabIndex = 0;
			this.editSurname.Tag = "last_name";
			this.editSurname.Value = "";
			this.editSurname.StateChanged += new System.EventHandler(this.editSurname_StateChanged);
			// 
			// cbCitizenship
			// 
			this.cbCitizenship.ActualityDate = null;
			this.cbCitizenship.AllowDrop = true;
			this.cbCitizenship.AllowEdit = false;
			this.cbCitizenship.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.cbCitizenship.BackColor = System.Drawing.Color.Transparent;
			this.cbCitizenship.CanBeEmpty = false;
			this.cbCitizenship.ConstraintTag = null;
			this.cbCitizenship.EditColor = System.Drawing.SystemColors.Window;
			this.cbCitizenship.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.cbCitizenship.LabelWidth = 115;
			this.cbCitizenship.Location = new System.Drawing.Point(10, 154);
			this.cbCitizenship.Name = "cbCitizenship";
			this.cbCitizenship.SelectedIndex = -1;
			this.cbCitizenship.SelectedItem = null;
			this.cbCitizenship.SelectedItemByName = null;
			this.cbCitizenship.Size = new System.Drawing.Size(375, 21);
			this.cbCitizenship.TabIndex = 6;
			this.cbCitizenship.Tag = "citizenship";
			this.cbCitizenship.VisibleCaption = true;
			this.cbCitizenship.ZDictionary = "CL_STATE";
			// 
			// editSubjATU
			// 
			this.editSubjATU.Address = null;
			this.editSubjATU.AllowEdit = true;
			this.editSubjATU.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.editSubjATU.BackColor = System.Drawing.Color.Transparent;
			this.editSubjATU.Caption = "Місце проживання";
			this.editSubjATU.ConstraintTag = null;
			this.editSubjATU.EditColor = System.Drawing.Color.AliceBlue;
			this.editSubjATU.EnableDenormalizedAddress = false;
			this.editSubjATU.ForeColor = System.Drawing.Color.Black;
			this.editSubjATU.LabelWidth = 115;
			this.editSubjATU.Location = new System.Drawing.Point(10, 181);
			this.editSubjATU.Name = "editSubjATU";
			this.editSubjATU.Size = new System.Drawing.Size(375, 56);
			this.editSubjATU.TabIndex = 7;
			this.editSubjATU.TabStop = false;
			this.editSubjATU.Tag = "address";
			this.editSubjATU.UkraineOnly = true;
			// 
			// lblPassport
			// 
			this.lblPassport.BackColor = System.Drawing.Color.Transparent;
			this.lblPassport.Location = new System.Drawing.Point(147, 127);
			this.lblPassport.Name = "lblPassport";
			this.lblPassport.Size = new System.Drawing.Size(53, 21);
			this.lblPassport.TabIndex = 10;
			this.lblPassport.Text = "Паспорт:";
			this.lblPassport.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// chkInclude
			// 
			this.chkInclude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.chkInclude.AutoSize = true;
			this.chkInclude.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkInclude.Location = new System.Drawing.Point(309, 12);
			this.chkInclude.Name = "chkInclude";
			this.chkInclude.Size = new System.Drawing.Size(76, 17);
			this.chkInclude.TabIndex = 9;
			this.chkInclude.Text = "Наявність";
			this.chkInclude.UseVisualStyleBackColor = true;
			this.chkInclude.Visible = false;
			this.chkInclude.CheckedChanged += new System.EventHandler(this.chkInclude_CheckedChanged);
			// 
			// btnFind
			// 
			this.btnFind.Location = new System.Drawing.Point(118, 126);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(23, 23);
			this.btnFind.TabIndex = 1000000;
			this.btnFind.TabStop = false;
			this.btnFind.Text = "?";
			this.btnFind.UseVisualStyleBackColor = true;
			this.btnFind.Visible = false;
			// 
			// FrameBlankNaturalSubject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.BackgroundFrame = System.Drawing.Color.AliceBlue;
			this.BorderColorFrame = System.Drawing.Color.SteelBlue;
			this.CaptionFrame = "Фізична особа";
			this.Controls.Add(this.btnFind);
			this.Controls.Add(this.chkInclude);
			this.Controls.Add(this.lblPassport);
			this.Controls.Add(this.checkBoxRelig);
			this.Controls.Add(this.editCode);
			this.Controls.Add(this.editPassportNum);
			this.Controls.Add(this.editPassportSer);
			this.Controls.Add(this.editName);
			this.Controls.Add(this.editSurname);
			this.Controls.Add(this.cbCitizenship);
			this.Controls.Add(this.editSubjATU);
			this.Name = "FrameBlankNaturalSubject";
			this.Size = new System.Drawing.Size(400, 246);
			this.Controls.SetChildIndex(this.shapeRectCaption, 0);
			this.Controls.SetChildIndex(this.editSubjATU, 0);
			this.Controls.SetChildIndex(this.cbCitizenship, 0);
			this.Controls.SetChildIndex(this.editSurname, 0);
			this.Controls.SetChildIndex(this.editName, 0);
			this.Controls.SetChildIndex(this.editPassportSer, 0);
			this.Controls.SetChildIndex(this.editPassportNum, 0);
			this.Controls.SetChildIndex(this.editCode, 0);
			this.Controls.SetChildIndex(this.checkBoxRelig, 0);
			this.Controls.SetChildIndex(this.lblPassport, 0);
			this.Controls.SetChildIndex(this.chkInclude, 0);
			this.Controls.SetChildIndex(this.btnFind, 0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Component Designer generated code
	}
}
