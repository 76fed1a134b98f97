/*
 * Edits a legal-entity subject. Loading and saving go through the base class; form of ownership,
 * which has no tag, is handled here by dictionary id, and subject type and role are filled in on
 * save. Every edit-flag setter calls ApplyEditState, which combines each field's flag with the
 * frame's AllowEdit, and every visibility setter calls ArrangeRows, which restacks the rows. The
 * full name is rebuilt whenever the name, the legal form or its tick changes, and is checked
 * against the name's length limit. The find button offers the other legal subjects held in the
 * container parameters and loads a copy of the one picked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client.Controls;

namespace Mileren.Edr.Client.Frames
{
	/// <summary>
	/// Legal-entity block: EDRPOU code, name, short name, legal form (OLF) and whether it goes
	/// into the name, the full name built from them, form of ownership and address. Each field has
	/// its own edit flag, which takes effect only while the frame itself can be edited, and its own
	/// visibility; hidden rows close up. The fields sit on the frame's caption shape, so a subclass
	/// that brings the shape to the front keeps them in view; FrameBase.EnumerateControls reaches
	/// them there.
	/// </summary>
	public class FrameBlankLegalSubject : FrameSubjectData
	{
		#region Fields and properties

		/// <summary>
		/// Pixel top of the first row and the step between rows, used by ArrangeRows; they
		/// reproduce the designer positions 50, 77, 104 and so on.
		/// </summary>
		private const int FirstRowTop = 50;
		private const int RowStep = 27;

		public Mileren.MELREZA.Common.EditLabel editSubjCode;
		public Mileren.MELREZA.Common.EditLabel editSubjName;
		public Mileren.MELREZA.Common.EditLabel editSubjShortName;
		public Mileren.MELREZA.Common.EditLabel editFullName;
		public Mileren.Edr.Client.Controls.ComboBoxDictionary dictSubjOlf;
		public Mileren.Edr.Client.Controls.ComboBoxDictionary comboOwnType;
		public System.Windows.Forms.CheckBox checkBoxOPF;
		public Mileren.MELREZA.Common.EditATU editSubjATU;
		protected System.Windows.Forms.Button btnFind;
		private System.Windows.Forms.ContextMenuStrip menuSubjects;
		private System.Windows.Forms.ErrorProvider errorFullName;
		private System.ComponentModel.IContainer components;

		#region Event AllowEditNameOrAddressChanged
		/// <summary>
		/// Backing delegate of AllowEditNameOrAddressChanged; it is raised only by the
		/// AllowEditName and AllowEditAddress setters.
		/// </summary>
		private EventHandler eventAllowEditNameOrAddressChanged = null;

		public event EventHandler AllowEditNameOrAddressChanged
		{
			add { eventAllowEditNameOrAddressChanged += value; }
			remove { eventAllowEditNameOrAddressChanged -= value; }
		}

		private void FireAllowEditNameOrAddressChanged()
		{
			if (eventAllowEditNameOrAddressChanged != null)
				eventAllowEditNameOrAddressChanged(this, EventArgs.Empty);
		}
		#endregion

		#region EditATU properties

		[Browsable(false), DefaultValue(false)]
		public bool AllowForeignAddress
		{
			// UkraineOnly is the inverse of this property: allowing foreign addresses means the
			// address is not Ukraine-only.
			get { return !editSubjATU.UkraineOnly; }
			set
			{
				// The value is written only when it actually changes: setting true while
				// UkraineOnly is true flips it to false, and setting true again does nothing.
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

		#region Edit flags

		/// <summary>
		/// All flags start true, so a new frame is editable wherever AllowEdit allows.
		/// </summary>
		bool allowEditEDRPOU = true;
		bool allowEditName = true;
		bool allowEditShortName = true;
		bool allowEditFullName = true;
		bool allowEditOlf = true;
		bool allowEditOwnType = true;
		bool allowEditAddress = true;

		public bool AllowEditEDRPOU
		{
			get { return allowEditEDRPOU; }
			set { allowEditEDRPOU = value; ApplyEditState(); }
		}

		public bool AllowEditName
		{
			get { return allowEditName; }
			set
			{
				allowEditName = value;
				ApplyEditState();
				// The event is raised after ApplyEditState, so handlers see the controls already
				// updated; it fires on every set, even when the value is unchanged.
				FireAllowEditNameOrAddressChanged();
			}
		}

		public bool AllowEditShortName
		{
			get { return allowEditShortName; }
			set { allowEditShortName = value; ApplyEditState(); }
		}

		/// <summary>
		/// The full name is built from the legal form and the name; made editable it can be
		/// corrected by hand until one of those changes again.
		/// </summary>
		public bool AllowEditFullName
		{
			get { return allowEditFullName; }
			set { allowEditFullName = value; ApplyEditState(); }
		}

		/// <summary>
		/// Legal form and its "include in the name" tick.
		/// </summary>
		public bool AllowEditOlf
		{
			get { return allowEditOlf; }
			set { allowEditOlf = value; ApplyEditState(); }
		}

		public bool AllowEditOwnType
		{
			get { return allowEditOwnType; }
			set { allowEditOwnType = value; ApplyEditState(); }
		}

		public bool AllowEditAddress
		{
			get { return allowEditAddress; }
			set
			{
				allowEditAddress = value;
				ApplyEditState();
				FireAllowEditNameOrAddressChanged();
			}
		}

		/// <summary>
		/// Controls derived from ControlBase take AllowEdit; all others are just enabled or
		/// disabled. Each field follows its own flag as well.
		/// </summary>
		public override bool AllowEdit
		{
			get { return base.AllowEdit; }
			set
			{
				// The base is set first so that ApplyEditState reads the new AllowEdit.
				base.AllowEdit = value;
				ApplyEditState();
			}
		}

		private void ApplyEditState()
		{
			// Each control gets the frame flag AND its own. With AllowEdit false, every field is
			// locked even if all its flags are true; turning AllowEdit back on unlocks exactly the
			// fields whose flags are true.
			bool edit = AllowEdit;
			editSubjCode.AllowEdit = edit && allowEditEDRPOU;
			// The find button shares the code's flag, so locking the code also blocks picking a
			// subject.
			btnFind.Enabled = edit && allowEditEDRPOU;
			editSubjName.AllowEdit = edit && allowEditName;
			editSubjShortName.AllowEdit = edit && allowEditShortName;
			editFullName.AllowEdit = edit && allowEditFullName;
			dictSubjOlf.AllowEdit = edit && allowEditOlf;
			checkBoxOPF.Enabled = edit && allowEditOlf;
			comboOwnType.AllowEdit = edit && allowEditOwnType;
			editSubjATU.AllowEdit = edit && allowEditAddress;
		}

		#endregion

		#region Visibility

		/// <summary>
		/// All rows start visible; the constructor's call to ArrangeRows lays them out from these
		/// flags.
		/// </summary>
		bool visibleEDRPOU = true;
		bool visibleButtonFind = true;
		bool visibleShortName = true;
		bool visibleFullName = true;
		bool visibleOLF = true;
		bool visibleIncludeOLF = true;
		bool visibleOwnType = true;
		bool visibleAddress = true;

		public bool VisibleEDRPOU
		{
			get { return visibleEDRPOU; }
			set { visibleEDRPOU = value; ArrangeRows(); }
		}

		public bool VisibleButtonFind
		{
			get { return visibleButtonFind; }
			set { visibleButtonFind = value; ArrangeRows(); }
		}

		public bool VisibleShortName
		{
			get { return visibleShortName; }
			set { visibleShortName = value; ArrangeRows(); }
		}

		public bool VisibleFullName
		{
			get { return visibleFullName; }
			set { visibleFullName = value; ArrangeRows(); }
		}

		public bool VisibleOLF
		{
			get { return visibleOLF; }
			set { visibleOLF = value; ArrangeRows(); }
		}

		public bool VisibleIncludeOLF
		{
			get { return visibleIncludeOLF; }
			set { visibleIncludeOLF = value; ArrangeRows(); }
		}

		public bool VisibleOwnType
		{
			get { return visibleOwnType; }
			set { visibleOwnType = value; ArrangeRows(); }
		}

		public bool VisibleAddress
		{
			get { return visibleAddress; }
			set { visibleAddress = value; ArrangeRows(); }
		}

		/// <summary>
		/// Stacks the visible rows from the top; the address takes the rest of the height.
		/// </summary>
		private void ArrangeRows()
		{
			// With every row visible: code row at 50, name at 77, short name at 104, OLF at 131,
			// full name at 158, ownership at 185, and the address from 212.
			int top = FirstRowTop;
			editSubjCode.Visible = visibleEDRPOU;
			// The find button is hidden with the code row, even when VisibleButtonFind is true.
			btnFind.Visible = visibleEDRPOU && visibleButtonFind;
			checkBoxOPF.Visible = visibleIncludeOLF;
			// The code and the OLF tick share the first row, so the row is kept while either is
			// visible. With the code hidden and the tick shown, the tick stays at 52 and the name
			// still starts at 77.
			if (visibleEDRPOU || visibleIncludeOLF)
			{
				editSubjCode.Top = top;
				btnFind.Top = top - 1;
				checkBoxOPF.Top = top + 2;
				top += RowStep;
			}
			foreach (Control row in new Control[] { editSubjName, editSubjShortName, dictSubjOlf, editFullName, comboOwnType })
			{
				// The name row has no flag and is always shown. With short name and OLF hidden,
				// the full name moves up to 104, ownership to 131 and the address to 158.
				bool visible = row == editSubjShortName ? visibleShortName
					: row == dictSubjOlf ? visibleOLF
					: row == editFullName ? visibleFullName
					: row == comboOwnType ? visibleOwnType : true;
				row.Visible = visible;
				if (visible)
				{
					row.Top = top;
					top += RowStep;
				}
			}
			editSubjATU.Visible = visibleAddress;
			// The address takes the rest of the caption shape's height less a 9-pixel margin, but
			// never less than 56. It is repositioned even while hidden.
			editSubjATU.SetBounds(editSubjATU.Left, top, editSubjATU.Width, Math.Max(56, shapeRectCaption.ClientSize.Height - top - 9));
		}

		#endregion

		#endregion Fields and properties

		public FrameBlankLegalSubject()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Both dictionaries allow an empty choice with a blank name; LoadFromDataClass selects
			// that empty choice for a missing ownership type.
			dictSubjOlf.CanBeEmpty = true;
			dictSubjOlf.EmptyItemName = "";
			comboOwnType.CanBeEmpty = true;
			comboOwnType.EmptyItemName = "";

			// A change to any of the three full-name parts rebuilds the full name.
			editSubjName.StateChanged += new EventHandler(fullNamePart_StateChanged);
			dictSubjOlf.StateChanged += new EventHandler(fullNamePart_StateChanged);
			checkBoxOPF.CheckedChanged += new EventHandler(fullNamePart_StateChanged);
			// Lays the rows out once from the all-visible flags and sizes the address to the
			// shape.
			ArrangeRows();
		}

		/// <summary>
		/// Loads the subject as a legal entity; the form of ownership is kept by its dictionary id,
		/// so it is set here rather than by tag.
		/// </summary>
		public override void LoadFromDataClass(IDataClass subj_data)
		{
			if (subj_data == null)
				return;

			// The caller's own record is stamped as legal before the base load sees it.
			subj_data["sbj_type"] = (int)SubjectTypes.Legal;

			base.LoadFromDataClass(subj_data);

			object ownType = subj_data["own_type"];
			int ownTypeId = ownType == null ? 0 : (int)Convert.ToDouble(ownType);
			if (ownTypeId > 0)
				comboOwnType.SelectedItemById = ownTypeId;
			else
				comboOwnType.SelectedItem = comboOwnType.EmptyItem;

			// Rebuilds the full name from the freshly loaded name, legal form and tick.
			UpdateFullName();

			// The address control must see the container parameters, so this merge runs after the
			// base load.
			editSubjATU.ParamSet.Merge(ContainerParamCollection, true);
		}

		public override void SaveToDataClass(IDataClass dc)
		{
			base.SaveToDataClass(dc);
			// The base writes nothing while editing is off; neither does this.
			if (!AllowEdit)
				return;

			int ownTypeId = comboOwnType.SelectedItemById;
			dc["own_type"] = ownTypeId > 0 ? (object)(double)ownTypeId : null;
			// Type and role are filled in only when missing, and a type of 0 counts as missing, so
			// any other existing type or role is kept.
			if (dc["Sbj_type"] == null || Convert.ToDouble(dc["Sbj_type"]) == 0)
				dc["Sbj_type"] = (int)SubjectTypes.Legal;
			if (dc["Sbj_role"] == null)
				dc["Sbj_role"] = (int)SubjRole;
		}

		/// <summary>
		/// Loads a subject picked with the find button. Subclasses stamp their role on it first.
		/// </summary>
		protected virtual void OnSubjectSelectedByFind(IDataClass selectedSubject)
		{
			LoadFromDataClass(selectedSubject);
		}

		#region Full name

		/// <summary>
		/// The name with the legal form in front when "include" is ticked, as a legal subject is
		/// written out (SUBJECT_DATA.ToString).
		/// </summary>
		private void UpdateFullName()
		{
			// The legal form counts only while the tick is on: form "ТОВ" with name "Прогрес"
			// gives "ТОВ Прогрес", and unticked gives just "Прогрес".
			string olf = checkBoxOPF.Checked ? dictSubjOlf.SelectedItemByName : null;
			// Trim drops the joining space when the name is empty, so "ТОВ " becomes "ТОВ".
			string fullName = string.IsNullOrEmpty(olf) ? editSubjName.Text : (olf + " " + editSubjName.Text).Trim();
			editFullName.Text = fullName;

			// The full name is checked against the longest name the register accepts.
			int? maxLength = editSubjName.MaxLength;
			// An empty string clears the error mark, and the check is skipped when the name has no
			// length limit.
			errorFullName.SetError(editFullName,
				maxLength.HasValue && fullName.Length > maxLength.Value ? ConstraintConsts.LegalFullName : string.Empty);
		}

		private void fullNamePart_StateChanged(object sender, EventArgs e)
		{
			UpdateFullName();
		}

		#endregion

		#region Find

		/// <summary>
		/// Offers the legal subjects already on the card (the container parameters) whose code
		/// matches the typed one, or all of them when no code is typed.
		/// </summary>
		private void btnFind_Click(object sender, EventArgs e)
		{
			// Entries from the previous click are removed, so each click builds the list afresh.
			menuSubjects.Items.Clear();
			string code = editSubjCode.Text.Trim();
			if (ContainerParamCollection != null)
			{
				foreach (Param p in ContainerParamCollection)
				{
					IDataClass dc = p.Value as IDataClass;
					// Skips parameters that are not records, this frame's own data and empty
					// records.
					if (dc == null || object.ReferenceEquals(dc, InternalData) || dc.IsEmpty)
						continue;
					// Only legal subjects are listed; a record with no type is left out.
					if (dc["Sbj_type"] == null || Convert.ToInt32(dc["Sbj_type"]) != (int)SubjectTypes.Legal)
						continue;
					string dcCode = dc["Code"] == null ? string.Empty : dc["Code"].ToString();
					// The match is exact string equality with the trimmed typed code.
					if (code.Length > 0 && dcCode != code)
						continue;
					ToolStripItem item = menuSubjects.Items.Add(dcCode + " " + dc.ToString());
					// The record travels in the item's Tag to menuSubject_Click.
					item.Tag = dc;
					item.Click += new EventHandler(menuSubject_Click);
				}
			}
			if (menuSubjects.Items.Count == 0)
			{
				new MessageOk(code.Length > 0 ? "Юридичну особу з кодом " + code + " не знайдено" : "Юридичних осіб не знайдено", "Пошук").ShowDialog();
				return;
			}
			// Opens the menu just below the button.
			menuSubjects.Show(btnFind, new Point(0, btnFind.Height));
		}

		private void menuSubject_Click(object sender, EventArgs e)
		{
			// A copy is loaded, so editing here leaves the other subject as it is.
			IDataClass dc = ((ToolStripItem)sender).Tag as IDataClass;
			// The picked record is cloned through ICloneable; a record that does not implement it
			// makes the cast throw.
			if (dc != null)
				OnSubjectSelectedByFind((IDataClass)((ICloneable)dc).Clone());
		}

		#endregion

		#region Component Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// The fields are added to shapeRectCaption rather than to the frame itself, which is why
		/// ArrangeRows measures the shape's client height.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.editSubjCode = new Mileren.MELREZA.Common.EditLabel();
			this.btnFind = new System.Windows.Forms.Button();
			this.checkBoxOPF = new System.Windows.Forms.CheckBox();
			this.editSubjName = new Mileren.MELREZA.Common.EditLabel();
			this.editSubjShortName = new Mileren.MELREZA.Common.EditLabel();
			this.dictSubjOlf = new Mileren.Edr.Client.Controls.ComboBoxDictionary();
			this.editFullName = new Mileren.MELREZA.Common.EditLabel();
			this.comboOwnType = new Mileren.Edr.Client.Controls.ComboBoxDictionary();
			this.editSubjATU = new Mileren.MELREZA.Common.EditATU();
			this.menuSubjects = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.errorFullName = new System.Windows.Forms.ErrorProvider(this.components);
			this.SuspendLayout();
			// 
			// shapeRectCaption
			// 
			this.shapeRectCaption.BackColor = System.Drawing.Color.AliceBlue;
			this.shapeRectCaption.Background = System.Drawing.Color.AliceBlue;
			this.shapeRectCaption.BorderColor = System.Drawing.Color.SteelBlue;
			this.shapeRectCaption.Caption = "Юридична особа";
			this.shapeRectCaption.Size = new System.Drawing.Size(400, 280);
			// 
			// editSubjCode
			// 
			this.editSubjCode.BackColor = System.Drawing.Color.Transparent;
			this.editSubjCode.Caption = "Код ЄДРПОУ";
			this.editSubjCode.EditColor = System.Drawing.SystemColors.Window;
			this.editSubjCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editSubjCode.ForeColor = System.Drawing.Color.Black;
			this.editSubjCode.LabelWidth = 150;
			this.editSubjCode.Location = new System.Drawing.Point(10, 50);
			this.editSubjCode.Name = "editSubjCode";
			this.editSubjCode.Size = new System.Drawing.Size(230, 21);
			this.editSubjCode.TabIndex = 0;
			this.editSubjCode.Tag = "code";
			this.editSubjCode.Value = "";
			// 
			// btnFind
			// 
			this.btnFind.Location = new System.Drawing.Point(242, 49);
			this.btnFind.Name = "btnFind";
			this.btnFind.Size = new System.Drawing.Size(23, 23);
			this.btnFind.TabIndex = 1;
			this.btnFind.TabStop = false;
			this.btnFind.Text = "?";
			this.btnFind.UseVisualStyleBackColor = true;
			this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
			// 
			// checkBoxOPF
			// 
			this.checkBoxOPF.AutoSize = true;
			this.checkBoxOPF.BackColor = System.Drawing.Color.Transparent;
			this.checkBoxOPF.Location = new System.Drawing.Point(270, 52);
			this.checkBoxOPF.Name = "checkBoxOPF";
			this.checkBoxOPF.Size = new System.Drawing.Size(115, 17);
			this.checkBoxOPF.TabIndex = 2;
			this.checkBoxOPF.Tag = "include_olf";
			this.checkBoxOPF.Text = "ОПФ у найменуванні";
			this.checkBoxOPF.UseVisualStyleBackColor = false;
			// 
			// editSubjName
			// 
			this.editSubjName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.editSubjName.BackColor = System.Drawing.Color.Transparent;
			this.editSubjName.Caption = "Найменування";
			this.editSubjName.EditColor = System.Drawing.SystemColors.Window;
			this.editSubjName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editSubjName.ForeColor = System.Drawing.Color.Black;
			this.editSubjName.LabelWidth = 150;
			this.editSubjName.Location = new System.Drawing.Point(10, 77);
			this.editSubjName.Name = "editSubjName";
			this.editSubjName.Size = new System.Drawing.Size(375, 21);
			this.editSubjName.TabIndex = 3;
			this.editSubjName.Tag = "name";
			this.editSubjName.Value = "";
			// 
			// editSubjShortName
			// 
			this.editSubjShortName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.editSubjShortName.BackColor = System.Drawing.Color.Transparent;
			this.editSubjShortName.Caption = "Скорочене найменування";
			this.editSubjShortName.EditColor = System.Drawing.SystemColors.Window;
			this.editSubjShortName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editSubjShortName.ForeColor = System.Drawing.Color.Black;
			this.editSubjShortName.LabelWidth = 150;
			this.editSubjShortName.Location = new System.Drawing.Point(10, 104);
			this.editSubjShortName.Name = "editSubjShortName";
			this.editSubjShortName.Size = new System.Drawing.Size(375, 21);
			this.editSubjShortName.TabIndex = 4;
			this.editSubjShortName.Tag = "short_name";
			this.editSubjShortName.Value = "";
			// 
			// dictSubjOlf
			// 
			this.dictSubjOlf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.dictSubjOlf.BackColor = System.Drawing.Color.Transparent;
			this.dictSubjOlf.EditColor = System.Drawing.SystemColors.Window;
			this.dictSubjOlf.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.dictSubjOlf.Label.Text = "Орг.-правова форма";
			this.dictSubjOlf.LabelWidth = 150;
			this.dictSubjOlf.Location = new System.Drawing.Point(10, 131);
			this.dictSubjOlf.Name = "dictSubjOlf";
			this.dictSubjOlf.Size = new System.Drawing.Size(375, 21);
			this.dictSubjOlf.TabIndex = 5;
			this.dictSubjOlf.Tag = "olf_type";
			this.dictSubjOlf.VisibleCaption = true;
			this.dictSubjOlf.ZDictionary = "OLF_TYPE";
			// 
			// editFullName
			// 
			this.editFullName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.editFullName.BackColor = System.Drawing.Color.Transparent;
			this.editFullName.Caption = "Повне найменування";
			this.editFullName.EditColor = System.Drawing.SystemColors.Window;
			this.editFullName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.editFullName.ForeColor = System.Drawing.Color.Black;
			this.editFullName.LabelWidth = 150;
			this.editFullName.Location = new System.Drawing.Point(10, 158);
			this.editFullName.Name = "editFullName";
			this.editFullName.Size = new System.Drawing.Size(375, 21);
			this.editFullName.TabIndex = 6;
			this.editFullName.TabStop = false;
			this.editFullName.Value = "";
			// 
			// comboOwnType
			// 
			this.comboOwnType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.comboOwnType.BackColor = System.Drawing.Color.Transparent;
			this.comboOwnType.EditColor = System.Drawing.SystemColors.Window;
			this.comboOwnType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.comboOwnType.Label.Text = "Форма власності";
			this.comboOwnType.LabelWidth = 150;
			this.comboOwnType.Location = new System.Drawing.Point(10, 185);
			this.comboOwnType.Name = "comboOwnType";
			this.comboOwnType.Size = new System.Drawing.Size(375, 21);
			this.comboOwnType.TabIndex = 7;
			this.comboOwnType.VisibleCaption = true;
			this.comboOwnType.ZDictionary = "OWN_TYPE";
			// 
			// editSubjATU
			// 
			this.editSubjATU.Address = null;
			this.editSubjATU.AllowEdit = true;
			this.editSubjATU.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.editSubjATU.BackColor = System.Drawing.Color.Transparent;
			this.editSubjATU.Caption = "Місцезнаходження";
			this.editSubjATU.EditColor = System.Drawing.Color.AliceBlue;
			this.editSubjATU.EnableDenormalizedAddress = false;
			this.editSubjATU.ForeColor = System.Drawing.Color.Black;
			this.editSubjATU.LabelWidth = 150;
			this.editSubjATU.Location = new System.Drawing.Point(10, 212);
			this.editSubjATU.Name = "editSubjATU";
			this.editSubjATU.Size = new System.Drawing.Size(375, 56);
			this.editSubjATU.TabIndex = 8;
			this.editSubjATU.TabStop = false;
			this.editSubjATU.Tag = "address";
			this.editSubjATU.UkraineOnly = true;
			// 
			// menuSubjects
			// 
			this.menuSubjects.Name = "menuSubjects";
			// 
			// errorFullName
			// 
			this.errorFullName.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
			// 
			// FrameBlankLegalSubject
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.AliceBlue;
			this.BackgroundFrame = System.Drawing.Color.AliceBlue;
			this.BorderColorFrame = System.Drawing.Color.SteelBlue;
			this.CaptionFrame = "Юридична особа";
			this.shapeRectCaption.Controls.Add(this.btnFind);
			this.shapeRectCaption.Controls.Add(this.checkBoxOPF);
			this.shapeRectCaption.Controls.Add(this.editSubjCode);
			this.shapeRectCaption.Controls.Add(this.editSubjName);
			this.shapeRectCaption.Controls.Add(this.editSubjShortName);
			this.shapeRectCaption.Controls.Add(this.dictSubjOlf);
			this.shapeRectCaption.Controls.Add(this.editFullName);
			this.shapeRectCaption.Controls.Add(this.comboOwnType);
			this.shapeRectCaption.Controls.Add(this.editSubjATU);
			this.Name = "FrameBlankLegalSubject";
			this.Size = new System.Drawing.Size(400, 280);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion Component Designer generated code
	}
}
