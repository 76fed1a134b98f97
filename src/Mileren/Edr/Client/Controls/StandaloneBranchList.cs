/*
 * Lists standalone branch subjects and edits one at a time in a dialog built from the
 * FrameCardStandaloneBranchEdit frame. editSubject copies the entry and the calling frame's
 * request data into the dialog's parameter set and shows the dialog. On OK it writes the edited
 * fields, activity kinds and members back into the entry, with the branch's own record kept as the
 * member whose role is StandaloneBranch. updateButtons and refreshFilter set the list buttons and
 * the edit column from the operation type and the change filter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Список филиалов.
    /// </summary>
	public class StandaloneBranchList : ListSubjects
    {
        #region Constructor

		public StandaloneBranchList()
        {
            InitializeComponent();

            Tag = "BRANCHES";
        }

        #endregion

		/// <summary>
		/// Returns the source as given, so no branch entries are filtered out.
		/// </summary>
		protected override Mileren.MELREZA.Common.IDataClassCollection filterDataSource(Mileren.MELREZA.Common.IDataClassCollection dataSource)
		{
			return dataSource;
		}

		protected override Mileren.MELREZA.Common.FrameBase getEditingFrame()
		{
            return (Mileren.MELREZA.Common.FrameBase)Builder.CreateFrame("FrameCardStandaloneBranchEdit");
		}

		/// <summary>
		/// New entries start as a fresh subject from DataClassFactory.CreateSubject.
		/// </summary>
		protected override Mileren.MELREZA.Common.IDataClass getItem()
		{
			return DataObjects.DataClassFactory.CreateSubject();
		}

		/// <summary>
		/// Returns false for a null entry, when the dialog frame is not a FrameContainer, when
		/// editing is not allowed, or when the dialog is not closed with OK. Otherwise it returns
		/// true after updating the entry.
		/// </summary>
		protected override bool editSubject(Mileren.MELREZA.Common.IDataClass dc, bool isIntendedForAdding)
		{
			if (dc == null)
				return false;

			try
			{
				// The change type is captured before editing so that an Insert entry keeps its
				// type at the end; a missing value counts as NoChange.
				ChangeTypes ct = (ChangeTypes)(dc["Change_type"] == null ? (int)ChangeTypes.NoChange : (int)dc["Change_type"]);

				Mileren.MELREZA.Common.FrameBase requestFrame = null;
                // Walks up the parents until it reaches a FormBase and overwrites requestFrame at
                // each FrameBase, so the outermost frame below the form supplies the request
                // parameters.
                for (Control control = this; control != null; control = control.Parent)
                {
                    if (control is Forms.FormBase) break;
                    if (control is Mileren.MELREZA.Common.FrameBase)
                        requestFrame = control as Mileren.MELREZA.Common.FrameBase;
                }

				Mileren.MELREZA.Common.Parameters.ParamCollection paramset = requestFrame.ParamSet;
				if (paramset != null)
				{
					if (paramset.Exists("REQUEST"))
					{
						editItemForm.AttachFrame.ParamSet.Add("REQUEST", paramset["REQUEST"].Value, false, true);
					}
					if (paramset.Exists("op_type"))
					{
						double op_type = (double)paramset["op_type"].Value;
					}
				}

				Mileren.MELREZA.Common.FrameContainer cont = editItemForm.AttachFrame as Mileren.MELREZA.Common.FrameContainer;
				if (cont == null)
				{
					return false;
				}

				editItemForm.AttachFrame.ParamSet.Clear();

                if (paramset.Exists("SUBJECT"))
                {
					editItemForm.AttachFrame.ParamSet.Add("SUBJECT", paramset["SUBJECT"].Value);
                }
				
				Mileren.MELREZA.Common.Parameters.ParamCollection p = editItemForm.AttachFrame.ParamSet;

				// activity kinds
				Mileren.MELREZA.Common.IDataClass activity_kind = DataObjects.DataClassFactory.CreateHashtable();
				DataObjects.DataAdapter.AdjustChangeType(dc["Activity_kinds"] as Mileren.MELREZA.Common.IDataClassCollection);
				activity_kind["ACTIVITY_KINDS"] = dc["Activity_kinds"];
				// All activity kinds are shown when the filter is All, or when an existing entry
				// is opened without edit rights.
				activity_kind["SHOW_ALL_KINDS"] = ChangeFilter == ChangeTypes.All || !isIntendedForAdding && !AllowEdit;
				p.Add("ACTIVITY_KINDS", activity_kind);

				// members
				Mileren.MELREZA.Common.IDataClassCollection old_members_coll = dc["Members"] as Mileren.MELREZA.Common.IDataClassCollection;
				activity_kind = DataObjects.DataClassFactory.CreateHashtable();
				activity_kind["MEMBERS"] = old_members_coll;
				activity_kind["CHANGE_TYPE"] = ChangeFilter;

				// Member actions default to this list's own. When op_type is set and is not
				// FR2L06, the request's MEMBERS entry can override them through its
				// ALLOWED_ACTIONS value.
				AllowedActions aa = AllowedActions;
				if (paramset.Exists("op_type") && paramset["op_type"].Value != null && double.Parse(paramset["op_type"].Value.ToString()) != Operations.FR2L06 && paramset.Exists("MEMBERS"))
				{
					Mileren.MELREZA.Common.IDataClass old_members = paramset["MEMBERS"].Value as Mileren.MELREZA.Common.IDataClass;
					if (old_members != null && old_members["ALLOWED_ACTIONS"] != null)
						aa = (AllowedActions)old_members["ALLOWED_ACTIONS"];
				}
				activity_kind["ALLOWED_ACTIONS"] = aa;

				p.Add("MEMBERS", activity_kind);
				p.Add("CHANGE_TYPE", ChangeFilter);
				p.Add("ALLOWED_ACTIONS", AllowedActions);

                // op_type.
                if (paramset.Exists("op_type") && !p.Exists("op_type"))
                {
                    p.Add("op_type", paramset["op_type"].Value);
                }

				// stand-alone branch in member collection
				Mileren.MELREZA.Common.IDataClassCollection members_coll = old_members_coll.Find("Sbj_role", (int)SubjectRole.StandaloneBranch);
				if (members_coll.Count > 0)
					p.Add("STANDALONE_BRANCH", members_coll[0]);
				else
					p.Add("STANDALONE_BRANCH", DataObjects.DataClassFactory.CreateSubjectData());
			
				DataObjects.DataAdapter.SubjectToParameters(dc, p);
				// If SubjectToParameters added no PARAMSET, a wrapper pointing back to p is added.
				// This matches what ListStandaloneBranchChanges reads: PARAMSET first, then
				// STANDALONE_BRANCH.
				if (!p.Exists("PARAMSET"))
				{
					activity_kind = DataObjects.DataClassFactory.CreateHashtable();
					activity_kind["PARAMSET"] = p;
					p.Add("PARAMSET", activity_kind);
				}
				if (paramset.Exists("op_type"))
				{
                    double op_type = double.Parse(paramset["op_type"].Value.ToString());
					// && binds before ||, so the changes control is shown for any existing entry,
					// and for a new one only when the request is VIEW_ONLY.
					p.Add("SHOW_CHANGES_CTRL", !isIntendedForAdding || requestFrame.ParamSet.Exists("VIEW_ONLY") && (bool)requestFrame.ParamSet["VIEW_ONLY"].Value, false, true);
				}

				if (!AllowEdit)
				{
					editItemForm.AttachFrame.ParamSet.Add("VIEW_ONLY", true);
				}
				editItemForm.OnlyOneButton = !AllowEdit;
				
                cont.ApplyToControls();

				bool ok = editItemForm.ShowDialog() == DialogResult.OK;
                editItemForm.AttachFrame.ClearControls();
                // окно редактирования выбранного филиала закрывали при отключенной кнопке сохранения
				if (!AllowEdit)
				{
					// Returning here means a view-only session never changes the entry or its
					// change type.
					return false;
				}

				if(ok)
				{
					cont.ApplyToParameters();

					DataObjects.DataAdapter.ParametersToSubject(dc, p);

					// activity kind
					activity_kind = p["ACTIVITY_KINDS"].Value as Mileren.MELREZA.Common.IDataClass;
					dc["Activity_kinds"] = activity_kind["ACTIVITY_KINDS"];

					// members
					members_coll = (((p["MEMBERS"].Value as Mileren.MELREZA.Common.IDataClass)["MEMBERS"]) as Mileren.MELREZA.Common.IDataClassCollection);

					// stand-alone branch in member collection
					Mileren.MELREZA.Common.IDataClassCollection old_coll = members_coll.Find("Sbj_role", (int)SubjectRole.StandaloneBranch);
					// The first branch record found is replaced by the edited one, which is tagged
					// with the StandaloneBranch role before it is added.
					if (old_coll.Count > 0)
						members_coll.Remove(old_coll[0]);

					Mileren.MELREZA.Common.IDataClass standalonebranch = p["STANDALONE_BRANCH"].Value as Mileren.MELREZA.Common.IDataClass;
					standalonebranch["Sbj_role"] = (int)SubjectRole.StandaloneBranch;

                    members_coll.Add(standalonebranch);
						
					Mileren.MELREZA.Common.IDataClassCollection new_members_coll = dc["Members"] as Mileren.MELREZA.Common.IDataClassCollection;
					// Entry members missing from the dialog's collection are appended, and the
					// merged collection then replaces the entry's members.
					if (new_members_coll != null && new_members_coll.Count > 0)
						foreach (Mileren.MELREZA.Common.IDataClass member in new_members_coll)
						{
							if (!members_coll.Contains(member))
								members_coll.Add(member);
						}
					dc["Members"] = members_coll;

					// change_type
					if (ct != ChangeTypes.Insert)
					{
						// An Insert entry stays Insert; any other entry becomes Change after a
						// successful edit.
						dc["Change_type"] = (int)ChangeTypes.Change;
					}
				}
				return ok;
			}
			finally
			{
				// editItemForm is cleared on every exit, including early returns and exceptions.
				editItemForm = null;
			}
		}


		#region ActionButtons
		/// <summary>
		/// Обновить состояние кнопок управления списком.
		/// </summary>
		protected override void updateButtons()
		{
			// When op_type parses as a number, add, edit and remove follow AllowEdit. FR2L06
			// leaves only the add button, and FR2L08 relabels add as an edit button and hides the
			// other two.
			base.updateButtons();
			if (parameters != null && parameters.Exists("op_type"))
			{
				double op_type;
				if (double.TryParse(parameters["op_type"].Value.ToString(), out op_type))
				{
					buttonAdd.Enabled = AllowEdit;
					buttonEdit.Enabled = AllowEdit;
					buttonRemove.Enabled = AllowEdit;

					if (op_type == Operations.FR2L06)
					{
						buttonEdit.Visible = false;
						buttonRemove.Visible = false;
					}
					if (op_type == Operations.FR2L08)
					{
						buttonAdd.Text = "Редагувати";
						buttonEdit.Visible = false;
						buttonRemove.Visible = false;
					}
				}
			}
		}

		#endregion ActionButtons

		protected override void refreshFilter()
		{
			base.refreshFilter();

            // The edit column is made visible under every filter except Delete.
            if (ChangeFilter != ChangeTypes.Delete)
                this.cEdit.Visible = true;
		}

		protected override SubjectRole subjectRole
		{
			get { return SubjectRole.StandaloneBranch; }
		}

		#region Instagator's generated methods
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Name = "StandaloneBranchList";
			this.Tag = "BRANCHES";
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
