/*
 * Shows the change checklist for a standalone branch and keeps each row in step with the subject
 * data. Rows follow the order of getAttributeNames and the CHANGE_LSUBJ_IDX constants: full name,
 * address, boss, signers, activity kinds, additional info. Flag-backed rows map to fields on the
 * STANDALONE_BRANCH record inside the PARAMSET parameter. Reads and writes of those rows point
 * mSubjectData at that branch before calling the base class. The boss and signers rows are derived
 * from the MEMBERS collection when the view is filled, and a boss toggle writes Change_type onto
 * the boss subject.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Controls
{
	/// <summary>
	/// Таблица изменений для филиала.
	/// </summary>
	public class ListStandaloneBranchChanges : ListChanges
	{
		// Списки изменений для филиала, индексы в таблице изменений.
		public const int CHANGE_LSUBJ_IDX_FULL_NAME = 0;
		public const int CHANGE_LSUBJ_IDX_ADDRESS = 1;
		public const int CHANGE_LSUBJ_IDX_BOSS = 2;
		public const int CHANGE_LSUBJ_IDX_SIGNERS = 3;
		public const int CHANGE_LSUBJ_IDX_ACTIVITIES = 4;
		public const int CHANGE_LSUBJ_IDX_ADDITIONAL = 5;
		public const int CHANGE_LSUBJ_IDX_FOUNDERS = 6;

		// Именование переменных.
		private const string is_change_name = "is_change_name";
		private const string is_change_address = "is_change_address";
		private const string is_change_activity_kind = "is_change_activity_kind";
		private const string is_change_additional = "is_change_additional";
		private const string is_change_boss = "is_change_boss";
		private const string is_change_signers = "is_change_signers";

		// Индексы в массиве названий изменений.
		private const int BOSS = 2;
		private const int SIGNERS = 3;

		private System.ComponentModel.IContainer components;

		// Назви змін для філії, у порядку getAttributeNames.
		private static class dict
		{
			public const string ChageFullNameCaption = "Зміна повного найменування";
			public const string ChageAddressCaption = "Зміна місцезнаходження";
			public const string ChageBossCaption = "Зміна керівника відокремленого підрозділу";
			public const string ChageSignersCaption = "Зміна відомостей про підписантів";
			public const string ChageActivityKindCaption = "Зміна видів діяльності";
			public const string ChageAdditionalInfoCaption = "Зміна додаткової інформації";
		}

		#region Инициализация

		/// <summary>
		/// Конструктор.
		/// </summary>
		public ListStandaloneBranchChanges()
		{
			InitializeComponent();
		}
		/// <summary>
		/// Получить названия изменений.
		/// </summary>
		/// <returns>Массив строк.</returns>
		protected override string[] getAttributeNames()
		{
			// The order must match getAttributeCaptions and the CHANGE_LSUBJ_IDX constants, since
			// one row index selects both a flag name and a caption; for example, index 4 is
			// is_change_activity_kind with the activity-kinds caption.
			string[] names = new string[] {
				is_change_name,
				is_change_address,
				is_change_boss,
				is_change_signers,
				is_change_activity_kind,
				is_change_additional,
			};

			return names;
		}

		/// <summary>
		/// Получить заголовки со списками изменений
		/// </summary>
		/// <returns>Массив строк.</returns>
		protected override string[] getAttributeCaptions()
		{
			string[] captions = new string[] {
				dict.ChageFullNameCaption,
				dict.ChageAddressCaption,
				dict.ChageBossCaption,
				dict.ChageSignersCaption,
				dict.ChageActivityKindCaption,
				dict.ChageAdditionalInfoCaption				
			};

			return captions;
		}

		#endregion

		#region Свойства контроля

        [Browsable(true)]
        public override bool AllowEdit
        {
            get
            {
                return base.AllowEdit;
            }
            set
            {
                base.AllowEdit = value;
                // change background color
                ControlBase.SetBackColorSilent(cbChanges, value ? SystemColors.Window : (Parent != null ? Parent.BackColor : SystemColors.Control), cbChanges.BackColor);
                cbChanges.Enabled = value;
            }
        }

		#endregion


		#region Заполнение отображения 

		protected override void ApplyFromSubjectData()
		{
			if (mSubjectData == null)
			{
				return;
			}

			ParamCollection p = mSubjectData["PARAMSET"] as ParamCollection;
			if (p == null)
			{
				return;
			}
			// выбрать филиал
			IDataClass branch = p["STANDALONE_BRANCH"].Value as IDataClass;
			if (branch != null)
			{
				// включить режим чтения
				bool read_only = this.ReadOnly;
				ReadOnly = false;
				try
				{
					// Only flag-backed rows are loaded here; the boss and signers rows, and any
					// row with an empty name, are skipped in this loop.
					for (int index = 0; index < this.attrib.Length; index++)
					{
						if (index != BOSS && index != SIGNERS &&
							this.attrib[index] != "")
						{
							// A missing flag is written back to the branch as "0", so filling the
							// view adds the field. The value is parsed as a double and truncated:
							// "1" checks the row, while "0" or "2" leaves it unchecked.
							if (branch[attrib[index]] == null)
								branch[attrib[index]] = "0";
							CheckState cs = (branch[attrib[index]] == null || (int)double.Parse(branch[attrib[index]].ToString()) != 1 ? CheckState.Unchecked : CheckState.Checked);

							cbChanges.SetItemCheckState(index, cs);
						}
					}
				}
				finally
				{
					// выключить режим чтения
					ReadOnly = read_only;
				}
			}

			// включить режим чтения
			bool ro = ReadOnly;
			ReadOnly = false;
			try
			{
				// The boss row is checked when getMemberChanged reports ChangeTypes.Change for the
				// boss role, and the signers row follows getMembersChanged for the signer role.
				// Neither is set when MEMBERS is null.
				IDataClassCollection members = getCollection("MEMBERS");

				DataAdapter.AdjustChangeType(members, false);

				if (members != null)
				{
					cbChanges.SetItemCheckState(BOSS,
						getMemberChanged(members, SubjectRole.Boss) == ChangeTypes.Change ? CheckState.Checked : CheckState.Unchecked);

					// The signers state is set between DisableEvents and EnableEvents, and events
					// are re-enabled in finally even if the check throws.
					DisableEvents();
					try
					{
						cbChanges.SetItemCheckState(SIGNERS,
							 getMembersChanged(members, SubjectRole.SIGNER) ? CheckState.Checked : CheckState.Unchecked);
					}
					finally
					{
						EnableEvents();
					}
				}
			}
			finally
			{
				// выключить режим чтения
				ReadOnly = ro;
			}
		}

		#endregion

		#region Обработка событий

		/// <summary>
		/// Boss, signers and founders rows are read straight from the checklist; every other row is read
		/// from the branch flags.
		/// </summary>
		public override bool GetItemChecked(int idx)
		{
			switch (idx)
			{
				case CHANGE_LSUBJ_IDX_BOSS:
				case CHANGE_LSUBJ_IDX_SIGNERS:
				case CHANGE_LSUBJ_IDX_FOUNDERS:
					return cbChanges.GetItemChecked(idx);
			}

			if (mSubjectData == null)
				return false;

			ParamCollection p = mSubjectData["PARAMSET"] as ParamCollection;
			if (p == null)
			{
				return false;
			}

	        IDataClass branch = p["STANDALONE_BRANCH"].Value as IDataClass;
            if (branch == null)
				return false;

			// The base class reads the flag from mSubjectData, so that field points at the branch
			// for the call and is restored in finally.
			IDataClass old_sd = mSubjectData;
			mSubjectData = branch;
			try
			{
				return base.GetItemChecked(idx);
			}
			finally
			{
				mSubjectData = old_sd;
			}
		}

		/// <summary>
		/// A boss toggle sets Change_type to Change or NoChange on the SUBJECT parameter keyed by
		/// the boss role number. A signers toggle stores nothing, and every other row is written by
		/// the base class against the branch record. Each path does nothing when PARAMSET, the boss
		/// entry or the branch is missing.
		/// </summary>
		protected override void Changed(int index, bool value)
		{
			switch (index)
			{
				case CHANGE_LSUBJ_IDX_BOSS:
					if (mSubjectData != null)
					{
						ParamCollection p = mSubjectData["PARAMSET"] as ParamCollection;
						if (p == null)
							return;

						string key = "SUBJECT" + (int)SubjectRole.Boss;
						if (!p.Exists(key))
							return;

						IDataClass boss = p[key].Value as IDataClass;
						if (boss == null)
							return;

						boss["Change_type"] = value ? (int)ChangeTypes.Change : (int)ChangeTypes.NoChange;
					}
					break;
				case CHANGE_LSUBJ_IDX_SIGNERS:
					break;
				default:
					if (mSubjectData != null)
					{
						ParamCollection p = mSubjectData["PARAMSET"] as ParamCollection;
						if (p == null)
							return;

						// выбрать филиал
						IDataClass branch = p["STANDALONE_BRANCH"].Value as IDataClass;
						if (branch == null)
						{
							return;
						}
						// выбрать установить для филиала
						IDataClass old_sd = mSubjectData;
						mSubjectData = branch;
						base.Changed(index, value);
						// восстановить предыдущий объект
						mSubjectData = old_sd;
					}
					break;
			}
		}

		#endregion

		#region Инициализация контрола

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
