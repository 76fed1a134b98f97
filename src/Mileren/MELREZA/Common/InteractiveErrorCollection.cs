/*
 * Keeps one shared list of client-side error rows and ties each to the WinForms control it refers
 * to, so that control can be flagged and brought into view. CreateInteractiveErrorList creates or
 * resets the single static instance. AssignMainFormErrors wraps the rows as
 * InteractiveErrorListItem, matches each item's frame and control tags against a form's control
 * tree, and paints a red asterisk on the matched controls. Frames registered through
 * RegisterFrameData make their form repeat that match-and-mark step when it is shown and drop the
 * bindings when it closes; the static Forms list keeps those handlers to one set per form.
 * OnActivate moves the highlight between controls, and FreeControls unmarks everything and empties
 * the list.
 */
using System;
using System.Windows.Forms;
using System.Collections;


namespace Mileren.MELREZA.Common
{
    /// <summary>
    /// Клас "Колекція Інтерактивних Помилок". 
    /// Призначений для збору помилок, що виникають на клієнті
    /// паралельно можлива їхня візуалізація
    /// </summary>
    public class InteractiveErrorCollection : DataClassCollection
    {
        #region Constructor, list factory methods

        /// <summary>
        /// While false, RegisterFrameData, AssignMainFormErrors and OnActivate return at once, and
        /// CreateInteractiveErrorList returns null.
        /// </summary>
        private static bool ActiveMode=true;

        /// <summary>
        /// Forms that already carry this instance's Shown and FormClosed handlers, so a form
        /// holding several frames is subscribed only once.
        /// </summary>
        private static ArrayList Forms = new ArrayList();

        /// <summary>
        /// The single shared instance; it stays null until CreateInteractiveErrorList or
        /// RegisterFrameData first runs.
        /// </summary>
        private static InteractiveErrorCollection errorList;

        /// <summary>
        /// MainForm is the form given to AssignMainFormErrors, and its closing frees all bindings;
        /// ActiveControl is the control currently highlighted through OnActivate.
        /// </summary>
        private Form MainForm;
        private Control ActiveControl;
        private ArrayList FrameDataList;

        /// <summary>
        /// Інстанс (одиночка) списку об'єктів InteractiveErrorListItem
        /// </summary>
        public static InteractiveErrorCollection Instance
        {
            get
            {
                // Can be null before the list is first created.
                return errorList;
            }
        }
        private InteractiveErrorCollection()
        {}

        /// <summary>
        /// Фабричний метод
        /// </summary>
        /// <returns></returns>
        public static InteractiveErrorCollection CreateInteractiveErrorList()
        {
            if (!ActiveMode)
                return null;

            // FrameDataList is created together with the instance because FreeControls, called
            // right below, clears it.
            if (errorList == null)
            {
                errorList = new InteractiveErrorCollection();
                errorList.FrameDataList = new ArrayList();
            }
            // Every call resets the shared list: highlights and asterisks are removed from bound
            // controls, then the items are dropped, so anyone holding Instance sees an empty list.
            errorList.FreeControls();
            errorList.Clear();

            return errorList;
        }

        /// <summary>
        /// Counter shared by all frame registrations, raised once per call to RegisterFrameData.
        /// </summary>
        private double? CurrentInd = 0;

