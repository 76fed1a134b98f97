/*
 * Shows a collection of subject records in a grid, with add, edit and remove buttons on a panel
 * below it. SetDocuments keeps only the records whose role matches the derived class's subjectRole
 * and stores them in mColl. refreshFilter then binds the grid to mColl or to a copy filtered by
 * change type. Editing opens a dialog that is created lazily around the frame from
 * getEditingFrame, works on a clone of the record and copies the values back only on OK. Each
 * change to the collection ends by raising CollectionChanged with the full, unfiltered mColl.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Представляет базовый визуальный элемент управления, позволяющий обрабатывать коллекцию объектов,
    /// которые представляют документы в виде списка с вызовом диалоговой формы для просмотра
    /// элемента списка.
    /// </summary>
    public abstract class ListSubjects : ControlBase
    {
        /// <summary>
        /// Диалоговая форма для работы с деталями прикрепленного элемента управления.
        /// </summary>
        private DialogOkCancel _editItemForm;


        /// <summary>
        /// Operation code taken from the op_type parameter in setParams, or from the OPERATION
        /// parameter in editSubject. AddItem and buttonAdd_Click compare it with 17 to choose
        /// between the Change and Insert paths.
        /// </summary>
        private double operationType = 0;


        /// <summary>
        /// Диалоговая форма для работы с деталями прикрепленного элемента управления.
        /// </summary>
        protected DialogOkCancel editItemForm
        {
            // Builds the dialog on first access, reading the caption, header and description at
            // that moment and asking getEditingFrame for a fresh frame. editSubject sets the field
            // back to null when it finishes, so every edit gets a new dialog and frame, and a
            // changed caption takes effect on the next edit.
            get
            {
                if (_editItemForm == null)
                {
                    _editItemForm = new DialogOkCancel(detailDialogCaption, DetailDialogHeader, DetailDialogDescription)
                    {
                        VisibleLeftPanel = false,
                        AttachFrame = getEditingFrame(),
                        FormBorderStyle = FormBorderStyle.Sizable,
                    };
                }
                return _editItemForm;
            }
            set { _editItemForm = value; }
        }

        /// <summary>
        /// Заголовок диалоговой формы для работы с деталями прикрепленного элемента управления.
        /// </summary>
        public string DetailDialogHeader
        {
            get
            {
                return detailDialogHeader;
            }
            set
            {
                detailDialogHeader = value;
            }
        }

        /// <summary>
        /// Описание диалоговой формы для работы с деталями прикрепленного элемента управления.
        /// </summary>
        public string DetailDialogDescription
        {
            get
            {
                return detailDialogDescription;
            }
            set
            {
                detailDialogDescription = value;
            }
        }

        /// <summary>
        /// Заголовок диалоговой формы для работы с деталями прикрепленного элемента управления.
        /// </summary> 
        public string DetailDialogCaption
        {
            get
            {
                return detailDialogCaption;
            }
            set
            {
                detailDialogCaption = value;
            }
        }


        /// <summary>
        /// Scans the collection the grid is bound to, which may be a filtered view rather than
        /// mColl, and compares each "Id" as a nullable double. It selects the row at the first
        /// matching index, so the grid rows must follow the collection order. When nothing matches,
        /// the current selection is left unchanged.
        /// </summary>
        public void SetSelect(double? id)
        {
            IDataClassCollection collection = gridView.DataSource as IDataClassCollection;
            for (int i = 0; i < collection.Count; i++)
            {
                if (id == (double?)collection[i]["Id"])
                {
                    gridView.ClearSelection();
                    gridView.Rows[i].Selected = true;
                    return;
                }
            }
        }

        #region Инициализация компонента


        public ListSubjects()
        {
            // Creates the controls first, because the lines below set up gridView, cEdit and
            // cRemove.
            InitializeComponent();

            allowEdit = true;
            changeFilter = ChangeTypes.All;

            gridView.MultiSelect = false;
            gridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            // Set through the property rather than the field, so updateButtons runs whenever All
            // differs from the field's current value.
            AllowedActions = AllowedActions.All;
            // Images, factories and data binding are set up only at run time, not inside the
            // designer.
            if (!DesignerDetector.IsComponentInDesignMode(this))
            {
                gridView.AutoGenerateColumns = false;
                this.cEdit.Image = ResourceFactory.Instance.GetImage("MEMBER_VIEW");
                this.cRemove.Image = ResourceFactory.Instance.GetImage("MEMBER_DELETE");
                IDataClassCollection emptyColl = DCFactory.CreateDataClassCollection();
                // The grid starts bound to an empty list, so cell formatting has a data source
                // before SetDocuments is called.
                gridView.DataSource = DataClassFactory.CreateBindableDataClassCollection(emptyColl);
                updateButtons();
                // mColl starts as an empty collection, so AddItem and refreshFilter work even when
                // SetDocuments is never called.
                mColl = DCFactory.CreateDataClassCollection();
            }

        }
        #endregion
        #region Фильтрация и обновление компонента

        /// <summary>
        /// Rebinds the grid from mColl. With the All filter, every record is shown, including those
        /// with no Change_type. Otherwise a record is kept only when all of its change-type bits
        /// lie inside the filter. For example, with a filter of Insert|Delete, an Insert record
        /// passes, while a Change record fails because (Change &amp; filter) != Change. Records
        /// with a null Change_type are dropped while a filter is active.
        /// </summary>
        protected virtual void refreshFilter()
        {
            if (mColl != null)
            {
                IDataClassCollection dataSource;
                if (changeFilter == ChangeTypes.All)
                {
                    dataSource = mColl;
                }
                else
                {
                    dataSource = DCFactory.CreateDataClassCollection();
                    ChangeTypes valueInt;
                    foreach (IDataClass item in mColl)
                    {
                        if (item["Change_type"] != null)
                        {
                            // The value is parsed from its string form, so it must hold integer
                            // text such as a boxed int.
                            valueInt = (ChangeTypes)int.Parse(item["Change_type"].ToString());
                            if ((valueInt & changeFilter) == valueInt)
                            {
                                dataSource.Add(item);
                            }
                        }
                    }
                }
                gridView.DataSource = DataClassFactory.CreateBindableDataClassCollection(dataSource);
                updateButtons();
            }


            // The edit column is hidden only when the filter is exactly Delete. This runs even
            // when mColl is null.
            this.cEdit.Visible = !(changeFilter == ChangeTypes.Delete);
        }

        protected virtual void updateButtons()
        {
            // Each button is enabled only when editing is allowed and its own flag is set in
            // allowedActions.
            buttonAdd.Enabled = allowEdit && (allowedActions & AllowedActions.Add) == AllowedActions.Add;
            buttonEdit.Enabled = allowEdit && (allowedActions & AllowedActions.Edit) == AllowedActions.Edit;
            buttonRemove.Enabled = allowEdit && (allowedActions & AllowedActions.Remove) == AllowedActions.Remove;

            UpdateGridButtons();

            hlChangeListHelp.Visible = false;

            // When an op_type parameter is present, the edit and remove buttons are hidden for
            // operation codes that Operations.IsRegistering accepts. The add button stays visible.
            if (parameters != null && parameters.Exists("op_type")
                && parameters["op_type"].Value != null)
            {
                long operationCode = Convert.ToInt64(parameters["op_type"].Value);
                buttonEdit.Visible = buttonRemove.Visible = !Operations.IsRegistering(operationCode);
            }

        }

        protected void UpdateGridButtons()
        {
            // Guard so that the cRemove column index is valid in gridView.Columns.
            if (gridView.Columns.Count > this.cRemove.Index)
            {
                // Despite its name, this flag is true when the control may show the remove column:
                // VIEW_ONLY is absent, or its value is false.
                bool viewOnly = true;
                if (parameters != null && parameters.Exists("VIEW_ONLY"))
                {
                    viewOnly = !(bool)parameters["VIEW_ONLY"].Value;
                }
                 
                // The remove column is visible only when VIEW_ONLY is absent or false and
                // AllowEdit is true.
                gridView.Columns[cRemove.Index].Visible = viewOnly && AllowEdit;
            }
        }

        #endregion
        #region Public properties

        private string detailDialogHeader;

        private string detailDialogDescription;

        private string detailDialogCaption;

        /// <summary>
        /// Full collection of records for this role. The grid may be bound to a filtered copy of
        /// it, and GetDocuments and CollectionChanged expose it directly.
        /// </summary>
        private IDataClassCollection mColl;

        private AllowedActions allowedActions;

        private ChangeTypes changeFilter;

        /// <summary>
        /// Set by setParams. It is read by updateButtons, UpdateGridButtons, editSubject and the
        /// remove handler.
        /// </summary>
        protected ParamCollection parameters;

        private bool allowEdit;

        
        /// <summary>
        /// Role that AddItem stamps on new records and that filterDataSource uses to select records
        /// in SetDocuments.
        /// </summary>
        protected abstract SubjectRole subjectRole { get; }
        
        /// <summary>
        /// Возвращает или устанавливает доступные действия с элементами коллекции.
        /// </summary>
        public AllowedActions AllowedActions
        {
            get
            {
                return allowedActions;
            }
            set
            {
                // updateButtons runs only when the value actually changes.
                if (allowedActions != value)
                {
                    allowedActions = value;
                    updateButtons();
                }
            }
        }
        /// <summary>
        /// Исключенные действия с документами.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
        public ChangeTypes ChangeFilter
        {
            get
            {
                return changeFilter;
            }
            set
            {
                // The grid is rebuilt only when the filter changes, so assigning the same value
                // does nothing.
                if (changeFilter != value)
                {
                    changeFilter = value;
                    refreshFilter();
                }
            }
        }

        /// <summary>
        /// Устанавливает набор параметров, влияющих на внешний вид и поведение объекта.
        /// </summary>
        /// <param name="pc">Коллекция параметров.</param>
        public void setParams(ParamCollection pc)
        {
            // A null collection leaves the earlier operationType in place but still refreshes the
            // buttons, which then skip every parameter check.
            parameters = pc;
            if (parameters != null && parameters.Exists("op_type") && parameters["op_type"].Value != null)
            {
                operationType = Convert.ToInt64(parameters["op_type"].Value);
            }
            updateButtons();
        }
        /// <summary>
        /// Доступность редактирования коллекции.
        /// </summary> 
        public override bool AllowEdit
        {
            get
            {
                return allowEdit;
            }
            set
            {
                // Unlike the other setters, this one refreshes the buttons even when the value is
                // unchanged. UpdateGridButtons also reads AllowEdit for the remove column.
                allowEdit = value;
                updateButtons();
            }
        }

        /// <summary>
        /// Видимость панели кнопок.
        /// </summary> 
        public bool ShowButtons
        {
            get
            {
                return panel1.Visible;
            }
            set
            {
                panel1.Visible = value;
            }
        }

        #endregion

        #region Работа с данными

        /// <summary>
        /// Возвращает элемент управления, осуществляющий редактирование данных элемента коллекции.
        /// </summary>
        /// <returns>Элемент управления для редактирования данных.</returns>
        protected virtual FrameBase getEditingFrame()
        {
            // The base returns null. editSubject reaches the frame through AttachFrame.ParamSet,
            // so a derived class that edits records must return a frame here.
            return null;
        }

        /// <summary>
        /// Фильтрует коллекцию данных.
        /// </summary>
        /// <param name="dataSource">Источник данных.</param>
        /// <returns>Отфильтрованный источник данных.</returns>
        protected virtual IDataClassCollection filterDataSource(IDataClassCollection dataSource)
        {
            // Keeps records whose Sbj_role equals the numeric value of subjectRole. SetDocuments
            // uses the result as mColl, so records with any other role never enter the list.
            return dataSource.Find("Sbj_role", (int)subjectRole);
        }
        /// <summary>
        /// Возвращает коллекцию документов.
        /// </summary>
        /// <returns>Коллекция документов.</returns>
        public IDataClassCollection GetDocuments()
        {
            // Returns the live mColl, not the filtered grid view, so a caller that changes it
            // changes this control's data.
            return mColl;
        }

        /// <summary>
        /// Добавляет элемент в коллекцию.
        /// </summary>
        /// <param name="dc">Новый элемент данных.</param>
        public virtual void AddItem(IDataClass dc)
        {
            // A null record is ignored without raising CollectionChanged.
            if (dc == null)
            {
                return;
            }
            dc["sbj_role"] = (int)subjectRole;

            // The record is marked Change only when the operation code is 17 and the add button's
            // text equals this literal. Otherwise it is marked Insert.
            if (this.operationType == 17 && this.buttonAdd.Text == "Редагувати")
            {
                dc["Change_type"] = (int)ChangeTypes.Change;
            }
            else
            {
                dc["Change_type"] = (int)ChangeTypes.Insert;
            }

            // A missing or zero Id is replaced by the hash of a new Guid stored as a double. For
            // example, an Id of 0.0 becomes some integer-valued double, so SetSelect and the
            // MEMBERS lookup have an Id to match.
            if (dc["Id"] == null || (double?)dc["Id"] == 0)
            {
                dc["Id"] = (double)Guid.NewGuid().GetHashCode();
            }
            //проверка на тип добавляемого если пусто тогда задаем его
            if (dc["Sbj_role"] == null)
            {
                dc["Sbj_role"] = subjectRole;
            }
            // Sbj_id is kept only for the Predecessor and Assignee roles and is cleared for every
            // other role.
            if (dc["Sbj_role"] != null)
            {
                SubjectRole sbjRole = (SubjectRole)int.Parse(dc["Sbj_role"].ToString());
                if (sbjRole != SubjectRole.Predecessor && sbjRole != SubjectRole.Assignee)
                {
                    dc["Sbj_id"] = null;
                }
            }

            mColl.Add(dc);
            
            
            // Rebinds the grid to the whole collection when its source is not mColl itself.
            // refreshFilter then rebinds again according to the current filter, and only after
            // that is the event raised with the full collection.
            if (!object.ReferenceEquals(mColl, gridView.DataSource))
            {
                gridView.DataSource = DataClassFactory.CreateBindableDataClassCollection(mColl);
            }
            refreshFilter();
            fireCollectionChanged(GetDocuments());
        }

        /// <summary>
        /// Удаляет элемент с коллекции.
        /// </summary>
        /// <param name="idx">Индекс удаляемого элемента.</param>
        public void RemoveItem(int idx)
        {
            // Removes the row from the bound list by its grid index, then finds the same object in
            // mColl by reference. For example, if filtered row 0 is mColl[3], the view loses entry
            // 0 and mColl loses entry 3. CollectionChanged fires only when the record was found in
            // mColl.
            IDataClassCollection pList = (this.gridView.DataSource as IDataClassCollection);
            IDataClass dc = pList[idx];
            pList.RemoveAt(idx); //из элемента таблицы удаляем
            idx = mColl.IndexOf(dc);
            if (idx > -1)
            {
                mColl.RemoveAt(idx);// удаляем с коллекции
                fireCollectionChanged(GetDocuments());
            }


        }

        /// <summary>
        /// Инициализирует коллекцию.
        /// </summary>
        /// <param name="pColl">Новые данные.</param>
        public virtual void SetDocuments(IDataClassCollection pColl)
        {
            // A null input resets mColl to an empty collection and raises the event without
            // rebinding the grid.
            if (pColl == null)
            {
                mColl = DCFactory.CreateDataClassCollection();
                fireCollectionChanged(GetDocuments());
                return;
            }
            // Only records with this control's role are kept. A null Change_type becomes NoChange,
            // and a value that parses to Change is stored back in its int form.
            mColl = filterDataSource(pColl);
            foreach (IDataClass dc in mColl)
            {
                if (dc["Change_type"] == null)
                {
                    dc["Change_type"] = (int)ChangeTypes.NoChange;
                }
                else if (Int32.Parse(dc["Change_type"].ToString()) == (int)ChangeTypes.Change)
                {
                    dc["Change_type"] = (int)ChangeTypes.Change;
                }
            }
            // The grid is bound to the full collection first, and refreshFilter then narrows it
            // when a filter is set.
            gridView.DataSource = DataClassFactory.CreateBindableDataClassCollection(mColl);

            refreshFilter();
            fireCollectionChanged(GetDocuments());
        }

        #endregion

        /// <summary>
        /// Factory for the blank record that the add button edits. Derived classes can return a
        /// different record type.
        /// </summary>
        protected virtual IDataClass getItem()
        {
            return DataClassFactory.CreateSubjectData();
        }

        /// <summary>
        /// Works out whether the record is being added and then delegates. At first the record
        /// counts as added when its Change_type is Insert. If the OPERATION parameter carries an
        /// op_type, that code decides instead: every code except 17 means adding. The code is also
        /// cached in operationType.
        /// </summary>
        protected virtual bool editSubject(IDataClass dc)
        {
            bool isIntendedForAdding = dc["Change_type"] != null && (int)dc["Change_type"] == (int)ChangeTypes.Insert;            

            if (parameters != null && parameters.Exists("OPERATION"))
            {
                IDataClass operation = parameters["OPERATION"].Value as IDataClass;

                if (operation != null && operation["op_type"] != null)
                {
                    long operationCode = long.Parse(operation["op_type"].ToString());
                    isIntendedForAdding = 17L != operationCode;
                    operationType = operationCode;
                }
            }

            // When editing is not allowed and no VIEW_ONLY parameter was supplied, VIEW_ONLY=true
            // is added to this control's own ParamSet.
            if (!AllowEdit && (this.parameters == null || !this.parameters.Exists("VIEW_ONLY")))
            {                
                this.ParamSet.Add("VIEW_ONLY", true, false, true);
            }

            bool result = editSubject(dc, isIntendedForAdding);

            // CollectionChanged is raised whether or not the dialog was confirmed.
            fireCollectionChanged(GetDocuments());
            return result;
        }

        /// <summary>
        /// Запускает процедуру добавления/редактирования информации об элементе коллекции.
        /// </summary>
        /// <param name="dc">Элемент коллекции.</param>
        /// <param name="isIntendedForAdding">Элемент добавляется или редактируется.</param>
        /// <returns></returns>
        protected virtual bool editSubject(IDataClass dc, bool isIntendedForAdding)
        {
            // The finally block drops the dialog, so the next editItemForm access builds a new
            // one.
            try
            {
                if (dc == null)
                {
                    return false;
                }
                // Remembers the record's change type before editing, so that an Insert record
                // stays Insert after a successful edit.
                ChangeTypes ct = dc["Change_type"] == null ? ChangeTypes.NoChange : (ChangeTypes)(int)dc["Change_type"];

                // The frame receives a clone of the record, so cancelling leaves dc untouched. The
                // edited values come back through Assign only on OK.
                editItemForm.AttachFrame.ParamSet.Add("SUBJECT_DATA", ((ICloneable)dc).Clone(), true, true);

                // CHANGE_TYPE is removed before it is added again, so the value from an earlier
                // edit is replaced.
                if (editItemForm.AttachFrame.ParamSet.Exists("CHANGE_TYPE"))
                {
                    editItemForm.AttachFrame.ParamSet.Remove("CHANGE_TYPE");
                }
                editItemForm.AttachFrame.ParamSet.Add("CHANGE_TYPE", changeFilter); // передаем список допустимых действий с выбранным представителем 
                if (!allowEdit && !base.ParamSet.Exists("VIEW_ONLY"))
                {
                    editItemForm.AttachFrame.ParamSet.Add("VIEW_ONLY", true, false, true);
                } 
                editItemForm.OnlyOneButton = !allowEdit;
                FrameBase f = null;
                // Walks up the parent chain and stops at the first FormBase, keeping the last
                // FrameBase seen, which is the outermost frame below the form. For example, this
                // control inside FrameA inside FrameB inside a form gives f = FrameB.
                Control ctrl = this;
                while (ctrl != null)
                {
                    if (ctrl is FormBase)
                    {
                        break;
                    }
                    else if (ctrl is FrameBase)
                    {
                        f = ctrl as FrameBase;
                    }
                    ctrl = ctrl.Parent;
                }
                ParamCollection pc = f.ParamSet;
                if (pc != null && pc.Exists("REQUEST"))
                {
                    editItemForm.AttachFrame.ParamSet.Add("REQUEST", pc["REQUEST"].Value, false, true);
                }
                // IS_ADDING is true when the record has no change type or is marked Insert. For
                // operation code 666, the flag passed in by the caller replaces it.
                editItemForm.AttachFrame.ParamSet.Add("IS_ADDING", (dc["Change_type"] == null || (int)dc["Change_type"] == (int)ChangeTypes.Insert), false, true);
                if (pc.Exists("op_type"))
                {
                    int operationCode = Convert.ToInt32(pc["op_type"].Value);
                    if (operationCode == 666) //для дополнительных заявителей
                    {
                        editItemForm.AttachFrame.ParamSet["IS_ADDING"].Value = isIntendedForAdding;
                    }
                }

                // ApplyToControls is called by reflection, with no arguments, only when the
                // frame's type has a public instance method with that name. It runs after all
                // parameters above are in place.
                System.Reflection.MethodInfo methodInfo = editItemForm.AttachFrame.GetType().GetMethod("ApplyToControls", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                if (methodInfo != null)
                {
                    methodInfo.Invoke(editItemForm.AttachFrame, null);
                }
            
                // The frame also receives the live mColl, not a copy.
                editItemForm.AttachFrame.ParamSet.Add("ADDED_PREDECESSORS", mColl, false, true);
                bool result = editItemForm.ShowDialog() == DialogResult.OK;
                // IS_ADDING is removed after the dialog closes, so it does not carry over into the
                // frame's next use.
                editItemForm.AttachFrame.ParamSet.Remove("IS_ADDING", true);
                if (result)
                {
                    // On OK, ApplyToParameters is called the same way, before SUBJECT_DATA is read
                    // back below.
                    methodInfo = editItemForm.AttachFrame.GetType().GetMethod("ApplyToParameters", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public);
                    if (methodInfo != null)
                    {
                        methodInfo.Invoke(editItemForm.AttachFrame, null);
                    }
                }
                editItemForm.AttachFrame.ClearControls();
                // In view-only mode the result is false even after OK, and the record is not
                // updated.
                if (!allowEdit)
                {
                    return false;
                }

                if (result)
                {
                    if (editItemForm.AttachFrame.ParamSet.Exists("SUBJECT_DATA"))
                    {
                        dc.Assign(editItemForm.AttachFrame.ParamSet["SUBJECT_DATA"].Value as IDataClass);
                    }
                    // A successful edit keeps Insert records as Insert and marks every other
                    // record Change. For example, NoChange or Delete becomes Change.
                    dc["Change_type"] = ct == ChangeTypes.Insert ? (int)ct : (int)ChangeTypes.Change;
                }
                return result;
            }
            finally
            {
                editItemForm = null;
            }

        }
        #region Обработка событий дочерних элементов

        /// <summary>
        /// Обработчик нажатия кнопки "Добавить" - вызывает диалоговую форму для добавления нового элемента, как элемента множества. 
        /// </summary>
        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // Builds a blank record with getItem and edits it. The record is added to the list
            // only when the dialog returns true.
            if (!allowEdit)
            {
                return;
            }
            IDataClass dc = getItem();

            // When the operation code is 17 and the sender's text matches, the one-argument
            // overload decides the adding flag from the parameters. In every other case the record
            // is treated as new.
            if (this.operationType == 17 && (sender as Button).Text == "Редагувати")
            {
                if (editSubject(dc))
                {
                    AddItem(dc);
                }
            }
            else
            {
                if (editSubject(dc, true))
                {
                    AddItem(dc);
                }
            }

        }

        /// <summary>
        /// получает выделенную запись
        /// </summary>
        /// <returns></returns>
        private IDataClass getSelectedItem()
        {
            // Returns the record for the first selected row whose index lies inside the bound
            // list, or null when nothing is selected. MultiSelect is off, so at most one row is
            // selected.
            System.Collections.IEnumerator menum = this.gridView.SelectedRows.GetEnumerator();
            while (menum.MoveNext())
            {
                DataGridViewRow dr = menum.Current as DataGridViewRow;
                if (dr != null)
                {
                    IDataClassCollection pList = (this.gridView.DataSource as IDataClassCollection);
                    if (pList != null && pList.Count > 0 && dr.Index >= 0 && dr.Index < pList.Count)
                    {
                        return pList[dr.Index];
                    }
                }
            }
            return null;

        }

        /// <summary>
        /// Обработчик нажатия на кнопку Редактировать/Удалить.
        /// </summary>
        /// <param name="sender">DataGridView</param>
        /// <param name="e">Данные события</param>
        void gridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Clicks on the header row have RowIndex -1 and are ignored.
                if (e.RowIndex == -1) return;

                // Информация об элементе представителя
                if (e.ColumnIndex == this.cEdit.Index) 
                {
                    // The edit column is handled before the allowEdit check, so view-only users
                    // can still open the dialog and read the record.
                    IDataClass dc = getSelectedItem();
                    ChangeTypes sbjChangeType = ChangeTypes.NoChange;
                    if (dc["Change_type"] != null)
                    {
                        // The value is parsed as a double and then truncated to int, so both "2"
                        // and "2.0" give 2.
                        sbjChangeType = (ChangeTypes)(int)double.Parse(dc["Change_type"].ToString());
                    }
                  
                    try
                    {                    
                        editSubject(dc);
                        return;
                    }
                    finally 
                    {
                        // Restores a Delete or Insert mark after the dialog, because a successful
                        // edit would otherwise turn a Delete record into Change.
                        if (sbjChangeType == ChangeTypes.Delete || sbjChangeType == ChangeTypes.Insert)
                        {
                            dc["Change_type"] = (int)sbjChangeType;
                        }                        
                    }
                }

                // Removing rows requires editing rights.
                if (!allowEdit)
                {
                    return;
                }

                // Удаление элемента
                if (e.ColumnIndex == this.cRemove.Index)
                {
                    IDataClass dc = getSelectedItem();

                    // A record without a change type is marked NoChange before it is removed.
                    if (dc["Change_type"] == null)
                    {
                        dc["Change_type"] = (int)ChangeTypes.NoChange;
                    }

                    if (dc["Change_type"] != null)
                    {
                        // Removes the clicked row using e.RowIndex, which is the row whose cell
                        // was clicked.
                        RemoveItem(e.RowIndex); // из таблицы удаляем

                        //добавление в список удаляемых (старая схема, может быть не актуальной)
                        if (dc["Id"] != null && this.parameters != null && parameters.Exists("MEMBERS"))
                        {
                            IDataClass representativesList = parameters["MEMBERS"].Value as IDataClass;
                            if (representativesList != null)
                            {
                                IDataClassCollection representatives = representativesList["MEMBERS"] as IDataClassCollection;
                                if (representatives != null)
                                {
                                    IDataClassCollection delDoc = representatives.Find("Id", dc["Id"]);

                                    foreach (IDataClass d in delDoc)
                                    {
                                        representatives.Remove(d);
                                    }
                                }
                            }
                        }
                    }
                    // The grid is rebuilt from mColl and listeners are notified after a removal.
                    refreshFilter();

                    fireCollectionChanged(GetDocuments());


                }
            }
            finally
            {
                // Forces a repaint in every case, including early returns and exceptions.
                gridView.Invalidate(true);
            }
        }

        /// <summary>
        /// Обработчик форматирования ячейки.
        /// </summary>
        /// <param name="sender">Источник событий.</param>
        /// <param name="e">Параметры события.</param>
        void gridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Skips cells when there is no bound list or the row lies outside it, for example
            // during rebinding.
            IDataClassCollection pList = (gridView.DataSource as IDataClassCollection);
            if (pList == null || pList.Count == 0 || e.RowIndex < 0 || e.RowIndex >= pList.Count)
            {
                return;
            }
            // The name column shows formatValue's text, or "<null>" for a missing record.
            if (e.ColumnIndex == cName.Index)
            {
                IDataClass dc = pList[e.RowIndex];
                if (dc == null)
                {
                    e.Value = "<null>";
                }
                else
                {
                    e.Value = formatValue(dc);
                }
                e.FormattingApplied = true;
            }
            else if (e.ColumnIndex == cState.Index)
            {
                IDataClass dc = pList[e.RowIndex];
                if (dc != null)
                {
                    ChangeTypes ct;
                    if (dc["Change_type"] == null)
                    {
                        ct = ChangeTypes.NoChange;
                    }
                    else
                    {
                        ct = (ChangeTypes)int.Parse(dc["Change_type"].ToString());
                    }
                    // The state column shows an empty image for NoChange. For any other value it
                    // shows the ChangeTypeIcons image at the change type's integer value.
                    if (ct == ChangeTypes.NoChange)
                    {
                        e.Value = ResourceFactory.Instance.GetEmptyImage();
                    }
                    else
                    {
                        e.Value = ResourceFactory.Instance.GetImage("ChangeTypeIcons", (int)ct);
                    }
                    e.FormattingApplied = true;
                }

            }
        }

        /// <summary>
        /// Возвращает данный элемента данных в виде строки.
        /// </summary>
        /// <param name="dc">Элемент данных.</param>
        /// <returns>Данные элемента данных в виде строки.</returns>
        protected virtual string formatValue(IDataClass dc)
        {
            // Override point for the row text. The base uses the record's ToString.
            return dc.ToString();
        }

        /// <summary>
        /// удаление и редактирование записей из каджого типа
        /// </summary>
        /// <param name="changeType"></param>
        private void changeItem(ChangeTypes changeType)
        {
            // Lets the user pick one record from those in mColl whose Change_type matches the
            // string form of Insert, and marks it with the given change type. A Change mark also
            // opens the editor for that record. Nothing happens when no record matches.
            try
            {
                if (mColl == null)
                {
                    return;
                }
                IDataClassCollection dc = mColl.Find("Change_type", ((int)ChangeTypes.Insert).ToString());
                if (dc.Count == 0)
                {
                    return;
                }
                string caption = String.Empty;
                string description = "Виберіть один елемент зі списку";
                DialogOkCancel f = new DialogOkCancel(caption, caption, description); // форма выбора заявителя 
                FrameItemSelection a = new FrameItemSelection();
                a.AllowMultiSelect = false;
                a.DataSource = dc;
                f.AttachFrame = a;
                if (f.ShowDialog() == DialogResult.OK)
                {
                    // The break applies the change to the first selected item only.
                    foreach (IDataClass item in a.SelectedItems)
                    {
                        item["change_type"] = (int)changeType;
                        if (changeType == ChangeTypes.Change)
                        {
                            editSubject(item);
                        }
                        break;
                    }                    
                }
                // The grid is rebuilt and the event is raised even when the picker was cancelled.
                refreshFilter();
                fireCollectionChanged(GetDocuments());
            }
            finally
            {
                gridView.Invalidate(true);
            }

        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            // The handler checks allowEdit itself, so a click does nothing while the control is
            // read-only.
            if (allowEdit)
            {
                changeItem(ChangeTypes.Change);
            }
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            if(allowEdit)
            {
                changeItem(ChangeTypes.Delete);
            }
        }
        #endregion

        /// <summary>
        /// Hides the help link whenever rows are added. updateButtons also hides it.
        /// </summary>
        private void gridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            
            hlChangeListHelp.Visible = false;
        }


        #region Обеспечение события

        /// <summary>
        /// Событие изменения коллекции.
        /// </summary>        
        public event EventHandler<CollectionChangedEventArgs> CollectionChanged;

        /// <summary>
        /// Вызывает событие изменения коллекции.
        /// </summary>
        /// <param name="coll">Коллекция.</param>
        private void fireCollectionChanged(IDataClassCollection coll)
        {
            // Listeners receive the full mColl, not the filtered view.
            if (CollectionChanged != null)
            {
                CollectionChanged(this, new CollectionChangedEventArgs(coll));
            }
        }

        #endregion

        #region Dispose & Finalize
        /// <summary>
        /// Освобождает используемые ресурсы.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer components, and on disposal drops the parameters reference.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                parameters = null;
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows Forms Designer generated code

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Protected so that derived lists can change columns and binding. Its CellClick, RowsAdded
        /// and CellFormatting events are wired in InitializeComponent.
        /// </summary>
        protected System.Windows.Forms.DataGridView gridView;
        protected System.Windows.Forms.Button buttonAdd;
        protected System.Windows.Forms.Button buttonEdit;
        protected System.Windows.Forms.Panel panel1;
        protected System.Windows.Forms.Button buttonRemove;
        private System.Windows.Forms.DataGridViewTextBoxColumn cName;
        /// <summary>
        /// The edit button column. Its Index is compared in CellClick, and refreshFilter hides it
        /// under a Delete-only filter.
        /// </summary>
        protected DataGridViewImageButtonColumn cEdit;
        /// <summary>
        /// The remove button column. UpdateGridButtons controls its visibility, and CellClick uses
        /// its Index to detect removals.
        /// </summary>
        private DataGridViewImageButtonColumn cRemove;
        /// <summary>
        /// Holds the change-type icon, which is filled in by the CellFormatting handler.
        /// </summary>
        private System.Windows.Forms.DataGridViewImageColumn cState;
        private HelpLabel hlChangeListHelp;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewImageButtonColumn dataGridViewImageButtonColumn1;
        private DataGridViewImageButtonColumn dataGridViewImageButtonColumn2;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ListSubjects));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.buttonAdd = new System.Windows.Forms.Button();
            this.buttonEdit = new System.Windows.Forms.Button();
            this.gridView = new System.Windows.Forms.DataGridView();
            this.cState = new System.Windows.Forms.DataGridViewImageColumn();
            this.cName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.cEdit = new DataGridViewImageButtonColumn();
            this.cRemove = new DataGridViewImageButtonColumn();
            this.panel1 = new System.Windows.Forms.Panel();
            this.hlChangeListHelp = new Mileren.Edr.Client.Controls.HelpLabel();
            this.buttonRemove = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewImageButtonColumn1 = new DataGridViewImageButtonColumn();
            this.dataGridViewImageButtonColumn2 = new DataGridViewImageButtonColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonAdd
            // 
            this.buttonAdd.Location = new System.Drawing.Point(0, 8);
            this.buttonAdd.Name = "buttonAdd";
            this.buttonAdd.Size = new System.Drawing.Size(75, 23);
            this.buttonAdd.TabIndex = 0;
            this.buttonAdd.Text = "Додати";
            this.buttonAdd.UseVisualStyleBackColor = true;
            this.buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonEdit
            // 
            this.buttonEdit.Location = new System.Drawing.Point(81, 8);
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Size = new System.Drawing.Size(75, 23);
            this.buttonEdit.TabIndex = 2;
            this.buttonEdit.Text = "Редагувати";
            this.buttonEdit.UseVisualStyleBackColor = true;
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // gridView
            // 
            this.gridView.AllowUserToAddRows = false;
            this.gridView.AllowUserToDeleteRows = false;
            this.gridView.AllowUserToResizeRows = false;
            this.gridView.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridView.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.NullValue = " ";
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.gridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.cState,
            this.cName,
            this.cEdit,
            this.cRemove});
            this.gridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.gridView.GridColor = System.Drawing.SystemColors.ButtonFace;
            this.gridView.Location = new System.Drawing.Point(0, 0);
            this.gridView.Name = "gridView";
            this.gridView.ReadOnly = true;
            this.gridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            this.gridView.RowHeadersVisible = false;
            this.gridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.gridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridView.Size = new System.Drawing.Size(505, 273);
            this.gridView.TabIndex = 5;
            this.gridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridView_CellClick);
            this.gridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridView_RowsAdded);
            this.gridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.gridView_CellFormatting);
            // 
            // cState
            // 
            this.cState.HeaderText = "";
            this.cState.Name = "cState";
            this.cState.ReadOnly = true;
            this.cState.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cState.Width = 22;
            // 
            // cName
            // 
            this.cName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.cName.FillWeight = 193.4641F;
            this.cName.HeaderText = "Назва";
            this.cName.Name = "cName";
            this.cName.ReadOnly = true;
            // 
            // cEdit
            // 
            this.cEdit.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.NullValue = "edit";
            this.cEdit.DefaultCellStyle = dataGridViewCellStyle2;
            this.cEdit.HeaderText = "";
            this.cEdit.Image = null;
            this.cEdit.Name = "cEdit";
            this.cEdit.ReadOnly = true;
            this.cEdit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cEdit.Width = 22;
            // 
            // cRemove
            // 
            this.cRemove.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle3.NullValue = "remove";
            this.cRemove.DefaultCellStyle = dataGridViewCellStyle3;
            this.cRemove.HeaderText = "";
            this.cRemove.Image = null;
            this.cRemove.Name = "cRemove";
            this.cRemove.ReadOnly = true;
            this.cRemove.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.cRemove.Width = 22;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.hlChangeListHelp);
            this.panel1.Controls.Add(this.buttonEdit);
            this.panel1.Controls.Add(this.buttonRemove);
            this.panel1.Controls.Add(this.buttonAdd);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.panel1.Location = new System.Drawing.Point(0, 273);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(505, 39);
            this.panel1.TabIndex = 6;
            // 
            // hlChangeListHelp
            // 
            this.hlChangeListHelp.HelpFile = "edrClient.chm";
            this.hlChangeListHelp.HelpTopic = "1103";
            this.hlChangeListHelp.Image = ((System.Drawing.Image)(resources.GetObject("hlChangeListHelp.Image")));
            this.hlChangeListHelp.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.hlChangeListHelp.Location = new System.Drawing.Point(243, 8);
            this.hlChangeListHelp.Name = "hlChangeListHelp";
            this.hlChangeListHelp.Padding = new System.Windows.Forms.Padding(20, 0, 0, 0);
            this.hlChangeListHelp.Size = new System.Drawing.Size(202, 20);
            this.hlChangeListHelp.TabIndex = 3;
            this.hlChangeListHelp.TabStop = true;
            this.hlChangeListHelp.Text = "Чому в списку відсутні елементи?";
            this.hlChangeListHelp.Visible = false;
            // 
            // buttonRemove
            // 
            this.buttonRemove.Location = new System.Drawing.Point(162, 8);
            this.buttonRemove.Name = "buttonRemove";
            this.buttonRemove.Size = new System.Drawing.Size(75, 23);
            this.buttonRemove.TabIndex = 1;
            this.buttonRemove.Text = "Вилучити";
            this.buttonRemove.UseVisualStyleBackColor = true;
            this.buttonRemove.Click += new System.EventHandler(this.buttonRemove_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 193.4641F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Назва";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewImageButtonColumn1
            // 
            this.dataGridViewImageButtonColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.NullValue = "edit";
            this.dataGridViewImageButtonColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewImageButtonColumn1.HeaderText = "";
            this.dataGridViewImageButtonColumn1.Image = null;
            this.dataGridViewImageButtonColumn1.Name = "dataGridViewImageButtonColumn1";
            this.dataGridViewImageButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageButtonColumn1.Width = 22;
            // 
            // dataGridViewImageButtonColumn2
            // 
            this.dataGridViewImageButtonColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.NullValue = "remove";
            this.dataGridViewImageButtonColumn2.DefaultCellStyle = dataGridViewCellStyle5;
            this.dataGridViewImageButtonColumn2.HeaderText = "";
            this.dataGridViewImageButtonColumn2.Image = null;
            this.dataGridViewImageButtonColumn2.Name = "dataGridViewImageButtonColumn2";
            this.dataGridViewImageButtonColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewImageButtonColumn2.Width = 22;
            // 
            // ListSubjects
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.gridView);
            this.Controls.Add(this.panel1);
            this.Name = "ListSubjects";
            this.Size = new System.Drawing.Size(505, 312);
            ((System.ComponentModel.ISupportInitialize)(this.gridView)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
