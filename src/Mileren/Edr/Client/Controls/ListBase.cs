/*
 * Shows a panel of checkboxes, one for each item that a subclass returns from LoadItems and
 * accepts in CanAdded, and exposes the checked items as Documents. AssignFromDictionary calls
 * Change, which clears and rebuilds the panel. Each checkbox keeps its item in Tag, which
 * Documents, CheckboxClicked and IsHaveChecked read. Assigning Documents unchecks every box, then
 * hands each item to SetDocument, which subclasses override to mark it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Controls
{
	public partial class ListBase : ControlBase
	{
		private bool allowEdit = false;

		///<summary>Конструктор</summary>
		public ListBase()
		{
			this.ParamSet = new ParamCollection();
			InitializeComponent();
            // Editing is allowed by default, after the designer controls exist.
            this.allowEdit = true;
		}

		/// <summary>
		/// Режим редактирования, при значении <b>false</b> все CheckBox становятся серыми и невыбираемыми
		/// </summary>
		public override bool AllowEdit
		{
			get
			{
				return this.allowEdit;
			}
			set
			{
				this.allowEdit = value;
				// The flag is passed to the panel children: checkboxes are enabled or disabled,
				// nested ControlBase controls get AllowEdit, and other user controls are also
				// disabled through ConversionUtils.
				foreach (Control ctr in this.pnlList.Controls)
				{
					if (ctr is CheckBox)
					{
						ctr.Enabled = value;
					}
					else if (ctr is ControlBase)
					{
						((ControlBase)ctr).AllowEdit = value;
					}
					else if (ctr is UserControl)
					{
						ctr.Enabled = value;
						ConversionUtils.SetAllowEditProp(ctr, value);
					}
				}
			}
		}

		private void ClearPanel()
		{
			this.pnlList.Controls.Clear();
		}

		protected void AssignFromDictionary()
		{
			this.Change(this, EventArgs.Empty);
		}

		private void NullChoice()
		{
			foreach (Control ctr in this.pnlList.Controls)
			{
				CheckBox chb = ctr as CheckBox;
				if (chb != null)
				{
					chb.Checked = false;
				}
			}
		}

		private void CheckboxClicked(object sender, EventArgs args)
		{
			CheckBox ctrSourse = sender as CheckBox;
			if (ctrSourse == null)
			{
				return;
			}
			bool isChecked = ctrSourse.Checked;
			object tag = ctrSourse.Tag;

			foreach (Control ctr in this.pnlList.Controls)
			{
				// Enables user controls in the panel whose Tag is the same item object as the
				// clicked checkbox, and disables them when it is unchecked.
				if (ctr is UserControl && ctr.Tag == tag)
				{
                    ctr.Enabled = isChecked;
				}
			}
		}
		private void SelectedIndexChanged(object sender, EventArgs e)
		{
			this.FireStateChanged(sender);
		}

		private void Change(object sender, EventArgs e)
		{
			// The panel is not rebuilt in the designer, so LoadItems is never run there.
			if (DesignerDetector.IsComponentInDesignMode(this))
			{
				return;
			}
			this.pnlList.SuspendLayout();
			ClearPanel();

			IDataClassCollection items = this.LoadItems();
			if (items != null)
			{
				int i = 15;
                // Controls docked Top are stacked with the most recently added one at the top, so
                // the loop runs backwards to show items[0] first. TabIndex = j keeps the tab order
                // in the same order as the collection.
                for (int j = items.Count - 1; j >= 0; j--)
                {
					IDataClass document = items[j];
                    CheckBox ctrCheck = new CheckBox();
                    ctrCheck.Text = document.ToString();
                    ctrCheck.Location = new Point(0, i);
                    ctrCheck.Padding = new Padding(20, ctrCheck.Padding.Top, ctrCheck.Padding.Right, ctrCheck.Padding.Bottom);
                    ctrCheck.CheckedChanged += new EventHandler(this.SelectedIndexChanged);
                    // The width is limited to the panel, and AutoEllipsis cuts text that does not
                    // fit instead of widening the panel.
                    ctrCheck.MaximumSize = new Size(pnlList.Width, 100);
                    ctrCheck.AutoSize = true;
                    ctrCheck.Dock = DockStyle.Top;
                    ctrCheck.AutoEllipsis = true;       // троетия для сток, ке влезающих на экран
                    ctrCheck.CheckAlign = ContentAlignment.TopLeft;

                    ctrCheck.Tag = document;
                    ctrCheck.CheckedChanged += new EventHandler(this.CheckboxClicked);
                    ctrCheck.TabIndex = j;

                    // The checkbox is built before the filter is checked, but it is put into the
                    // panel only when CanAdded accepts the item.
                    if (this.CanAdded(document))
					{
						this.pnlList.Controls.Add(ctrCheck);
					}
				}
			}
			this.pnlList.ResumeLayout();
		}
		
		/// <summary>
		/// Загрузка элементов для отображения в документе
		/// </summary>
		/// <returns>Коллекция элементов</returns>
		protected virtual IDataClassCollection LoadItems()
		{
			// The base list is empty, so the panel stays empty unless a subclass overrides this
			// method.
			IDataClassCollection IItems = DCFactory.CreateDataClassCollection();
			return IItems;
		}

		/// <summary>
		/// Проверка, можно-ли данную сущность можно добавить
		/// </summary>
		/// <returns>
		/// <b>True</b> - если сущность можно добавить<br/>
		/// <b>False</b> - если сущность добавлена быть не может
		/// </returns>
		protected virtual bool CanAdded(IDataClass dc)
		{
			return true;
		}

		/// <summary>
		/// Установка выбраного документа
		/// </summary>
		protected virtual void SetDocument(IDataClass dc)
		{
		}

		/// <summary>
		/// Существуют ли выбраные элементы
		/// </summary>
		public bool IsHaveChecked
		{
			get
			{
				foreach (Control ctr in this.pnlList.Controls)
				{
					CheckBox chb = ctr as CheckBox;
					if (chb != null && chb.Checked)
					{
						return true;
					}
				}

				return false;
			}
		}

		/// <summary>
		/// Все выбраные пользователем документы
		/// </summary>
		public IDataClassCollection Documents
		{
			get
			{
				IDataClassCollection IItems = DCFactory.CreateDataClassCollection();

				foreach (Control ctr in this.pnlList.Controls)
				{
					CheckBox chb = ctr as CheckBox;
					if (chb != null && chb.Checked)
					{
						IItems.Add(ctr.Tag as IDataClass);
					}
				}

				return IItems;
			}
			set
			{
				if (value == null)
				{
					return;
				}
				// The wait cursor is restored in finally, even when SetDocument throws. A null
				// collection changes nothing, and the current checks are kept.
				this.Cursor = Cursors.WaitCursor;
				try
				{
					NullChoice();
					foreach (IDataClass dc in value)
					{
						SetDocument(dc);
					}
				}
				finally
				{
					this.Cursor = Cursors.Default;
				}
			}
		}
	}
}