        /// <summary>
        /// Реєструє фрейм та підписується на події його форми
        /// </summary>
        /// <param name="frameData"></param>
        public static void RegisterFrameData(FrameData frameData)
        {
            if (ActiveMode == false)
            {
                return;
            }

            if (Instance == null)
            {
                errorList=CreateInteractiveErrorList(); 
            } 

            IDataClass internalData = frameData.InternalData;
            Instance.CurrentInd = Instance.CurrentInd + 1;
            // A frame whose data has no Id gets the negated counter. Because the counter rises on
            // every call, the third registration gets -3 even if the earlier frames already had
            // ids.
            if (internalData["Id"] == null)
                internalData["Id"] = -1 * Instance.CurrentInd;

            Form frmParent = FindParentForm(frameData);
            if (frmParent != null)
            {
                // Handlers are attached once per form, and Disposed removes the form from Forms so
                // the list does not keep disposed forms.
                if (Forms.IndexOf(frmParent) == -1)
                {
                    frmParent.FormClosed+=new FormClosedEventHandler(Instance.FrameForm_FormClosed);
                    frmParent.Shown +=new EventHandler(Instance.FrameForm_Shown);
                    Forms.Add(frmParent);
                    frmParent.Disposed += (s, ev) => Forms.Remove(s);
                }
            }

            
        }
        #endregion
        
        #region Push and Free Methods
        /// <summary>
        /// Чистить стуктуру 
        /// </summary>
        public void FreeControls()
        {
            // The active highlight is cleared first, while ActiveControl still names it, so its
            // colour is restored before the items go.
            DeActivateControl(ActiveControl);

            foreach (IDataClass dc in this)
            {
                InteractiveErrorListItem ie = (InteractiveErrorListItem)dc;
                UnMarkControl(ie.Ctrl);
            }

            FrameDataList.Clear();
            Clear();
        }

        /// <summary>
        /// Відв'язує контроли помилок від форми, що закривається
        /// </summary>
        /// <param name="form"></param>
        private void DetachFormControls(Form form)
        {
            // Only Ctrl is cleared; ParentForm and Grid stay set on the item.
            foreach (IDataClass dc in this)
            {
                InteractiveErrorListItem item = (InteractiveErrorListItem)dc;
                if (item.ParentForm == form)
                {
                    item.Ctrl = null;
                }
            }
        }

        /// <summary>
        /// Returns the frame's ParentForm, or null for a null frame or one not placed on a form.
        /// </summary>
        public static Form FindParentForm(ContainerControl frame)
        {
            if (frame != null)
                return frame.ParentForm;
            return null;
        }
        #endregion

        #region Event Handler Adjustment
        /// <summary>
        /// форма закривається. т.к. форма закрита -- вже немає сенсу тримати інфу 
        /// щодо контроллерів
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainform_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form closedForm = (Form)sender;
            closedForm.FormClosed -= new FormClosedEventHandler(mainform_FormClosed);
            // The handler removes itself from the closing form, but only the form stored as
            // MainForm triggers a full FreeControls.
            if (closedForm == MainForm)
                FreeControls();
        }

        private void FrameForm_Shown(object sender, EventArgs e)
        {
            var frameForm = (Form)sender;

            // Runs each time a registered form is shown: items are matched against that form's
            // control tree, then the matched ones bound to it are marked.
            AssignFormControls(frameForm.Controls, frameForm);
            MarkFormControls(frameForm);
        }

