/*
 * Moves subject collections between a data object and any ListSubjects controls on the frame, by
 * hooking the base's set and get control-value events. Each list is bound to the collection stored
 * under its Tag key. On set, the list receives that collection plus optional filter, action and
 * edit settings. On get, the list's documents are merged back: missing ones are added, and stale
 * entries of the same Sbj_role are dropped, so entries with other roles sharing the collection
 * survive.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
	public class FrameListSubjectsData : FrameSubjectData
	{
		private IContainer components;

		public FrameListSubjectsData()
		{
			InitializeComponent();
			// Handlers are attached only at run time, so in the designer control values never pass
			// through them.
			if (!DesignerDetector.IsComponentInDesignMode(this))
			{
				base.SetControlValueEvent += BeforeSetControlValueHandler;
				base.GetControlValueEvent += BeforeGetControlValueHandler;
			}
		}

		private void BeforeSetControlValueHandler(object sender, ControlValueEventArgs e)
		{
			if (e.Control is ListSubjects)
			{
				ListSubjects listSubjects = (ListSubjects)e.Control;
				// The data object key is the control's Tag, so a ListSubjects must carry the
				// collection's key as a string Tag.
				listSubjects.SetDocuments(e.DataClass[((Control)listSubjects).Tag as string] as IDataClassCollection);
				if (e.DataClass["CHANGE_TYPE"] != null)
				{
					listSubjects.ChangeFilter = (ChangeTypes)e.DataClass["CHANGE_TYPE"];
				}
				// CHANGE_TYPE, ALLOWED_ACTIONS and ALLOW_CHANGES are applied only when present, so
				// a missing key keeps the list's current setting.
				if (e.DataClass["ALLOWED_ACTIONS"] != null)
				{
					listSubjects.AllowedActions = (AllowedActions)e.DataClass["ALLOWED_ACTIONS"];
				}
				if (e.DataClass["ALLOW_CHANGES"] != null)
				{
					listSubjects.AllowEdit = (bool)e.DataClass["ALLOW_CHANGES"];
				}
				listSubjects.setParams(base.ContainerParamCollection);
				e.Handled = true;
			}
			else
			{
				// Any other control type gets Handled = false.
				e.Handled = false;
			}
		}

		protected void BeforeGetControlValueHandler(object sender, ControlValueEventArgs e)
		{
			if (e.Control is ListSubjects)
			{
				ListSubjects listSubjects = (ListSubjects)e.Control;
				IDataClassCollection documents = listSubjects.GetDocuments();
				// An empty or null list leaves the data object untouched, yet Handled is still set
				// below.
				if (documents != null && documents.Count > 0)
				{
					IDataClassCollection dataClassCollection = e.DataClass[((Control)listSubjects).Tag as string] as IDataClassCollection;
					if (dataClassCollection != null && dataClassCollection.Count > 0)
					{
						// First pass adds list documents that are not yet stored.
						foreach (IDataClass item in documents)
						{
							if (!dataClassCollection.Contains(item))
							{
								dataClassCollection.Add(item);
							}
						}
						// The first document's role selects which stored entries to prune.
						// Example: stored [A(1), D(1), B(2)], list [A] gives [A, B]; D is dropped,
						// B kept.
						if (documents[0]["Sbj_role"] != null)
						{
							int subjectRole = int.Parse(documents[0]["Sbj_role"].ToString());
							int index = 0;
							while (index < dataClassCollection.Count)
							{
								IDataClass dataClass = dataClassCollection[index];
								if (!documents.Contains(dataClass) && dataClass["Sbj_role"] != null && int.Parse(dataClass["Sbj_role"].ToString()) == subjectRole)
								{
									dataClassCollection.RemoveAt(index);
								}
								else
								{
									// The index advances only when nothing was removed, because
									// RemoveAt shifts the next entry into the current slot.
									index++;
								}
							}
						}
					}
					else
					{
						// With no stored collection, or an empty one, the list's own collection
						// object is stored under the key.
						e.DataClass[((Control)listSubjects).Tag as string] = documents;
					}
				}
				e.Handled = true;
			}
			else
			{
				e.Handled = false;
			}
		}

		/// <summary> 
		/// Clean up any resources being used.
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
