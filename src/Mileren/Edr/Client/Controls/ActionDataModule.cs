/*
 * Fills a task box, a main-menu drop-down and a grid context menu with action links for
 * registration folders, reports and files, and runs the chosen action when one of them is clicked.
 * The class is fully static: SetGridInfo stores the grid, its row collection and a change-context
 * handler in shared fields, and the click handlers read the grid selection from there, so it must
 * be called before any action is clicked. Each Fill method clears the three targets and builds a
 * ParamCollection per action. AddAction or AddCommandAction then passes that collection to
 * AddItem, which stores it in the Tag of every item it creates. On click the handler reads the Tag
 * back, handles file commands locally or merges the parameters into a command from ListActions and
 * executes it, then raises ChangeContextEvent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Controls
{
    public class ActionDataModule
    {
        private static DataGridView Grid;
        private static IDataClassCollection mRows;

        private static int searchMode = 6;
        public static int SearchMode
        {
            set { searchMode = value; }
            get { return searchMode; }
        }
        
        #region Link labels
        /// <summary>
        /// Gives existing link labels the same image and styling that AddItem applies to the links
        /// it creates; a null array or image list leaves every label unchanged.
        /// </summary>
        public static void CustomizeLinkLabels(LinkLabel[] linkLabels, ImageList imageList, int imageIndex)
        {
            if (linkLabels == null)
                return;

            if (imageList == null)
                return;

            for (int i = 0; i < linkLabels.GetLength(0); i++)
            {
                LinkLabel linkLabel = linkLabels[i];

                linkLabel.ImageList = imageList;
                linkLabel.ImageAlign = ContentAlignment.TopLeft;
                linkLabels[i].ImageIndex = imageIndex;
                linkLabel.Dock = DockStyle.Top;
                linkLabel.AutoSize = true;

                ControlBase.SetBackColorSilent(linkLabel, Color.Transparent);

                linkLabel.DisabledLinkColor = Color.FromArgb(135, 134, 131);
                linkLabel.VisitedLinkColor = SystemColors.Highlight;
                linkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
                linkLabel.LinkColor = SystemColors.ControlText;
            }
        }
        #endregion

        #region ListActions
        /// <summary>
        /// Adds the action without a task-box group; the empty group id and text are passed on to
        /// TaskBox.AddLink.
        /// </summary>
        public static void AddAction(IDataClassCollection coll, int i, 
            TaskBox taskBox, ToolStripMenuItem actionsToolStripMenuItem, ContextMenuStrip actionsContextMenuStrip, Image image, ParamCollection paramSet)
        {
            AddAction(coll, i, taskBox, actionsToolStripMenuItem, actionsContextMenuStrip, image, paramSet, null, null);
        }
        /// <summary>
        /// Reads the action at position i of coll, taking its caption from "name" and its operation
        /// id from "Id". The link is enabled only when that id maps to a non-empty command code;
        /// for example, an Id of 12 calls GetCommandCode(12, false), and an empty result yields a
        /// disabled item.
        /// </summary>
        public static void AddAction(IDataClassCollection coll, int i, 
            TaskBox taskBox, ToolStripMenuItem actionsToolStripMenuItem, ContextMenuStrip actionsContextMenuStrip, Image image, ParamCollection paramSet, string groupId, string groupText)
        {
            // The Id is turned into a string and parsed, so any numeric boxed type works, but a
            // non-integer text such as "12.5" makes long.Parse throw.
            string cmdCode = Operations.GetCommandCode(long.Parse((coll[i]["Id"]).ToString()), false);
            bool state = !String.IsNullOrEmpty(cmdCode);

            string cmd_caption = coll[i]["name"].ToString();

            var param_set = paramSet;
            // When no parameters are supplied, the collection carries only op_type, which
            // DynamicAction_Click needs to find the command code.
            if (paramSet == null)
            {
                param_set = new ParamCollection();
                param_set.Add(new Param("op_type", coll[i]["Id"]));
            }

            // Добавляем в контекстное и основное меню
            AddItem(taskBox, actionsToolStripMenuItem, actionsContextMenuStrip, cmd_caption, image,
                        param_set, state, DynamicAction_Click, groupId, groupText);
        }

        /// <summary>
        /// Rebuilds the dynamic actions for one registration folder or request: all old links and
        /// menu items are removed first, and nothing new is added when the folder is blocked.
        /// Actions whose group_id matches a loaded operation-type group go under that group's
        /// panel; the rest are added ungrouped.
        /// </summary>
        public static void FillDynamicRegistrationActions(TaskBox taskBox, ToolStripMenuItem menuItem, ContextMenuStrip contextMenu, IDataClass regFolder, IDataClassCollection allowedActions)
        {
            if (regFolder == null)
                return;

            if (taskBox == null)
                return;

            // BeginUpdate/EndUpdate wrap the whole rebuild, and the finally block makes sure
            // EndUpdate runs even if loading or parsing throws.
            taskBox.BeginUpdate();
            
            try
            {
                taskBox.RemoveAllLinks();
                if (menuItem != null)
                    menuItem.DropDownItems.Clear();
                if (contextMenu != null)
                    contextMenu.Items.Clear();

                // IS_BLOCKED is stored as a boxed double, so it is unboxed to double before the
                // int cast; a missing value or any value other than 1 counts as not blocked.
                if (regFolder["IS_BLOCKED"] == null || (int)(double)regFolder["IS_BLOCKED"] != 1)
                {
                    var operationTypeGroups = DataAdapter.LoadDomainDictionary("OP_TYPE_GROUP", DataAdapter.ServerDateTime);
                    // Panels are created in descending SORT_ORDER, and only for groups that at
                    // least one allowed action refers to.
                    operationTypeGroups.Sort("SORT_ORDER", DataClassCollectionSortMode.Descending);
                    
                    foreach (var operationTypeGroup in operationTypeGroups)
                    {
                        var operationTypeGroupItems = allowedActions.Find("group_id", operationTypeGroup["Id"]);
                        if (operationTypeGroupItems != null && operationTypeGroupItems.Count > 0)
                        {
                            var panel = taskBox.AddGroup(operationTypeGroup["Id"].ToString(), (string) operationTypeGroup["Name"]);

                            // The collapsed state is stored per group under a key built from the
                            // group id; for example, group 3 uses "Group[3]". Its value is written
                            // by DinamicActionsGroupPanel_CollapseChanged, and an empty value
                            // keeps the panel's default.
                            var groupState =
                                UserSettings.Settings["DynamicActionsGroupsCollapsed", string.Format("Group[{0}]", panel.GroupId)];
                            if (!String.IsNullOrEmpty(groupState))
                            {
                                panel.Collapsed = bool.Parse(groupState);
                            }
                            panel.CollapseChanged += DinamicActionsGroupPanel_CollapseChanged;
                        }
                    }
                    
                    // Each action gets its own parameter collection with the folder's Reg_num, the
                    // op_type, the folder object itself and one identifier. A folder without
                    // Reg_num is passed as REQUEST_ID, otherwise as REG_FOLDER_ID.
                    for (int i = 0; i < allowedActions.Count; i++)
                    {
                        var param_set = new ParamCollection();
                        param_set.Add(new Param("Reg_num", regFolder["Reg_num"]));
                        param_set.Add(new Param("op_type", allowedActions[i]["Id"]));
                        param_set.Add(new Param("REG_FOLDER", regFolder));
                        if (regFolder["Reg_num"] == null)
                            param_set.Add(new Param("REQUEST_ID", regFolder["Id"]), true);
                        else
                            param_set.Add(new Param("REG_FOLDER_ID", regFolder["Id"]), true);

                        // The unboxing cast requires group_id to be either null or a boxed double;
                        // a value of any other numeric type throws InvalidCastException.
                        var groupId = (double?)allowedActions[i]["group_id"];
                        if (groupId != null)
                        {
                            // The action is placed in a group only when its group id is also found
                            // in the loaded groups; continue then skips the ungrouped add below.
                            var group = operationTypeGroups.Find("id", groupId.Value);
                            if (group != null && group.Count > 0)
                            {
                                AddAction(allowedActions, i, taskBox, menuItem, contextMenu, (Image)null, param_set, groupId.Value.ToString(), group[0]["name"].ToString());
                                continue;
                            }
                        }

                        AddAction(allowedActions, i, taskBox, menuItem, contextMenu, (Image)null, param_set);
                    }
                }
            }
            finally
            {
                taskBox.EndUpdate();
            }
        }

        public static void FillDynamicRegistrationActions(TaskBox taskBox, ToolStripMenuItem menuItem, ContextMenuStrip contextMenu, IDataClass regFolder)
        {
            
        }

        /// <summary>
        /// Saves a panel's new collapsed state as "True" or "False" under the same per-group key
        /// that FillDynamicRegistrationActions reads.
        /// </summary>
        private static void DinamicActionsGroupPanel_CollapseChanged(object sender, EventArgs e)
        {
            var panel = (TaskBoxGroupPanel)sender;
            UserSettings.Settings["DynamicActionsGroupsCollapsed", string.Format("Group[{0}]", panel.GroupId)] = panel.Collapsed.ToString();
        }
        
        /// <summary>
        /// Shared click handler for links, main-menu items and context-menu items. The
        /// ParamCollection comes from the sender's Tag. LinkLabel is a Control, while
        /// ToolStripMenuItem is not, so both branches are needed; any other sender, or a missing
        /// Tag, ends the method.
        /// </summary>
        private static void DynamicAction_Click(object sender, EventArgs e)
        {
            ParamCollection param_set = null;
            if (sender is Control)
            {
                param_set = (ParamCollection) ((sender as Control).Tag);
            }
            else if (sender is ToolStripMenuItem)
            {
                param_set = (ParamCollection) ((sender as ToolStripMenuItem).Tag);
            }
            if (param_set == null)
            {
                return;
            }
            string cmdCode = Operations.GetCommandCode(Convert.ToInt64(param_set["op_type"].Value.ToString()), false);
            // File-related codes are handled against the grid selection. Delete, save-as and
            // clearing of the selection end here, while the others only add parameters and fall
            // through to command execution.
            switch (cmdCode)
            {
                case "PRINT_CARD":
                case "READ_SIGN":
                case "VERIFY_SIGNERS":
                {
                    // The same collection object stays in the item's Tag across clicks, so the
                    // previous "Files" entry is removed before the current selection is added.
                    // Rows whose bound item is not an IDataClass are skipped.
                    if (param_set.Exists("Files"))
                        param_set.Remove("Files");
                    IDataClassCollection files = DCFactory.CreateDataClassCollection();
                    foreach (DataGridViewRow row in Grid.SelectedRows)
                    {
                        IDataClass file = row.DataBoundItem as IDataClass;
                        if (file != null)
                            files.Add(file);
                    }
                    param_set.Add("Files", files);                        
                    break;
                }
                // Deletion asks for confirmation, naming the file when exactly one row is
                // selected, and never runs a command.
                case "DELETE_FILES":
                    if (Grid.SelectedRows.Count > 0)
                    {
                        StringBuilder msg = new StringBuilder();
                        if (Grid.SelectedRows.Count == 1)
                        {
                            msg.AppendFormat("Ви впевненi, що бажаєте видалити файл: {0}?",
                                            ((FileObject)Grid.SelectedRows[0].DataBoundItem).Name);
                        }
                        else
                        {
                            msg.Append("Ви впевненi, що бажаєте видалити обрані файли?");
                        }    
                        if (Question.Show(msg.ToString()) == DialogResult.Yes)
                        {
                            // The selected rows are copied to an array first, because removing
                            // items from the data source changes SelectedRows while it is being
                            // enumerated.
                            DataGridViewRow[] rows = new DataGridViewRow[Grid.SelectedRows.Count];
                            Grid.SelectedRows.CopyTo(rows, 0);
                            foreach (DataGridViewRow row in rows)
                            {
                                RemoveRowFromGrid(row);
                            }
                        }
                    }
                    return;
                case "GET_STATE":
                case "SEND_ACCOST":
                    // The current file is attached only when exactly one row is selected; with
                    // zero or several rows the command runs without a fresh file entry, and an
                    // entry from an earlier click stays in the collection.
                    if (Grid.SelectedRows.Count == 1)
                    {
                        if (param_set.Exists(Consts.ParamFile))
                            param_set.Remove(Consts.ParamFile);
                        param_set.Add(Consts.ParamFile, Grid.SelectedRows[0].DataBoundItem);                        
                    }                       
                    break;
                // Copies the current row's file to a location the user picks, with .zip as the
                // suggested type. The whole source file is read into memory before the dialog
                // opens.
                case "OPEN_PATH":
                    if (Grid.CurrentRow != null)
                    {
                        SaveFileDialog dlg = new SaveFileDialog();
                        dlg.Title = "Зберегти";
                        dlg.Filter = "zip files (*.zip)|*.zip";
                        dlg.RestoreDirectory = true;
                        // The dialog's own overwrite prompt is turned off because an explicit
                        // Yes/No question is asked below, and answering anything but Yes ends the
                        // method without writing.
                        dlg.OverwritePrompt = false;
                        FileObject file = Grid.CurrentRow.DataBoundItem as FileObject;                        
                        if (file != null)
                        {
                            dlg.InitialDirectory = file.Directory_name;
                            dlg.FileName = Path.GetFileNameWithoutExtension(file.Name);
                            
                            FileInfo fileInfo = new FileInfo(file.Full_name);
                            using (FileStream fin = fileInfo.OpenRead())
                            {
                                byte[] bytes = new byte[fin.Length];
                                fin.Read(bytes, 0, int.Parse(fin.Length.ToString()));
                                fin.Close();

                                if (dlg.ShowDialog() == DialogResult.OK)
                                {
                                    // The check is case-insensitive and looks anywhere in the
                                    // name. For example, "report" becomes "report.zip", while
                                    // "a.ZIP.bak" is kept unchanged.
                                    if (!dlg.FileName.ToLower().Contains(".zip"))
                                    {
                                        dlg.FileName = dlg.FileName + ".zip";
                                    }
                                    if (File.Exists(dlg.FileName))
                                    {
                                        if (Question.Show(string.Format("Файл '{0}'\r\nіснує. Замінити?", dlg.FileName), "Зберегти") != DialogResult.Yes)
                                        {
                                            return;
                                        }
                                    }

                                    FileInfo fileInfo2 = new FileInfo(dlg.FileName);
                                    using (FileStream fout = fileInfo2.Create())
                                    {
                                        fout.Write(bytes, 0, bytes.Length);
                                        fout.Close();
                                    }
                                }
                            }
                        }
                    }
                    return;
            }

            // An op_type whose text is "79" stops here, after any file parameters were added,
            // without running a command.
            if (param_set["op_type"].Value.ToString() == "79")
            {
                return;
            }
            
            ICommand command = ListActions.Command(cmdCode);
            // The command's parameters are cleared so that nothing it held before this click is
            // passed to Execute.
            command.ParamSet.Clear();
            if (param_set["op_type"].Value.ToString() == "59")
                command.ParamSet.Add("ALREADY_BUILD", 1);
            // The direct cast requires op_type to be a boxed double. For the FR2F3 operation, the
            // first selected row is added as FILE_OBJECT before the link's own parameters are
            // merged.
            if ((param_set["op_type"].Value != null && ((double)param_set["op_type"].Value) == Operations.FR2F3) && Grid.SelectedRows.Count > 0)
            {
                IDataClass regFolder = Grid.SelectedRows[0].DataBoundItem as IDataClass;
                ParamCollection regFolderParameters = GetRegistrationCardsParameters(regFolder);
                command.ParamSet.Merge(regFolderParameters);
            }
            command.ParamSet.Merge(param_set);
            command.Execute();
            // Listeners are notified only after the command has run, so they can refresh the
            // context.
            OnChangeContext();
        }

        #endregion

        #region ShellExecute
        /// <summary>
        /// Starts the program with the given arguments and disposes the returned Process handle at
        /// once without waiting for it to exit; a null return, which Process.Start allows when no
        /// new process is started, is accepted by using.
        /// </summary>
        public static void ShellExecute(string cmd, string parameters)
        {
            using (Process prs = Process.Start(cmd, parameters))
            {
                
            }
        }
        #endregion

        #region SetGridInfo
        /// <summary>
        /// Stores the grid, its row collection and the context handler in the static fields used by
        /// every handler in this class. Assigning ChangeContextEvent replaces all previous
        /// subscribers with this single handler, and passing null removes them.
        /// </summary>
        public static void SetGridInfo(DataGridView grid, IDataClassCollection rows, ChangeContextEventHandler changeContextEvent)
        {
            if (Grid != grid)
            {
                Grid = grid;
            }
            if (mRows != rows)
            {
                mRows = rows;
            }
            if (ChangeContextEvent != changeContextEvent)
            {
                ChangeContextEvent = changeContextEvent;
            }
        }

        /// <summary>
        /// Same as the three-argument overload but leaves the current ChangeContextEvent
        /// subscribers untouched.
        /// </summary>
        public static void SetGridInfo(DataGridView grid, IDataClassCollection rows)
        {
            if (Grid == null || Grid != grid)
            {
                Grid = grid;
            }
            if (mRows == null || mRows != rows)
            {
                mRows = rows;
            }
        }
        #endregion

        #region ChangeContext event
        public static event ChangeContextEventHandler ChangeContextEvent;
         
        /// <summary>
        /// Вызывает событие ChangeContextEvent
        /// </summary>
        protected static void OnChangeContext()
        {
            if (ChangeContextEvent != null)
            {
                // The sender passed is the delegate's Target, which for a multicast delegate is
                // the target of the last subscriber and is null for a static handler; the event
                // arguments are always null.
                ChangeContextEvent(ChangeContextEvent.Target, null);
            }
        }
        #endregion

        #region Remove from grid
        /// <summary>
        /// Deletes the file behind a row together with its .isf, .xsd and .zip siblings that share
        /// the same base name. For example, C:\d\a.xml also removes C:\d\a.isf, C:\d\a.xsd and
        /// C:\d\a.zip. The row leaves the grid's data source only when the main file still existed;
        /// the siblings are deleted either way.
        /// </summary>
        private static void RemoveRowFromGrid(DataGridViewRow row)
        {
            if (Grid != null)
            {
                IDataClass obj = row.DataBoundItem as IDataClass;
                if (obj != null)
                {
                    if (File.Exists((string)obj["full_name"]))
                    {
                        File.Delete((string)obj["full_name"]);
                        ((IDataClassCollection)Grid.DataSource).Remove(obj);
                    }
                    if (File.Exists(Path.ChangeExtension((string)obj["full_name"], ".isf")))
                    {
                        File.Delete(Path.ChangeExtension((string)obj["full_name"], ".isf"));
                    }
                    if (File.Exists(Path.ChangeExtension((string)obj["full_name"], ".xsd")))
                    {
                        File.Delete(Path.ChangeExtension((string)obj["full_name"], ".xsd"));
                    }
                    if (File.Exists(Path.ChangeExtension((string)obj["full_name"], ".zip")))
                    {
                        File.Delete(Path.ChangeExtension((string)obj["full_name"], ".zip"));
                    }
                }
            }            
        }
        #endregion

        #region AddItem
        /// <summary>
        /// Adds an item without a task-box group.
        /// </summary>
        private static void AddItem(TaskBox taskBox, ToolStripDropDownItem menuItem, ToolStrip contextMenu, string text, Image image, ParamCollection paramCollection, bool enabled, EventHandler callback)
        {
            AddItem(taskBox, menuItem, contextMenu, text, image, paramCollection, enabled, callback, null, null);
        }
        
        /// <summary>
        /// Creates up to three items for one action: one under the main menu item, one link in the
        /// task box, and one under the context menu. All of them share the same ParamCollection and
        /// callback, so parameters added in a click handler are seen by every copy.
        /// </summary>
        private static void AddItem(TaskBox taskBox, ToolStripDropDownItem menuItem, ToolStrip contextMenu, string text, Image image, ParamCollection paramCollection, bool enabled, EventHandler callback, string groupId, string groupText)
        {
            if (menuItem != null)
            {
                ToolStripMenuItem item = new ToolStripMenuItem();
                item.Tag = paramCollection;
                item.Text = text;

                if (item.Text == "Друк")
                    item.Visible = false;

                item.Enabled = enabled;
                item.Click += callback;
                menuItem.DropDownItems.Add(item);
            }
            
            if (taskBox != null)
            {
                LinkLabel linkLabel = new LinkLabel();
                linkLabel.Text = text;
                // The link reacts to Click rather than LinkClicked, so a click anywhere on the
                // label triggers the action.
                linkLabel.Click += callback;
                linkLabel.Enabled = enabled;
                linkLabel.Tag = paramCollection;
                linkLabel.Image = image;
                linkLabel.ImageAlign = ContentAlignment.TopLeft;

                if (linkLabel.Text == "Друк")
                    linkLabel.Visible = false;

                linkLabel.Dock = DockStyle.Top;
                linkLabel.AutoSize = true;

                ControlBase.SetBackColorSilent(linkLabel, Color.Transparent);
                linkLabel.DisabledLinkColor = Color.FromArgb(135, 134, 131);
                linkLabel.VisitedLinkColor = SystemColors.Highlight;
                linkLabel.LinkBehavior = LinkBehavior.HoverUnderline;
                linkLabel.LinkColor = SystemColors.ControlText;
                taskBox.AddLink(linkLabel, groupId, groupText);
            }
            
            // добавляем в контекстное меню
            if (contextMenu != null && menuItem != null)
            {
                // или в контекстное меню грида
                ToolStripMenuItem contextItem = new ToolStripMenuItem();
                contextItem.Name = menuItem.Name;
                contextItem.Text = menuItem.Text;
                contextItem.Tag = menuItem.Tag;

                ToolStripMenuItem subContextItem = new ToolStripMenuItem();
                subContextItem.Text = text;
                subContextItem.Name = text;
                subContextItem.Click += callback;
                subContextItem.Enabled = enabled;
                subContextItem.Tag = paramCollection;

                if (subContextItem.Text == "Друк")
                    subContextItem.Visible = false;

                int index = contextMenu.Items.IndexOfKey(contextItem.Name);
                if (index < 0)
                {
                    contextItem.DropDownItems.Add(subContextItem);
                    contextMenu.Items.Add(contextItem);
                }
                else
                {
                    ToolStripMenuItem firstLevelContextItem = contextMenu.Items[index] as ToolStripMenuItem;
                    if (firstLevelContextItem != null)
                    {
                        firstLevelContextItem.DropDownItems.Add(subContextItem);
                    }
                }
            }
        }

        #endregion

        #region Logics verification results
        /// <summary>
        /// Builds and runs the command that shows the registration notes for one folder id.
        /// </summary>
        protected static void CheckRegNotes(double regFolderId)
        {
            ParamCollection param_set = new ParamCollection();
            param_set.Add("REG_FOLDER_ID", regFolderId);
            ICommand cc = Builder.CreateCommand("SHOW_REGNOTES", param_set);
            cc.Execute();
        }
        #endregion
        
        #region ListActions implementation

        private static ListActions listActions;
        /// <summary>
        /// Действия, которые можно будет
        /// применить к папке регистрации реквизитов или карточке регистрации реквизитов
        /// </summary>
        public static ListActions ListActions
        {
            set { listActions = value; }
            get
            {
                if (listActions == null)
                    listActions = new ListActions();
                return listActions;
            }
        }
        #endregion

        /// <summary>
        /// An unregistered record without Reg_num is identified by its Id as REQUEST_ID; any other
        /// record is passed whole as REG_FOLDER. For example, Reg_num null with Register_state "1"
        /// gives REQUEST_ID, while Register_state "2" gives REG_FOLDER.
        /// </summary>
        public static ParamCollection GetRegistrationFolderParameters(IDataClass regFolder)
        {
            ParamCollection register_parameters = new ParamCollection();
            if (regFolder["Reg_num"] == null && regFolder["Register_state"].ToString() != "2") //Якщо параметр не ініціалізовано (записи немає), пробуєм додати ідентифікатор тільки для не зареєстрованих записів
            {
                register_parameters.Add(new Param("REQUEST_ID", regFolder["Id"]), true);
            }
            else
            {
                register_parameters.Add(new Param("REG_FOLDER", regFolder), true);
            }
            return register_parameters;
        }

        /// <summary>
        /// Wraps a grid item as FILE_OBJECT, the parameter that DynamicAction_Click merges for the
        /// FR2F3 operation.
        /// </summary>
        public static ParamCollection GetRegistrationCardsParameters(IDataClass fileObject)
        {
            ParamCollection register_parameters = new ParamCollection();
            register_parameters.Add(new Param("FILE_OBJECT", fileObject), true);
            return register_parameters;
        }
        
        /// <summary>
        /// The command object itself is stored in the collection under "mCommand", so
        /// AdditionalRegistrationFolderAction_Click can get it back from the item's Tag. The
        /// caption and image come from the command, and the item is always enabled.
        /// </summary>
        public static void AddCommandAction(TaskBox taskBox, ToolStripMenuItem menuItem, ContextMenuStrip contextMenu,
                                            string commandCode, ParamCollection paramCollection)
        {
            ICommand command = ListActions.Command(commandCode);

            paramCollection.Add("mCommand", command);
            AddItem(taskBox, menuItem, contextMenu, command.Caption, command.Image, paramCollection, true,
                    AdditionalRegistrationFolderAction_Click);
        }
        
        /// <summary>
        /// Rebuilds the fixed actions for a folder, adding nothing when Reservation_state has a
        /// value. SHOW_CARD needs both Register_state and Reg_status to equal "2", REG_FOLDER_VIEW
        /// needs a Reg_num, and both can appear together.
        /// </summary>
        public static void FillAdditionalRegistrationFolderActions(TaskBox taskBox, ToolStripMenuItem menuItem, ContextMenuStrip contextMenu, IDataClass regFolder)
        {
            if (regFolder == null)
                return;

            if (taskBox == null)
                return;

            taskBox.BeginUpdate();
            
            try
            {
                taskBox.RemoveAllLinks();
                if (menuItem != null)
                    menuItem.DropDownItems.Clear();
                if (contextMenu != null)
                    contextMenu.Items.Clear();
                
                if (regFolder["Reservation_state"] == null)
                {
                    if (regFolder["Register_state"].ToString() == "2" && regFolder["Reg_status"].ToString() == "2")
                    {
                        AddCommandAction(taskBox, menuItem, contextMenu, "SHOW_CARD", GetRegistrationFolderParameters(regFolder));
                    }  

                    if (regFolder["Reg_num"] != null)
                    {
                        AddCommandAction(taskBox, menuItem, contextMenu, "REG_FOLDER_VIEW", GetRegistrationFolderParameters(regFolder));
                    }
                }
            }
            finally
            {
                taskBox.EndUpdate();
            }
        }

        /// <summary>
        /// Runs the command stored under "mCommand" with a fresh copy of the item's parameters,
        /// including the mCommand entry itself, and then notifies context listeners.
        /// </summary>
        public static void AdditionalRegistrationFolderAction_Click(object sender, EventArgs e)
        {
            ParamCollection param_set = null;
            if (sender is Control)
            {
                param_set = (ParamCollection) ((sender as Control).Tag);
            }
            else if (sender is ToolStripMenuItem)
            {
                param_set = (ParamCollection) ((sender as ToolStripMenuItem).Tag);
            }

            if (param_set != null)
            {
                ICommand command = (ICommand)param_set["mCommand"].Value;
                command.ParamSet.Clear();
                command.ParamSet.Merge(param_set);
                command.Execute();
                OnChangeContext();
            }
        }
        
        #region Report
        
        /// <summary>
        /// Wraps a report object under the REPORT parameter.
        /// </summary>
        public static ParamCollection GetReportParameters(IDataClass report)
        {
            ParamCollection register_parameters = new ParamCollection();
            register_parameters.Add(new Param("REPORT", report), true);
            return register_parameters;
        }

        public static void FillAdditionalReportActions(TaskBox taskBox, ToolStripMenuItem menuItem, ContextMenuStrip contextMenu, IDataClass report)
        {
            if (report == null)
                return;

            if (taskBox == null)
                return;

            taskBox.BeginUpdate();
            
            try
            {
                
                if (report["build_state"].ToString() == "1") // «Сформирован»
                {
                    ParamCollection param_set = GetReportParameters(report);
                    param_set.Add("SHOW_REPORT", 1);
                }
            }
            finally
            {
                taskBox.EndUpdate();
            }
        }

        /// <summary>
        /// Rebuilds one action per allowed operation for a report, each carrying the report and its
        /// op_type. The command is resolved here only to obtain its image, and AddAction resolves
        /// the code again to decide whether the item is enabled.
        /// </summary>
        public static void FillDynamicReportActions(TaskBox taskBox, ToolStripMenuItem menuItem, ContextMenuStrip contextMenu, IDataClass report, IDataClassCollection allowedActions)
        {
            if (report == null)
                return;

            if (taskBox == null)
                return;

            if (allowedActions == null)
                return;

            taskBox.BeginUpdate();

            try
            {
                taskBox.RemoveAllLinks();
                if (menuItem != null)
                    menuItem.DropDownItems.Clear();
                if (contextMenu != null)
                    contextMenu.Items.Clear();

                for (int i = 0; i < allowedActions.Count; i++)
                {
                    ParamCollection param_set = new ParamCollection();
                    param_set.Add(new Param("REPORT", report));
                    param_set.Add(new Param("op_type", allowedActions[i]["Id"]));

                    long op_type_long = Convert.ToInt64(param_set["op_type"].Value.ToString());
                    string command_code_str = Operations.GetCommandCode(op_type_long, false);
                    ICommand command = ListActions.Command(command_code_str);
                    AddAction(allowedActions, i, taskBox, menuItem, contextMenu, command.Image, param_set);
                }
            }
            finally
            {
                taskBox.EndUpdate();
            }
        }

        public static void FillDynamicReportActions(TaskBox taskBox, ToolStripMenuItem menuItem, ContextMenuStrip contextMenu, IDataClass report)
        {
            
        }
        
        #endregion

        #region AddFilesFromFolder
        /// <summary>
        /// Loads the files of one folder. The first loaded item is added to the existing row
        /// collection if there is one; otherwise the whole loaded collection becomes the grid's
        /// data source, which requires the grid to be a DataGridViewEx. Nothing happens when the
        /// folder yields no files, or when there is neither a row collection nor a grid.
        /// </summary>
        public static void AddFilesFromFolder(string folder)
        {
            ParamCollection filterParamSet = new ParamCollection();
            filterParamSet.Add("FOLDER", folder, false);
            IDataClassCollection coll = DataAdapter.LoadFiles(filterParamSet);
            if (coll.Count > 0)
            {
                if (mRows != null)
                {
                    mRows.Add(coll[0]);
                }
                else if (Grid != null)
                {
                    mRows = coll;
                    (Grid as DataGridViewEx).SetDataSource(mRows);
                }
                if (Grid != null)
                {
                    // Selects the last row and moves the current cell to its first column so the
                    // newly added file is highlighted; for example, with 4 rows, row index 3 is
                    // selected.
                    if (Grid.Rows.Count > 0)
                    {
                        Grid.ClearSelection();
                        Grid.Rows[Grid.Rows.Count - 1].Selected = true;
                        Grid.CurrentCell = Grid.Rows[Grid.Rows.Count - 1].Cells[0];
                    }
                    Grid.Invalidate();
                }
            }            
        }
        #endregion
    }
}