        private void FrameForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form frameForm = (Form)sender;
            DetachFormControls(frameForm);
            // A closed form is let go; its frames register it again when they load next time.
            frameForm.FormClosed -= new FormClosedEventHandler(FrameForm_FormClosed);
            frameForm.Shown -= new EventHandler(FrameForm_Shown);
            Forms.Remove(frameForm);
        }
        #endregion


        #region Assign and Link Controls
        /// <summary>
        /// Гадаємо стуктуру з `контрол-шляху` фрейму 
        /// </summary>
        public void AssignMainFormErrors(IDataClassCollection dColl, Form form)
        {
            if (ActiveMode == false)
            {
                return;
            }

            // Rows are added to whatever the list already holds; CreateInteractiveErrorList gives
            // a fresh list beforehand.
            MainForm = form;
            ActiveControl = null;

            foreach (IDataClass dc in dColl)
            {
                Add(new InteractiveErrorListItem(dc));
            }

            // Controls are matched and marked only while the list holds at most 50 items, counting
            // items already present before this call. Above that, the rows stay in the list with
            // no control.
            if (Count <= 50)
            {
                errorList.AssignFormControls(form.Controls, form);
                errorList.MarkFormControls(form);
            }

            form.FormClosed += new FormClosedEventHandler(mainform_FormClosed);
        }

        private void AssignFormControls(Control.ControlCollection controls, Form ParentForm)
        {
            foreach (InteractiveErrorListItem errItem in this)
            {
                // Items with no frame tag, such as those whose ctl_path was empty or had a
                // non-numeric role, are not matched to any control.
                if (!string.IsNullOrEmpty(errItem.FrameTagValue))
                {
                    AssignControl(controls, errItem, ParentForm);
                }
            }
        }
        /// <summary>
        /// Рекурсивний метод призначення контролу з "шляху" з об'єкту в 
        /// інстанс контролу відповідно
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="errItem"></param>
        /// <returns></returns>
        private void AssignControl(Control.ControlCollection controls, InteractiveErrorListItem errItem, Form ParentForm)
        {
            // A frame is matched by its Tag, ignoring case, and then by role when the path carries
            // one. A role mismatch, or a frame with no SubjRole value, skips that frame, and the
            // search goes on with the remaining siblings and the grid search at that level.
            foreach (Control c in controls)
            {
                #region Assign Controlr By Frame
                // A FrameData with a null Tag is searched through its children like any container,
                // while a FrameData whose Tag does not match is not entered.
                if (c is FrameData frameData && frameData.Tag != null)
                {
                    if (frameData.Tag.ToString().ToUpper() == errItem.FrameTagValue.ToUpper())
                    {
                        #region If Role Appropriate
                        if (errItem.SubjectRoleInt != null)
                        {
                            var role = ConversionUtils.GetProperty(frameData, "SubjRole");
                            if (role != null)
                            {
                                // The role value is unboxed as int, so SubjRole must hold an int.
                                if ((int)role == errItem.SubjectRoleInt.Value)
                                {
                                    if (!string.IsNullOrEmpty(errItem.ControlTagValue))
                                    {

                                        // With a control tag, the first control inside the frame
                                        // whose Tag matches is bound; if none matches, the item
                                        // keeps whatever binding it had.
                                        Control cAssigned = RecFindControl(frameData.Controls, errItem);
                                        if (cAssigned != null)
                                        {
                                            errItem.Ctrl = cAssigned; //рекурсивний пошук по тег-деталі
                                            errItem.ParentForm = ParentForm;
                                        }
                                    }
                                    else // If frame rot would be specified 
                                    {
                                        errItem.Ctrl = frameData;
                                        errItem.ParentForm = ParentForm;
                                    }
                                }
                                else { continue; }
                            }
                            else { continue; }                                             
                        }
                        #endregion
                        else
                        {
                            #region If no Id provided
                            if (string.IsNullOrEmpty(errItem.ControlTagValue))
                            {
                                errItem.Ctrl = frameData;
                                errItem.ParentForm = ParentForm;
                            }
                            else
                            {
                                Control cAssigned = RecFindControl(frameData.Controls, errItem);
                                if (cAssigned != null)
                                {
                                    errItem.Ctrl = cAssigned; //рекурсивний пошук по тег-деталі
                                    errItem.ParentForm = ParentForm;
                                }
                            }
                            #endregion
                        }
                    }
                }
                else if (c.HasChildren)
                {
                    // Every matching frame anywhere in the tree is visited, so when several match,
                    // the last one found wins.
                    AssignControl(c.Controls, errItem, ParentForm);
                }



                #endregion
            }

            // The grid search runs at the end of every recursive call, over that call's own
            // controls, and sets Grid independently of Ctrl.
            RecAssignGrid(controls, errItem, ParentForm);
        }
        /// <summary>
        /// Рекурсивно шукає таблицю з об'єктом помилки
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="errItem"></param>
        private void RecAssignGrid(Control.ControlCollection controls, InteractiveErrorListItem errItem, Form ParentForm)
        {
            foreach (Control c in controls)
            {
                if (c is DataGridView dg)
                {
                    IDataClassCollection dColl = (dg.DataSource as IDataClassCollection);
                    // A grid matches this error when its data source is a non-empty
                    // IDataClassCollection whose first element's ToString equals EntityName and
                    // which holds an element whose Id equals EntityId.
                    if (dColl != null && dColl.Count > 0 && dColl[0].ToString() == errItem.EntityName)
                    {
                        IDataClassCollection dcoll = dColl.Find("Id", errItem.EntityId);
                        if (dcoll.Count > 0)
                        {
                            errItem.Grid = dg;
                            // ParentForm is filled only if the frame search has not set it
                            // already.
                            if (errItem.ParentForm == null)
                            {
                                errItem.ParentForm = ParentForm;
                            }
                        }
                    }
                }
                else if (c.HasChildren)
                {
                    RecAssignGrid(c.Controls, errItem, ParentForm);
                }
            }
        }
        /// <summary>
        /// Шукає контрол відповідно до "віртуального шляху"
        /// </summary>
        /// <param name="controls"></param>
        /// <param name="errorItem"></param>
        /// <returns></returns>
        private Control RecFindControl(Control.ControlCollection controls, InteractiveErrorListItem errorItem)
        {
            // Depth-first: each control is tested before its children, and the first match ends
            // the search.
            foreach (Control c in controls)
            {
                if (Compare(c,errorItem)) 
                { 
                    return c; 
                }
                else if (c.HasChildren)
                {
                    Control cFind = RecFindControl(c.Controls, errorItem);
                    if (cFind != null) { return cFind; }
                }
            }
            return null;
        }

        private static bool Compare(Control ctrl, InteractiveErrorListItem errorItem)
        {
            if (ctrl == null) {return false;}
            if (ctrl.Tag == null){return false;}
            // Tags are compared as upper-cased strings, so "amount" matches "AMOUNT"; a control
            // with no Tag never matches.
            bool result = ctrl.Tag.ToString().ToUpper() == errorItem.ControlTagValue.ToUpper();
            return result;
        }
        #endregion

        #region Decoration Implementation
        private void PaintControl(object sender, PaintEventArgs e)
        {
            Control ctrl = sender as Control;
            if (ctrl == null)
            { 
                return;
            }

            DrawAsteric(ctrl, e);
        }

        private static void DrawAsteric(Control ctrl, PaintEventArgs e)
        {
            // Draws a red asterisk from the top-left of the client area, in the control's own
            // font, on every Paint.
            e.Graphics.DrawString("*",ctrl.Font, System.Drawing.Brushes.Red,ctrl.ClientRectangle);
        }

        /// <summary>
        /// Рисує квадратік навколо емементу інтерфейсу
        /// </summary>
        /// <param name="ctrl"></param>
        /// <param name="e"></param>
        private static void DrawBox(Control ctrl, PaintEventArgs e)
        {
            // Draws a red rectangle, 4 pixels wide, around the client area.
            System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Red, 4f);
            e.Graphics.DrawRectangle(pen,ctrl.ClientRectangle);
        }
        #endregion
        
        #region Mark and Unmark controls
        /// <summary>
        /// Маркірує в списку доступних контролів поточний
        /// </summary>
        /// <param name="ctrl"></param>
        private void MarkControl(Control ctrl)
        {
            if (ctrl == null){return;}
            // Each call adds another Paint subscription. Refresh repaints at once, so the asterisk
            // appears without waiting for the next redraw.
            ctrl.Paint += new PaintEventHandler(PaintControl);
            ctrl.Refresh();
        }

        /// <summary>
        /// маркрірує всі необхідні для маркірування контроли на формі 
        /// </summary>
        /// <param name="form">Форма </param>
        private void MarkFormControls(Form form)
        {
            foreach (IDataClass dc in this)
            {
                InteractiveErrorListItem item = (InteractiveErrorListItem)dc;
                // Only items bound to this form are marked, so controls on other forms are left
                // alone.
                if (item.Ctrl != null && item.ParentForm == form)
                {
                    MarkControl(item.Ctrl);
                }
            }
        }


        /// <summary>
        /// Зняття мітки з контролів обраної форми при її закритті
        /// </summary>
        /// <param name="form"></param>
        private void UnmarkFormControls(Form form)
        {
            DeActivateControl(ActiveControl);
            foreach (IDataClass dc in this)
            {
                InteractiveErrorListItem item = (InteractiveErrorListItem)dc;
                if (item.Ctrl != null && item.ParentForm == form)
                {
                    UnMarkControl(item.Ctrl);
                }
            }
            
        }

        /// <summary>
        /// Зняття мітки з контроолів на всіх формах
        /// </summary>
        public void UnmarkAllControls()
        {
            DeActivateControl(ActiveControl);
            foreach (IDataClass dc in this)
            {
                InteractiveErrorListItem item = (InteractiveErrorListItem)dc;

                if (item.Ctrl != null)
                {
                    UnMarkControl(item.Ctrl);
                }
            }
        }

        /// <summary>
        /// Unhight selected control
        /// </summary>
        /// <param name="ctrl"></param>
        private void UnMarkControl(Control ctrl)
        {
            if (ctrl == null) { return; }
            // Removing the handler and refreshing erases the asterisk; one call undoes one
            // MarkControl.
            ctrl.Paint -= new PaintEventHandler(PaintControl);
            ctrl.Refresh();
        }

        /// <summary>
        /// Встановлює властивості контролу як Active
        /// </summary>
        private void ActivateControl(Control ctrl)
        {
            // ActiveControl is set even when ctrl is null, which leaves no control highlighted.
            ActiveControl = ctrl;
            if (ctrl != null)
            {
                // Enclosing tab pages are selected first, so the control is visible before it
                // takes focus and turns red.
                ActivateParentTab(ctrl);
                ctrl.ForeColor = System.Drawing.Color.Red;
                ctrl.Focus();
                ctrl.Refresh();
            }
        }

        /// <summary>
        /// Встановлює основні властивості інтерфейсу, як не активні
        /// </summary>
        /// <param name="ctrl"></param>
        private void DeActivateControl(Control ctrl)
        {
            // Clears the record first, then returns the control's text to black; the control still
            // receives focus.
            ActiveControl = null;
            if (ctrl != null)
            {
                ctrl.ForeColor = System.Drawing.Color.Black;
                ctrl.Focus();
                ctrl.Refresh();
            }
        }

        private static void ActivateParentTab(Control ctrl)
        {
            Control c = ctrl;
            // Walks up through every ancestor, so tab pages nested inside other tab pages are all
            // selected, innermost first.
            while (c != null)
            {
                if (c is TabPage tabPage)
                {
                    tabPage.Select();
                    if (tabPage.Parent is TabControl tabControl)
                    {
                        tabControl.SelectTab(tabPage);
                    }
                }
                c = c.Parent;
            }
        }
        #endregion

        #region Mouse Event Handling
        /// <summary>
        /// активує контроллер
        /// </summary>
        /// <param name="dc"></param>
        public void OnActivate(IDataClass dc)
        {
            if (ActiveMode == false)
            {
                return;
            }

            InteractiveErrorListItem item = dc as InteractiveErrorListItem;

            if (item == null)
            {
                return;
            }

            // Nothing changes when the item's control is already the active one; an item with no
            // control just clears the highlight.
            if (ActiveControl != item.Ctrl)
            {
                DeActivateControl(ActiveControl);
                ActivateControl(item.Ctrl);
            }
        }

        public static void OnDblClick(IDataClass dc)
        {
        }
        #endregion
    }
}
