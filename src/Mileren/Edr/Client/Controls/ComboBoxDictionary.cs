/*
 * A labelled drop-down filled from a named domain dictionary loaded through
 * DataAdapter.LoadDomainDictionary for the current ActualityDate. Setting ZDictionary or
 * CanBeEmpty, calling ApplyFilter, or a change of actuality date all lead to Change. Change clears
 * the list, puts a shared virtual empty item first when CanBeEmpty, adds each non-blank entry that
 * Filter accepts, and then reselects the earlier item by its "name" value. Selection can be set by
 * object, index, "name" or "id"; these setters work by setting combo.SelectedIndex, after which
 * combo_SelectedIndexChanged updates mSelectedItem and raises FireStateChanged. Backspace and
 * Delete clear the selection when CanBeEmpty is set.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;

namespace Mileren.Edr.Client.Controls
{
    public class ComboBoxDictionary : ControlBaseDict, IControlDictionary
    {
        #region Поля

        /// <summary>
        /// Выбранный элемент
        /// </summary>
        private IDataClass mSelectedItem;

        /// <summary>
        /// "Пустой" ли элемент в начале списка
        /// </summary>
        private bool mCanBeEmpty;

        /// <summary>
        /// Наименование словаря
        /// </summary>
        private string mDictionary = "";
        /// <summary>
        /// Предыдущее выбранное значение элемента управления
        /// </summary>
        private int prevSelectionId = -2;

        #endregion Поля

        #region Функция фильтрации (DL)
        /// <summary>
        /// Функция фильтрации
        /// </summary>
        /// <param name="item">Возможный элемент списка</param>
        /// <returns>Признак необходимости включения элемента в список</returns>
        public delegate bool FilterDelegate(IDataClass item);
        /// <summary>
        /// Функция фильтрации содержимого комбо списка
        /// </summary>
        public FilterDelegate Filter;
        #endregion

        #region CommonColor
        public Color EditColor
        {
            get
            {
                // The edit colour is that of the inner combo, not of the user control itself.
                return combo.BackColor;
            }
            set
            {
                ControlBase.SetBackColorSilent(combo, value);
            }
        }
        #region public void ApplyFilter()
        /// <summary>
        /// Filter is a plain field with no setter, so assigning it does not reload anything; this
        /// call rebuilds the list with the current filter.
        /// </summary>
        public void ApplyFilter()
        {
            AssignFromDictionary();
        }
        #endregion

        #region public int ItemsCount

        public int ItemsCount
        {
            get
            {
                // Counts the combo's items, which include the empty item when CanBeEmpty is set.
                return combo.Items.Count;
            }
        }

        #endregion
        #endregion


        #region Публичные свойства (ZMozhno, Pусский)



        #region Словарь ([ZMozhno], Browsable(false), DL)
        /// <summary>
        /// Наименование словаря
        /// </summary>
        [Browsable(true)]
        public string ZDictionary
        {
            get
            {
                return mDictionary;
            }
            set
            {
                // Case-insensitive comparison: assigning the same name in different casing neither
                // replaces the name nor reloads the list.
                if (String.Compare(mDictionary, value, true) != 0)
                {
                    mDictionary = value;

                    // Формируем имя словаря для загрузки
                    ParamSet = new ParamCollection();
                    // ParamSet is replaced by a new collection holding only the "Dictionary"
                    // entry, so any parameters set earlier are dropped.
                    ParamSet.Add("Dictionary", mDictionary, false);

                    AssignFromDictionary();
                }
            }
        }

        #endregion Словарь
        #region Надпись ([ZMozhno])

        /// <summary>
        /// Надпись над полем ввода
        /// </summary>
        [Browsable(true)]
        public Label Label
        {
            get
            {
                return label;
            }
        }

        /// <summary>
        /// Видимость надписи над полем ввода
        /// </summary>
        public bool VisibleCaption
        {
            get
            {
                return label.Visible;
            }
            set
            {
                label.Visible = value;
            }
        }

        #endregion Надпись
        #region Можно выбирать пустое ([ZMozhno])

        /// <summary>
        /// Можно оставить незаполненным
        /// </summary>
        public bool CanBeEmpty
        {
            get
            {
                return mCanBeEmpty;
            }
            set
            {
                mCanBeEmpty = value;
                // The list is rebuilt even when the value is unchanged, so the empty item is added
                // or removed at the top right away.
                AssignFromDictionary();
            }
        }

        #endregion Можно выбирать пустое
        #region Изменилось задним числом (DL,!PX)
        /// <summary>
        /// При выборе из списка
        /// </summary>
        /// <param name="sender">Кто вызвал</param>
        /// <param name="e">Параметры события</param>
        private void combo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast yields null when nothing is selected (index -1) or the item is not an
            // IDataClass.
            mSelectedItem = combo.SelectedItem as IDataClass;

            FireStateChanged();

            // The index is stored only after FireStateChanged, so state-change handlers can still
            // read the index from before this change through PrevSelectionId.
            prevSelectionId = combo.SelectedIndex;
        }
        #endregion

        #region Предыдущее значение SelectionId ([Browsable(false)],мож.)

        /// <summary>
        /// Предыдущее значение SelectionId
        /// </summary>
        [Browsable(false)]
        public string PrevSelectionId
        {
            get
            {
                return prevSelectionId.ToString();
            }
        }
        #endregion Предыдущее значение SelectionId
        #region Поиск по ключам ([DefaultValue(true)],S)
        /// <summary>
        /// Включен ли инкрементный поиск
        /// </summary>
        [DefaultValue(true)]
        public bool IncrementalSearch
        {
            get
            {
                // Incremental search counts as on only when the auto-complete source is the list's
                // own items.
                return combo.AutoCompleteSource == AutoCompleteSource.ListItems;
            }
            set
            {
                // The mode is turned off before the source changes and set again afterwards, so
                // the combo never holds a suggesting mode together with a source that is about to
                // change.
                combo.AutoCompleteMode = AutoCompleteMode.None;
                combo.AutoCompleteSource = value ? AutoCompleteSource.ListItems : AutoCompleteSource.None;
                combo.AutoCompleteMode = value ? AutoCompleteMode.SuggestAppend : AutoCompleteMode.None;
            }
        }

        #endregion

        #region Ширина метки ([ZMozhno])
        /// <summary>
        /// Ширина метки
        /// </summary>
        [Browsable(true)]
        public int LabelWidth
        {
            get
            {
                return label.Width;
            }
            set
            {
                label.Width = value;
                // The combo is placed 24 pixels to the right of the label's width and given the
                // rest of the control's width; for a Width of 330 and a value of 97 that gives x =
                // 121 and a width of 209.
                combo.Location = new Point(value + 24, combo.Location.Y);
                combo.Size = new Size(Width - value - 24, combo.Size.Height);
            }
        }

        #endregion Ширина метки
        #region Запись/чтение ([Browsable(false)])
        #region Выбранный элемент ([Browsable(false)])
        /// <summary>
        /// Выбранный элемент
        /// </summary>
        [Browsable(false)]
        public IDataClass SelectedItem
        {
            get
            {
                return mSelectedItem;
            }
            set
            {
                if (mSelectedItem != value)
                {
                    mSelectedItem = value;
                    // The empty item is matched by reference and selected by its position in
                    // Items; if it is not in the list, IndexOf returns -1 and the selection is
                    // cleared.
                    if (value == emptyItem)
                    {
                        combo.SelectedIndex = combo.Items.IndexOf(value);
                    }
                    else if (value == null || value["name"] == null)
                    {
                        // A null item, or one without a "name" value, goes through the name setter
                        // with null, which may select the DefaultItemById item instead of
                        // clearing.
                        SelectedItemByName = null;
                    }
                    else
                    {
                        SelectedItemByName = value["name"].ToString();
                    }
                }
            }
        }
        #endregion

        #region Выбранный индекс ([Browsable(false)])
        /// <summary>
        /// Выбранный индекс
        /// </summary>
        [Browsable(false)]
        public int SelectedIndex
        {
            get
            {
                return combo.SelectedIndex;
            }
            set
            {
                // Indexes outside -1 to Count-1 clear the selection instead of throwing; for
                // example 5 with three items gives -1.
                if (value < combo.Items.Count && value >= -1)
                    combo.SelectedIndex = value;
                else
                    combo.SelectedIndex = -1;
            }
        }
        #endregion

        #region SelectedItemByName ([Browsable(false)], доработать)

        /// <summary>
        /// Значение кода
        /// </summary>
        [Browsable(false)]
        public string SelectedItemByName
        {
            get
            {
                if (mSelectedItem != null && mSelectedItem["name"] != null)
                {
                    return mSelectedItem["name"].ToString();
                }
                return null;
            }
            set
            {
                // With an empty name, the item whose "name" equals DefaultItemById is selected,
                // provided a dictionary and a default are set and items are loaded; if none
                // matches, the selection is left unchanged.
                if (String.IsNullOrEmpty(value))
                {
                    // Without a dictionary, a default or loaded items, an empty name clears the
                    // selection.
                    if (!String.IsNullOrEmpty(ZDictionary) && !String.IsNullOrEmpty(DefaultItemById) && combo.Items.Count > 0)
                    {
                        for (int i = 0; i < combo.Items.Count; i++)
                        {
                            IDataClass d = combo.Items[i] as IDataClass;
                            if (d != null && d["name"] != null)
                            {
                                if (String.Compare(d["name"].ToString(), DefaultItemById) == 0)
                                {
                                    combo.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        combo.SelectedIndex = -1;
                    }
                }
                else
                {
                    // A non-empty name selects the first item whose "name" matches
                    // case-sensitively; if no item matches, the current selection stays as it is.
                    for (int i = 0; i < combo.Items.Count; i++)
                    {
                        IDataClass d = combo.Items[i] as IDataClass;
                        if (d != null && d["name"] != null)
                        {
                            if (String.Compare(d["name"].ToString(), value) == 0)
                            {
                                combo.SelectedIndex = i;
                                break;
                            }
                        }
                    }
                }
            }
        }

        #endregion

        #region SelectedItemById ([Browsable(false)], доработать)

        /// <summary>
        /// Идентификатор выбранного элемента
        /// </summary>
        [Browsable(false)]
        public int SelectedItemById
        {
            get
            {
                // Returns 0 when nothing is selected or the item has no "id"; otherwise the id is
                // parsed from its string form.
                if (mSelectedItem != null && mSelectedItem["id"] != null)
                {
                    return int.Parse(mSelectedItem["id"].ToString());
                }
                return 0;
            }
            set
            {
                // Zero and negative values are ignored and leave the selection unchanged, so this
                // property cannot clear a selection.
                if (value > 0)
                {
                    if (!String.IsNullOrEmpty(ZDictionary) && combo.Items.Count > 0)
                    {
                        for (int i = 0; i < combo.Items.Count; i++)
                        {
                            IDataClass d = combo.Items[i] as IDataClass;
                            if (d != null && d["id"] != null)
                            {
                                // Each item's "id" is parsed from its string form and compared
                                // with the requested value; the first match is selected.
                                if (int.Parse(d["id"].ToString()) == value)
                                {
                                    combo.SelectedIndex = i;
                                    break;
                                }
                            }
                        }
                    }
                    else
                    {
                        combo.SelectedIndex = -1;
                    }
                }
            }
        }

        #endregion

        #region Элемент выбора по умолчанию
        /// <summary>
        /// The default is compared with each item's "name" value in SelectedItemByName, not with
        /// "id".
        /// </summary>
        private string defaultItemById = null;
        /// <summary>
        /// Наименование элемента выбора по умолчанию
        /// </summary>
        [Browsable(true)]
        public string DefaultItemById
        {
            get
            {
                return defaultItemById;
            }
            set
            {
                defaultItemById = value;
            }

        }
        #endregion

        #endregion Запись/чтение
        #region Доступно для редактирования ([Browsable(true)],DL)

        /// <summary>
        /// Доступность для редактирования
        /// </summary>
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

                combo.Enabled = value;

                // Colours change only when the control is hosted; a read-only combo takes the
                // parent's background, except that a transparent parent falls back to the Window
                // colour.
                if (Parent != null)
                {
                    if (value)
                        EditColor = Color.FromKnownColor(KnownColor.Window);
                    else
                        if (Parent.BackColor == Color.Transparent)
                            EditColor = Color.FromKnownColor(KnownColor.Window);
                        else
                            EditColor = Parent.BackColor;
                }
            }
        }
        #endregion Доступно для редактирования

        #region Допускать свободный ввод ([Browsable,DefaultValue]], ! AF)
        /// <summary>
        /// Признак допущения в список свободного ввода
        /// </summary>
        [Browsable(true), DefaultValue(false)]
        public bool AllowFreeEditing
        {
            get
            {
                return combo.DropDownStyle == ComboBoxStyle.DropDown;
            }
            set
            {
                if (AllowFreeEditing != value)
                {
                    // DropDown lets the user type any text; DropDownList limits input to the
                    // listed items.
                    combo.DropDownStyle = value ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
                }
            }
        }

        #endregion Допускать свободный ввод





        #endregion Публичные свойства (ZMozhno, Русский)

        #region Обновить данные (ism)

        /// <summary>
        /// Обновление данных
        /// </summary>
        private void AssignFromDictionary()
        {
            // Every reload goes through Change, so ZDictionary, CanBeEmpty, ApplyFilter and date
            // changes all rebuild the list the same way.
            Change(this, EventArgs.Empty);
        }

        #endregion Обновить данные

        #region Строка для «пустого» элемента выбора (DL)

        /// <summary>
        /// Строка для «пустого» элемента выбора
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string EmptyItemName
        {
            get
            {
                return emptyItemName;
            }
            set
            {
                if (emptyItemName != value)
                {
                    emptyItemName = value;
                    // Writing to EmptyItem creates the shared empty item if needed and updates its
                    // caption at once.
                    EmptyItem["Name"] = emptyItemName;
                }
            }
        }
        private string emptyItemName = "- не визначено -";

        /// <summary>
        /// Пустой элемент выбора, виртуальный.
        /// </summary>
        public IDataClass EmptyItem
        {
            get
            {
                if (emptyItem == null)
                {
                    // A single instance is created on demand and reused across reloads, so the
                    // reference comparison in SelectedItem keeps matching the entry in the list.
                    emptyItem = DataClassFactory.CreateDomainEntity();
                }
                return emptyItem;
            }
        }
        private IDataClass emptyItem = null;
        #endregion Строка для «пустого» элемента выбора

        #region Изменение (DL)

        /// <summary>
        /// Изменение
        /// </summary>
        /// <param name="sender">Что вызвало событие</param>
        /// <param name="e">Параметр события</param>
        private void Change(object sender, EventArgs e)
        {
            // In design mode the list is left unloaded.
            if (DesignerDetector.IsComponentInDesignMode(this))
            {
                return;
            }

            // The selected name is captured before clearing, because clearing the items drops the
            // selection.
            string tmpSelectedItemName = SelectedItemByName; // Хранить текущее значение
            try
            {
                combo.Items.Clear();

                /* Если словарь не определен, то и заполнять нечем */
                if (String.IsNullOrEmpty(mDictionary))
                {
                    // With no dictionary the list stays empty and no reselection is attempted,
                    // since the finally block only acts on a non-empty name.
                    tmpSelectedItemName = null; // В новом словаре выбранное значение не определено
                    return;
                }

                // Заполнение списка
                IDataClassCollection cls = DataAdapter.LoadDomainDictionary(mDictionary, ActualityDate);
                // The empty item is added before the loaded entries, so it is always at index 0
                // when present.
                if (CanBeEmpty && combo.Items.IndexOf(EmptyItem) == -1)
                {
                    EmptyItem["Name"] = emptyItemName;
                    combo.Items.Add(EmptyItem);
                }

                for (int i = 0; i < cls.Count; i++)
                {
                    // Entries whose ToString() is blank or only whitespace are skipped whether or
                    // not a Filter is set.
                    if (cls[i].ToString().Trim() != string.Empty)
                    {
                        if (Filter != null)
                        {
                            if (Filter(cls[i]))
                            {
                                combo.Items.Add(cls[i]);
                            }
                        }
                        else
                        {
                            combo.Items.Add(cls[i]);
                        }
                    }
                }
            }
            finally
            {
                // This runs even if loading throws; if the saved name is no longer in the list,
                // SelectedItemByName matches nothing and the selection stays at none.
                if (!String.IsNullOrEmpty(tmpSelectedItemName))
                {
                    SelectedItemByName = tmpSelectedItemName; // Возможно есть такой элемент в списке
                }
            }
        }


        #endregion Изменение

        #region ActualityDateChanged (DL)

        /// <summary>
        /// The dictionary is loaded for ActualityDate, so a new date reloads the list and tries to
        /// keep the current selection.
        /// </summary>
        protected override void ActualityDateChanged()
        {
            AssignFromDictionary();
        }

        #endregion ActualityDateChanged

        public ComboBoxDictionary()
        {
            InitializeComponent();
        }
        /// <summary>
        /// On load the label's bottom padding is set to 3 so its text lines up with the drop-down's
        /// text.
        /// </summary>
        private void ComboBoxDictionary_Load(object sender, EventArgs e)
        {
            /* Подгон нижнего отступа, чтобы текст метки совпадал с выпадающим списком */
            label.Padding = new Padding(
                    label.Padding.Left,
                    label.Padding.Top,
                    3,
                    label.Padding.Bottom);
        }

		#region  Общие (Russian)

		#region Ввод с клавиши (!PX)

		/// <summary>
		/// Ввод значения с клавиатуры
		/// </summary>
		/// <param name="sender">Кто вызвал</param>
		/// <param name="e">Параметры события</param>
		private void combo_KeyPress(object sender, KeyPressEventArgs e)
		{
			// Backspace clears the selection only when the empty choice is allowed.
			if ((e.KeyChar == (char)Keys.Back) && (CanBeEmpty))
			{
				ClearSelection();
			}
		}
        /// <summary>
        /// Passing null goes through SelectedItemByName, so when DefaultItemById is set the default
        /// item is selected rather than none; the displayed text is emptied afterwards.
        /// </summary>
        private void ClearSelection()
        {
            SelectedItemByName = null;
            combo.Text = "";
        }
        /// <summary>
        /// Text reads and writes the inner combo's text rather than the user control's own.
        /// </summary>
        public override string Text
        {
            get
            {
                return combo.Text;
            }
            set
            {
                combo.Text = value;
            }
        }

		#endregion Ввод с клавиши
        #region Нажата клавиша (!PX)

        /// <summary>
        /// Нажата клавиша
        /// </summary>
        /// <param name="sender">Кто вызвал</param>
        /// <param name="e">Параметры события</param>
        private void combo_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete acts like Backspace: it clears the selection only when CanBeEmpty is set.
            if (e.KeyCode == Keys.Delete && CanBeEmpty)
            {
                ClearSelection();
            }
        }
        #endregion

        #endregion Общие

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ComboBox combo;
		private System.Windows.Forms.Label label;

		/// <summary>
		/// Designer defaults: incremental search is on and DropDownList style means no free typing;
		/// the label is docked left and the combo fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
            this.combo = new System.Windows.Forms.ComboBox();
            this.label = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // combo
            // 
            this.combo.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.combo.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.combo.BackColor = System.Drawing.SystemColors.Window;
            this.combo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.combo.FormattingEnabled = true;
            this.combo.Location = new System.Drawing.Point(97, 0);
            this.combo.Margin = new System.Windows.Forms.Padding(1);
            this.combo.Name = "combo";
            this.combo.Size = new System.Drawing.Size(233, 21);
            this.combo.TabIndex = 5;
            this.combo.SelectedIndexChanged += new System.EventHandler(this.combo_SelectedIndexChanged);
            this.combo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.combo_KeyPress);
            this.combo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.combo_KeyDown);
            // 
            // label
            // 
            this.label.Dock = System.Windows.Forms.DockStyle.Left;
            this.label.Location = new System.Drawing.Point(0, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(97, 21);
            this.label.TabIndex = 6;
            this.label.Text = "label";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ComboBoxDictionary
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.combo);
            this.Controls.Add(this.label);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "ComboBoxDictionary";
            this.Size = new System.Drawing.Size(330, 21);
            this.Load += new System.EventHandler(this.ComboBoxDictionary_Load);
            this.ResumeLayout(false);

		}
        #endregion Код, автоматически созданный конструктором компонентов

        #endregion Windows Form Designer generated code
    }
}
