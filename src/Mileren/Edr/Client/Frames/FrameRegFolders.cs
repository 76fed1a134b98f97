/*
 * Shows the .zip files of the configured work folder in a grid and keeps the grid in step with the
 * folder through a FileSystemWatcher. Created, Changed and Deleted events for .zip files go
 * through fileSystemWatcher_Changed to UpdateContextLists, which edits the collection bound to the
 * grid and then repaints it; CellFormatting colours each row by its Status text. The Load* methods
 * fill the task boxes and the Actions menus from server dictionaries and record action names in
 * three lists. Application_Idle reads those lists on every idle pass and sets the enabled state of
 * the links and menu items from operation rights and the grid's row count. The signCount field
 * carries the latest signature count from the Changed case into UpdateContextLists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;
using static Mileren.Edr.Client.Operations;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Клас, що забезпечує роботу з реєстраційною папкою
    /// </summary>
    public class FrameRegFolders : FrameTaskPage
    {
        /// <summary>
        /// Group ids that Application_Idle compares ordinally with the Tag of each group panel in
        /// the start box; they only match panels whose OP_TYPE_GROUP id is exactly "1" or "2".
        /// </summary>
        private const string TaskBoxGroupLegal = "1";
        private const string TaskBoxGroupNatural = "2";

        /// <summary>
        /// Names of the DOC_ACTION entries, filled by LoadStaticDocActions; the end of
        /// Application_Idle looks up context menu entries by these names.
        /// </summary>
        private readonly ArrayList contextMenuNames = new ArrayList();
        /// <summary>
        /// Names of actions under HIGH_VALUE 1 (LoadStaticRegActions) and HIGH_VALUE 3
        /// (LoadStaticRegFinActions), whose menu and context entries follow operation 100.
        /// </summary>
        private readonly ArrayList contextMenuOpLegalNames = new ArrayList();
        /// <summary>
        /// Names of actions under HIGH_VALUE 2, whose menu and context entries follow operation
        /// 101.
        /// </summary>
        private readonly ArrayList contextMenuOpNaturalNames = new ArrayList();

        /// <summary>
        /// The defaults match the DefaultValue attributes on the colour properties, so the designer
        /// treats these values as unchanged; these two colour rows whose Status is null or "-".
        /// </summary>
        private Color naturalFileBackColor = Color.FloralWhite;
        private Color naturalFileForeColor = Color.Black;

        /// <summary>
        /// Colours for rows whose Status holds any other text, such as a signature count.
        /// </summary>
        private Color signFileBackColor = Color.GhostWhite;
        private Color signFileForeColor = Color.MidnightBlue;

        /// <summary>
        /// Set in the Changed case of fileSystemWatcher_Changed and never reset, so it keeps the
        /// last count read until the next .zip change.
        /// </summary>
        int signCount;
        private IContainer components;
        /// <summary>
        /// The four task boxes sit docked at the top of the splitter's left panel; the designer's
        /// Location values order them as main, start, additional, then dynamic.
        /// </summary>
        internal TaskBox xpTaskBoxDynamic;
        internal TaskBox xpTaskBoxAdditional;
        internal TaskBox xpTaskBoxStart;
        /// <summary>
        /// Merged into the host menu through MenuStripToMerge at index 1; its four submenus receive
        /// the same actions as the task boxes: Main with xpTaskBoxMain, Available with
        /// xpTaskBoxStart, Dynamic with xpTaskBoxAdditional and Folder with xpTaskBoxDynamic.
        /// </summary>
        private ToolStripMenuItem toolStripMenuItemActions;
        private ToolStripMenuItem toolStripMenuItemActionsMain;
        private ToolStripMenuItem toolStripMenuItemActionsAvailable;
        private ToolStripMenuItem toolStripMenuItemActionsDynamic;
        private ToolStripMenuItem toolStripMenuItemActionsFolder;
        private DataGridViewTextBoxColumn reg_num;
        private DataGridViewTextBoxColumn UKR_NAME;
        private DataGridViewTextBoxColumn File;
        private DataGridViewTextBoxColumn Date;
        private DataGridViewTextBoxColumn Sign;
        private ToolStripLabel toolStripGridCaption;
        /// <summary>
        /// SynchronizingObject is set to this frame in InitializeComponent, so the watcher's
        /// handlers run on the frame's UI thread and may touch the grid directly.
        /// </summary>
        private FileSystemWatcher fileSystemWatcher;
        internal TaskBox xpTaskBoxMain;

        ///<summary>Конструктор</summary>
        public FrameRegFolders()
        {
            // InitializeComponent has to run first because every control and the watcher used
            // below are created there.
            InitializeComponent();
            // Only the "card" environment keeps the start task box and its menu.
            if (AppConfig.Instance.EnvVersion != "card")
            {
                HideStaticRegActions();
            }

            // The grid info is set before the folder's files are added, so the added rows go into
            // the collection bound to the grid.
            ActionDataModule.SetGridInfo(GridView, (IDataClassCollection)GridView.DataSource);
            // Files already in the folder are loaded once here; the watcher only reports changes
            // made after it starts.
            ActionDataModule.AddFilesFromFolder(UserSettings.Settings["WorkFolder", "Folder"]);

            // The path must be set before raising events is turned on in StartSystemWatcher; the
            // designer also sets EnableRaisingEvents, but only after the path is assigned is the
            // folder watched.
            // The watcher does not map backslashes the way file access under MONO_IOMAP does, so the
            // path is given with the platform's separator.
            fileSystemWatcher.Path = Globals.GetLocationFromParam(UserSettings.Settings["WorkFolder", "Folder"]).Replace('\\', Path.DirectorySeparatorChar);
            // LastWrite is in the filter because writes to an existing .zip raise the Changed
            // events from which the signature count is read.
            fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName
                                             | NotifyFilters.LastWrite | NotifyFilters.CreationTime;
            // The watcher is created in InitializeComponent, so it is already set when these
            // handlers are attached; all three events share one handler that switches on
            // ChangeType.
            if (fileSystemWatcher != null)
                fileSystemWatcher.Created += new FileSystemEventHandler(fileSystemWatcher_Changed);
            if (fileSystemWatcher != null)
                fileSystemWatcher.Deleted += new FileSystemEventHandler(fileSystemWatcher_Changed);
            if (fileSystemWatcher != null)
                fileSystemWatcher.Changed += new FileSystemEventHandler(fileSystemWatcher_Changed);
            // Called after the path, the filter and all three handlers are set, so the first event
            // raised already finds its handler.
            StartSystemWatcher();

            // The enabled state of every action is recomputed on each idle pass, so rights and
            // grid contents need no separate notification; the handler runs for the lifetime of
            // the application.
            Application.Idle += new EventHandler(Application_Idle);
        }


        /// <summary>
        /// Turns on event raising; the constructor calls it only after Path has been assigned.
        /// </summary>
        private void StartSystemWatcher()
        {
            fileSystemWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Runs on the UI thread through SynchronizingObject. For example, copying a.zip into the
        /// folder raises Created with the full path, and deleting it raises Deleted, which passes
        /// only "a.zip" on.
        /// </summary>
        private void fileSystemWatcher_Changed(object sender, FileSystemEventArgs e)
        {
            // Only ".zip" files are handled; the extension match is case-sensitive, so a name
            // ending in ".ZIP" is ignored, and renames reach no case here.
            switch (Path.GetExtension(e.Name))
            {
                case ".zip":
                    {
                        switch (e.ChangeType)
                        {
                            case WatcherChangeTypes.Created:
                                {
                                    // The full path is passed here because UpdateContextLists
                                    // builds a FileInfo from it to fill the new row.
                                    UpdateContextLists(e.FullPath, FileStatus.Created);
                                    // Selects the new row only when the grid had no selection, so
                                    // an existing choice is kept.
                                    SetFocusOnLastRow();

                                    break;
                                }

                            case WatcherChangeTypes.Changed:
                                {
                                    // The count is read only while the file is still on disk; if
                                    // it is gone, only the selection step below runs.
                                    if (System.IO.File.Exists(e.FullPath))
                                    {
                                        // signCount is a field because UpdateContextLists reads it
                                        // in the SignCounterUpdate case rather than taking it as
                                        // an argument.
                                        signCount = DataAdapter.GetSignNumbers(e.FullPath);
                                        // A result of -1 from GetSignNumbers leaves the row
                                        // unchanged; any other count is stored in signCount and
                                        // applied by the update that follows.
                                        if (signCount != -1)
                                        {
                                            // This case passes the bare file name, while the
                                            // Created case passes the full path; Find on the
                                            // grid's collection receives whichever form is passed.
                                            UpdateContextLists(e.Name, FileStatus.Signed);
                                        }
                                    }
                                    // Runs whether or not a count was read, so an empty selection
                                    // is filled after any Changed event.
                                    SetFocusOnLastRow();

                                    break;
                                }

                            case WatcherChangeTypes.Deleted:
                                {
                                    // UpdateContextLists finds the row by this bare name and also
                                    // removes the companion files named after it.
                                    UpdateContextLists(e.Name, FileStatus.Deleted);
                                    break;
                                }
                        }
                    }
                    // Any other extension falls through to here and leaves the grid untouched.
                    break;
            }
        }


        /// <summary>
        /// Колір фону рядка для файлів без підпису.
        /// </summary>
        [DefaultValue(typeof(Color), "FloralWhite")]
        public Color NaturalFileBackColor
        {
            get { return naturalFileBackColor; }
            set { naturalFileBackColor = value; }
        }

        /// <summary>
        /// Колір фону рядка для файлів з підписом.
        /// </summary>
        [DefaultValue(typeof(Color), "GhostWhite")]
        public Color SignFileBackColor
        {
            get { return signFileBackColor; }
            set { signFileBackColor = value; }
        }

        /// <summary>
        /// Колір тексту для файлів без підпису.
        /// </summary>
        [DefaultValue(typeof(Color), "Black")]
        public Color NaturalFileForeColor
        {
            get { return naturalFileForeColor; }
            set { naturalFileForeColor = value; }
        }

        /// <summary>
        /// Колір тексту для файлів з підписом.
        /// </summary>
        [DefaultValue(typeof(Color), "MidnightBlue")]
        public Color SignFileForeColor
        {
            get { return signFileForeColor; }
            set { signFileForeColor = value; }
        }


        /// <summary>
        /// Clears and refills xpTaskBoxMain and its menu from the OP_TYPE dictionary, so calling it
        /// again replaces the links rather than adding to them.
        /// </summary>
        public void LoadMainActions()
        {
            using (new CursorStack())
            {
                IDataClassCollection dc = DataAdapter.LoadDomainDictionary("OP_TYPE", null);
                // Layout is suspended while links are added, and ResumeLayout in the finally block
                // runs even if AddAction throws.
                xpTaskBoxMain.SuspendLayout();
                try
                {
                    xpTaskBoxMain.RemoveAllLinks();

                    this.toolStripMenuItemActionsMain.DropDownItems.Clear();

                    // The list is sorted by SORT_ORDER before adding, so links and menu items
                    // appear in that order.
                    dc.Sort("SORT_ORDER", DataClassCollectionSortMode.Ascending);

                    // With the list already sorted, index i is also the position of the action in
                    // SORT_ORDER, and AddAction receives the collection and that index.
                    for (int i = 0; i < dc.Count; i++)
                    {
                        // Only actions whose HIGH_VALUE is "4" go into the main box; the
                        // environment then decides which of them are added.
                        if (dc[i]["HIGH_VALUE"].ToString() == "4")
                        {
                            if (AppConfig.Instance.EnvVersion == "light")
                            {
                                // In the "light" environment the action with ID 101 is left out;
                                // "card" adds all of them, and other environments add none.
                                if (dc[i]["ID"].ToString() != (101).ToString())
                                {
                                    ActionDataModule.AddAction(dc, i, xpTaskBoxMain, this.toolStripMenuItemActionsMain, this.ContextMenuReg, null, null);
                                }
                            }
                            if (AppConfig.Instance.EnvVersion == "card")
                            {
                                ActionDataModule.AddAction(dc, i, xpTaskBoxMain, this.toolStripMenuItemActionsMain, this.ContextMenuReg, null, null);
                            }
                        }
                    }
                    // The box is shown even when no action was added, e.g. in an environment that
                    // is neither "light" nor "card".
                    xpTaskBoxMain.Visible = true;
                }
                finally
                {
                    xpTaskBoxMain.ResumeLayout();
                }
            }
        }

        /// <summary>
        /// Hides the start box and its Available menu. LoadStaticRegActions and
        /// LoadStaticRegActions1 set the box visible again, so calling either one afterwards shows
        /// it again.
        /// </summary>
        public void HideStaticRegActions()
        {
            xpTaskBoxStart.Visible = false;
            xpTaskBoxStart.Hide();
            this.toolStripMenuItemActionsAvailable.Visible = false;
        }

        /// <summary>
        /// Builds the start box in two passes: first a group panel for each OP_TYPE_GROUP entry
        /// that has actions, then each action whose HIGH_VALUE names an existing group. The action
        /// with ID "15" is left out of both passes.
        /// </summary>
        public void LoadStaticRegActions()
        {
            using (new CursorStack())
            {
            IDataClassCollection RegActions = DataAdapter.LoadDomainDictionary("OP_TYPE", null);
            // The group dictionary is requested with the server's date and time, while the action
            // dictionary passes null.
            IDataClassCollection RegActionsGr = DataAdapter.LoadDomainDictionary("OP_TYPE_GROUP", DataAdapter.ServerDateTime);

            xpTaskBoxStart.SuspendLayout();
            try
            {
                xpTaskBoxStart.RemoveAllLinks();

                this.toolStripMenuItemActionsAvailable.DropDownItems.Clear();

                // Groups are sorted before the panels are created, so panels appear in SORT_ORDER;
                // the actions themselves are not sorted here.
                RegActionsGr.Sort("SORT_ORDER", DataClassCollectionSortMode.Ascending);

                //adding group panels
                foreach (IDataClass dc in RegActionsGr)
                {
                    // A group panel is added for every action of the group other than ID "15", so
                    // a group with several actions calls AddGroup once per action.
                    IDataClassCollection action = RegActions.Find("HIGH_VALUE", dc["Id"]);
                    // A group with no actions, or whose Find returns null, gets no panel at all.
                    if (action != null && action.Count > 0)
                    {
                        foreach (IDataClass dcs in action)
                        {
                            if (dcs["ID"] == null || dcs["ID"].ToString() != "15")
                            {
                                TaskBoxGroupPanel taskBoxGrpPanel = xpTaskBoxStart.AddGroup(dc["Id"].ToString(), (string)dc["Name"]);
                                // The collapsed state is read under the group id key that
                                // StaticActionsGroupCollapsedChanged_Handler writes, so it
                                // persists between sessions.
                                string colStr = UserSettings.Settings["StaticRegActionsGroupsCollapsed", String.Format("Group[{0}]", taskBoxGrpPanel.GroupId)];

                                // A missing or empty setting leaves the panel's default state; a
                                // value bool.Parse cannot read throws.
                                if (!String.IsNullOrEmpty(colStr))
                                    taskBoxGrpPanel.Collapsed = bool.Parse(colStr);

                                // The handler is attached to each panel that AddGroup returns and
                                // writes the new collapsed state back to the settings whenever it
                                // changes.
                                taskBoxGrpPanel.CollapseChanged += StaticActionsGroupCollapsedChanged_Handler;
                            }
                        }
                    }
                }

                //adding actions
                for (int i = 0; i < RegActions.Count; i++)
                {
                    // An action with a null id passes this test, while "15" is skipped, matching
                    // the rule used for the group panels above.
                    if ((RegActions[i]["id"] == null) || (RegActions[i]["id"].ToString() != "15"))
                    {
                        // Actions whose HIGH_VALUE matches no group are skipped, and the group
                        // name passed to AddAction comes from the first match.
                        IDataClassCollection gr = RegActionsGr.Find("id", RegActions[i]["HIGH_VALUE"]);
                        if (gr != null && gr.Count > 0)
                        {
                            // HIGH_VALUE "1" goes to the legal list and "2" to the natural list.
                            // Actions of any other group are still added to the box but join
                            // neither list, so Application_Idle does not toggle them by name.
                            if (RegActions[i]["HIGH_VALUE"].ToString() == "1")
                            {
                                // Names are appended on every load and the lists are never
                                // cleared, so repeated loads add duplicates; Contains checks are
                                // unaffected by them.
                                contextMenuOpLegalNames.Add(RegActions[i]["name"].ToString());
                            }
                            else
                            {
                                if (RegActions[i]["HIGH_VALUE"].ToString() == "2")
                                {
                                    contextMenuOpNaturalNames.Add(RegActions[i]["name"].ToString());
                                }
                            }
                            ActionDataModule.AddAction(RegActions, i, xpTaskBoxStart, this.toolStripMenuItemActionsAvailable, this.ContextMenuReg, null, null, RegActions[i]["HIGH_VALUE"].ToString(), gr[0]["name"].ToString());
                        }
                    }
                }
                // Visible is set again here, which undoes HideStaticRegActions for the box but not
                // for its menu.
                xpTaskBoxStart.Visible = true;
            }
            finally
            {
                xpTaskBoxStart.ResumeLayout();
            }

            }
        }

        /// <summary>
        /// Flat variant of LoadStaticRegActions: no group panels, no exclusion of ID "15", and
        /// neither name list is filled, so the operation rules reach its entries only through names
        /// that other loads have added.
        /// </summary>
        public void LoadStaticRegActions1()
        {
            using (new CursorStack())
            {
            IDataClassCollection RegActions = DataAdapter.LoadDomainDictionary("OP_TYPE", null);

            xpTaskBoxStart.SuspendLayout();
            try
            {
                xpTaskBoxStart.RemoveAllLinks();

                this.toolStripMenuItemActionsAvailable.DropDownItems.Clear();

                // Actions with an empty HIGH_VALUE are removed before the rest are added.
                IDataClassCollection action = RegActions.Find("HIGH_VALUE", "");

                // Removal runs over the found subset, not over RegActions itself, so the loop
                // below sees the shortened list.
                if (action != null)
                {
                    foreach (IDataClass dcs in action)
                    {
                        RegActions.Remove(dcs);
                    }
                }

                //adding actions
                for (int i = 0; i < RegActions.Count; i++)
                {
                    // Every remaining action is added with no group arguments, in the dictionary's
                    // own order.
                    ActionDataModule.AddAction(RegActions, i, xpTaskBoxStart, this.toolStripMenuItemActionsAvailable, this.ContextMenuReg, null, null);

                }
                // Visible is set again here, which undoes HideStaticRegActions for the box but not
                // for its menu.
                xpTaskBoxStart.Visible = true;
            }
            finally
            {
                xpTaskBoxStart.ResumeLayout();
            }

            }
        }

        /// <summary>
        /// Fills xpTaskBoxAdditional and the Dynamic submenu. HIGH_VALUE is given to Find as the
        /// integer 3, while the other Find calls in this class pass strings or field values.
        /// </summary>
        public void LoadStaticRegFinActions()
        {
            using (new CursorStack())
            {
            IDataClassCollection RegActions = DataAdapter.LoadDomainDictionary("OP_TYPE", null);

            xpTaskBoxAdditional.SuspendLayout();
            try
            {
                xpTaskBoxAdditional.RemoveAllLinks();

                this.toolStripMenuItemActionsDynamic.DropDownItems.Clear();

                // Only actions with HIGH_VALUE 3 are loaded; their names join the legal list, so
                // operation 100 also governs them.
                IDataClassCollection action = RegActions.Find("HIGH_VALUE", 3);

                //adding actions
                for (int i = 0; i < action.Count; i++)
                {
                    contextMenuOpLegalNames.Add(action[i]["name"].ToString());
                    ActionDataModule.AddAction(action, i, xpTaskBoxAdditional, this.toolStripMenuItemActionsDynamic, this.ContextMenuReg, null, null);
                }
                // Shown even when no action matched; Application_Idle then enables or disables its
                // links as a group through operation 100.
                xpTaskBoxAdditional.Visible = true;
            }
            finally
            {
                xpTaskBoxAdditional.ResumeLayout();
            }

            }
        }

        /// <summary>
        /// Fills xpTaskBoxDynamic and the Folder submenu from DOC_ACTION in the order the
        /// dictionary returns. Application_Idle addresses these links and items by position 0 to 7,
        /// so that order decides which rule each one gets.
        /// </summary>
        public void LoadStaticDocActions()
        {
            using (new CursorStack())
            {
            IDataClassCollection DocActions = DataAdapter.LoadDomainDictionary("DOC_ACTION", null);

            xpTaskBoxDynamic.SuspendLayout();
            try
            {
                // Links and menu items are cleared, but contextMenuNames is not, so a second call
                // lists every name twice.
                xpTaskBoxDynamic.RemoveAllLinks();

                this.toolStripMenuItemActionsFolder.DropDownItems.Clear();

                //adding actions
                for (int i = 0; i < DocActions.Count; i++)
                {
                    // These names drive the per-name rules at the end of Application_Idle.
                    contextMenuNames.Add(DocActions[i]["name"].ToString());
                    // The box link and the Folder menu item come from the same index, which keeps
                    // their positions aligned for the positional rules in Application_Idle.
                    ActionDataModule.AddAction(DocActions, i, xpTaskBoxDynamic, this.toolStripMenuItemActionsFolder, this.ContextMenuReg, null, null);
                }
                xpTaskBoxDynamic.Visible = true;
            }
            finally
            {
                xpTaskBoxDynamic.ResumeLayout();
            }

            }
        }


        /// <summary>
        /// Static because it uses only the sender; Collapsed.ToString() stores "True" or "False",
        /// which bool.Parse reads back in LoadStaticRegActions.
        /// </summary>
        private static void StaticActionsGroupCollapsedChanged_Handler(object sender, EventArgs e)
        {
            // The cast holds because this handler is attached only to panels that AddGroup
            // returns.
            TaskBoxGroupPanel tbgPanel = (TaskBoxGroupPanel)sender;
            // The key format must match the one read in LoadStaticRegActions.
            UserSettings.Settings["StaticRegActionsGroupsCollapsed",
                String.Format("Group[{0}]", tbgPanel.GroupId)] = tbgPanel.Collapsed.ToString();
        }

        /// <summary>
        /// Recomputes every enabled state from scratch on each idle pass, in three steps: operation
        /// 100, then operation 101, then the grid-dependent positional and named rules. A later
        /// step can override an earlier one for an item both of them reach.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            // Operation 100 switches the financial report links, the legal group links in the
            // start box and the menu entries named in contextMenuOpLegalNames together, on or off.
            if (OperationsList.Contains(100L))
            {
                // All links of the additional box follow operation 100, with no check by name.
                foreach (LinkLabel ll in xpTaskBoxAdditional.LinkLabels)
                {
                    ll.Enabled = true;
                }

                // Only group panels whose Tag is "1" are touched; their LinkLabel children follow
                // operation 100.
                foreach (Control control in xpTaskBoxStart.LinkGroup)
                {
                    // Group panels are matched by Tag against "1", the group id passed to AddGroup
                    // for the legal group; a panel with a null Tag throws here.
                    if (String.CompareOrdinal(control.Tag.ToString(), TaskBoxGroupLegal) == 0)
                    {
                        foreach (Control c in control.Controls)
                        {
                            if (c is LinkLabel)
                            {
                                c.Enabled = true;
                            }
                        }
                    }
                }
                // The Dynamic submenu is the one filled with the HIGH_VALUE 3 actions, so its
                // items follow the links of xpTaskBoxAdditional.
                for (int i = 0; i < this.toolStripMenuItemActionsDynamic.DropDownItems.Count; i++)
                {
                    this.toolStripMenuItemActionsDynamic.DropDownItems[i].Enabled = true;
                }

                // Items of the Available menu are matched by their Text; for example an item
                // titled like a HIGH_VALUE 1 action is switched, while items of other groups are
                // left as they are.
                for (int i = 0; i < this.toolStripMenuItemActionsAvailable.DropDownItems.Count; i++)
                {
                    if (this.contextMenuOpLegalNames.Contains(this.toolStripMenuItemActionsAvailable.DropDownItems[i].Text))
                    {
                        this.toolStripMenuItemActionsAvailable.DropDownItems[i].Enabled = true;
                    }
                }

                // Each top-level context menu entry must be a ToolStripMenuItem, because foreach
                // casts every entry to that type.
                foreach (string dc in contextMenuOpLegalNames)
                {
                    //enable 
                    foreach (ToolStripMenuItem inner in this.ContextMenuReg.Items)
                    {
                        // ContainsKey matches the item's Name, while the menu loops above match
                        // Text, so an entry is only reached here if its Name equals the action
                        // name.
                        if (inner.DropDownItems.ContainsKey(dc))
                        {
                            inner.DropDownItems[dc].Enabled = true;
                        }
                    }
                }
            }
            else
            {
                // Mirror of the branch above with every flag set to false.
                foreach (LinkLabel ll in xpTaskBoxAdditional.LinkLabels)
                {
                    ll.Enabled = false;
                }

                foreach (Control control in xpTaskBoxStart.LinkGroup)
                {
                    if (String.CompareOrdinal(control.Tag.ToString(), TaskBoxGroupLegal) == 0)
                    {
                        foreach (Control c in control.Controls)
                        {
                            if (c is LinkLabel)
                            {
                                c.Enabled = false;
                            }
                        }
                    }
                }
                for (int i = 0; i < this.toolStripMenuItemActionsDynamic.DropDownItems.Count; i++)
                {
                    this.toolStripMenuItemActionsDynamic.DropDownItems[i].Enabled = false;
                }

                for (int i = 0; i < this.toolStripMenuItemActionsAvailable.DropDownItems.Count; i++)
                {
                    if (this.contextMenuOpLegalNames.Contains(this.toolStripMenuItemActionsAvailable.DropDownItems[i].Text))
                    {
                        this.toolStripMenuItemActionsAvailable.DropDownItems[i].Enabled = false;
                    }
                }

                foreach (string dc in contextMenuOpLegalNames)
                {
                    foreach (ToolStripMenuItem inner in this.ContextMenuReg.Items)
                    {
                        if (inner.DropDownItems.ContainsKey(dc))
                        {
                            inner.DropDownItems[dc].Enabled = false;
                        }
                    }
                }
            }
            // Operation 101 switches the natural group (Tag "2") and the names in
            // contextMenuOpNaturalNames independently of operation 100.
            if (OperationsList.Contains(101L))
            {
                // Same shape as the operation 100 branch, but for panels tagged "2"; the
                // additional box and the Dynamic menu are not touched by operation 101.
                foreach (Control control in xpTaskBoxStart.LinkGroup)
                {
                    if (String.CompareOrdinal(control.Tag.ToString(), TaskBoxGroupNatural) == 0)
                    {
                        foreach (Control c in control.Controls)
                        {
                            if (c is LinkLabel)
                            {
                                c.Enabled = true;
                            }
                        }
                    }
                }

                // Available menu items are matched by Text against the natural names.
                for (int i = 0; i < this.toolStripMenuItemActionsAvailable.DropDownItems.Count; i++)
                {
                    if (this.contextMenuOpNaturalNames.Contains(this.toolStripMenuItemActionsAvailable.DropDownItems[i].Text))
                    {
                        this.toolStripMenuItemActionsAvailable.DropDownItems[i].Enabled = true;
                    }
                }

                foreach (string dc in contextMenuOpNaturalNames)
                {
                    //enable 
                    foreach (ToolStripMenuItem inner in this.ContextMenuReg.Items)
                    {
                        if (inner.DropDownItems.ContainsKey(dc))
                        {
                            inner.DropDownItems[dc].Enabled = true;
                        }
                    }
                }
            }
            else
            {
                // Mirror of the enabling branch with every flag set to false.
                foreach (Control control in xpTaskBoxStart.LinkGroup)
                {
                    if (String.CompareOrdinal(control.Tag.ToString(), TaskBoxGroupNatural) == 0)
                    {
                        foreach (Control c in control.Controls)
                        {
                            if (c is LinkLabel)
                            {
                                c.Enabled = false;
                            }
                        }
                    }
                }

                foreach (string opContextName in contextMenuOpNaturalNames)
                {
                    // Here top-level context menu entries with these names are also disabled; the
                    // branch that enables them touches only nested entries.
                    if (this.ContextMenuReg.Items[opContextName] != null)
                        this.ContextMenuReg.Items[opContextName].Enabled = false;
                }

                // Available menu items are matched by Text against the natural names, as in the
                // enabling branch.
                for (int i = 0; i < this.toolStripMenuItemActionsAvailable.DropDownItems.Count; i++)
                {
                    if (this.contextMenuOpNaturalNames.Contains(this.toolStripMenuItemActionsAvailable.DropDownItems[i].Text))
                    {
                        this.toolStripMenuItemActionsAvailable.DropDownItems[i].Enabled = false;
                    }
                }

                foreach (string dc in contextMenuOpNaturalNames)
                {
                    foreach (ToolStripMenuItem inner in this.ContextMenuReg.Items)
                    {
                        if (inner.DropDownItems.ContainsKey(dc))
                        {
                            inner.DropDownItems[dc].Enabled = false;
                        }
                    }
                }
            }

            // The dynamic box is expected to hold at least eight links in the order DOC_ACTION
            // loads them; any link index past the end throws.
            if (xpTaskBoxDynamic.LinkLabels.Length > 0)
            {
                // Link 0 needs a selected row, link 2 also needs AllCertificates, link 6 is always
                // enabled, and the rest need at least one row.
                xpTaskBoxDynamic.LinkLabels[0].Enabled = GridView.SelectedRows.Count == 0 ? false : true;
                // Depends on RowCount and not on the selection, so it is enabled as soon as the
                // grid holds a row.
                xpTaskBoxDynamic.LinkLabels[1].Enabled = GridView.RowCount == 0 ? false : true;
                xpTaskBoxDynamic.LinkLabels[2].Enabled = GridView.RowCount == 0 || !DataAdapter.AllCertificates ? false : true;
                xpTaskBoxDynamic.LinkLabels[3].Enabled = GridView.RowCount == 0 ? false : true;
                xpTaskBoxDynamic.LinkLabels[4].Enabled = GridView.RowCount == 0 ? false : true;
                xpTaskBoxDynamic.LinkLabels[5].Enabled = GridView.RowCount == 0 ? false : true;
                xpTaskBoxDynamic.LinkLabels[6].Enabled = true;
                xpTaskBoxDynamic.LinkLabels[7].Enabled = GridView.RowCount == 0 ? false : true;
            }
            // The folder menu follows the same positional rules as the dynamic box links above and
            // needs at least eight items.
            if (this.toolStripMenuItemActionsFolder.DropDownItems.Count > 0)
            {
                this.toolStripMenuItemActionsFolder.DropDownItems[0].Enabled = GridView.SelectedRows.Count == 0 ? false : true;
                this.toolStripMenuItemActionsFolder.DropDownItems[1].Enabled = GridView.RowCount == 0 ? false : true;
                this.toolStripMenuItemActionsFolder.DropDownItems[2].Enabled = GridView.RowCount == 0 || !DataAdapter.AllCertificates ? false : true;
                this.toolStripMenuItemActionsFolder.DropDownItems[3].Enabled = GridView.RowCount == 0 ? false : true;
                this.toolStripMenuItemActionsFolder.DropDownItems[4].Enabled = GridView.RowCount == 0 ? false : true;
                this.toolStripMenuItemActionsFolder.DropDownItems[5].Enabled = GridView.RowCount == 0 ? false : true;
                this.toolStripMenuItemActionsFolder.DropDownItems[6].Enabled = true;
                this.toolStripMenuItemActionsFolder.DropDownItems[7].Enabled = GridView.RowCount == 0 ? false : true;
            }

            // Each DOC_ACTION name is looked up as a nested entry under every top-level context
            // menu item. Because this loop runs after the operation rules, its settings stand for
            // any entry that is also in the legal or natural lists.
            foreach (string name in contextMenuNames)
            {
                foreach (ToolStripMenuItem inner in this.ContextMenuReg.Items)
                {
                    if (inner.DropDownItems.ContainsKey(name))
                    {
                        // The print entry is hidden from the context menu instead of being
                        // disabled.
                        if (name == "Друк")
                        {
                            inner.DropDownItems[name].Visible = false;
                        }
                        else
                        {
                            // Once found by Name, entries are told apart by their Text; an entry
                            // with this Text is enabled with no grid condition.
                            if (inner.DropDownItems[name].Text == "Перевірити відправлення")
                            {
                                inner.DropDownItems[name].Enabled = true;
                            }
                            else
                            {
                                if (inner.DropDownItems[name].Text == "Підписати")
                                {
                                    // Signing in the context menu needs rows and AllCertificates,
                                    // as position 2 does above.
                                    inner.DropDownItems[name].Enabled = GridView.RowCount == 0 || !DataAdapter.AllCertificates ? false : true;
                                }
                                else
                                {
                                    // Every other DOC_ACTION entry needs at least one row in the
                                    // grid, whether or not a row is selected.
                                    inner.DropDownItems[name].Enabled = GridView.RowCount == 0 ? false : true;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Declared with new, so this setter runs only when the property is reached through a
        /// FrameRegFolders reference; a call through the base type sets the base list alone.
        /// </summary>
        public new virtual ImageList ImageList
        {
            get
            {
                return base.ImageList;
            }
            set
            {
                base.ImageList = value;

                // Setting the list here also passes it to three task boxes; the main box is not
                // given it.
                xpTaskBoxStart.ImageList = value;
                xpTaskBoxDynamic.ImageList = value;
                xpTaskBoxAdditional.ImageList = value;
            }
        }

        /// <summary>
        /// Очищення колекції
        /// </summary>
        public void Clear()
        {
            // Removing the data source empties the grid; a later Created event builds a new
            // collection.
            GridView.DataSource = null;
        }
        
        /// <summary>
        /// Finds the rows whose match to fileName comes from the bound collection's Find, updates
        /// or adds or removes one row by status, then refreshes the grid. With no data source,
        /// actions stays null and only the Created case does any work.
        /// </summary>
        private void UpdateContextLists(string fileName, FileStatus status)
        {
            using (new CursorStack())
            {
            IDataClassCollection actions = null;
            if (GridView.DataSource != null)
            {
                actions = ((IDataClassCollection)GridView.DataSource).Find(fileName);
            }

            switch (status)
            {
                case FileStatus.None:
                    {
                        // Status is reset only when exactly one row matches the name; no match or
                        // several matches leave the grid unchanged.
                        if (actions != null && actions.Count == 1)
                        {
                            ((FileObject)actions[0]).Status = "-";
                        }
                        break;
                    }

                case FileStatus.Signed:
                    {
                        // A count of zero leaves the status at "-", so the row keeps the unsigned
                        // colours in CellFormatting.
                        if (actions != null && actions.Count == 1 && signCount > 0)
                        {
                            ((FileObject)actions[0]).Status = String.Format("Підписаний ({0})", signCount);
                        }
                        break;
                    }

                case FileStatus.Created:
                    {
                        // For a Created event fileName is the full path, so FileInfo fills every
                        // field from the file itself.
                        FileInfo fInfo = new FileInfo(fileName);

                        // The new row is filled from FileInfo; Create_date feeds the Date column
                        // and Status feeds the Sign column, whose "-" marks an unsigned file.
                        FileObject item = new FileObject();
                        item.Name = fInfo.Name;
                        item.Type = fInfo.Extension;
                        item.Create_date = fInfo.CreationTime;
                        item.Write_date = fInfo.LastWriteTime;
                        item.Full_name = fInfo.FullName;
                        item.Directory_name = fInfo.DirectoryName;
                        item.Status = "-";

                        // Refresh makes FileInfo read the file again before its attributes are set
                        // to Normal.
                        fInfo.Refresh();
                        // Assigning Normal clears attributes such as ReadOnly on the file on disk,
                        // not just on the FileInfo object.
                        fInfo.Attributes = FileAttributes.Normal;
                        
                        // No source exists on first use or after Clear, so a new one-row
                        // collection is created and bound.
                        if (GridView.DataSource == null)
                        {
                            IDataClassCollection res = DCFactory.CreateDataClassCollection();
                            res.Add(item);
                            GridView.SetDataSource(res);
                        }
                        else
                        {
                            // A file already listed is not added again, so repeated Created events
                            // for one path leave a single row.
                            if (((IDataClassCollection)GridView.DataSource).Find(item).Count == 0)
                                ((IDataClassCollection)GridView.DataSource).Add(item);
                        }
                        break;
                    }
                case FileStatus.Deleted:
                    {
                        // Deletion goes ahead only for exactly one match, so an unknown name or
                        // several matches leave files and rows alone.
                        if (actions != null && actions.Count == 1)
                        {
                            // The companion files are built by appending ".isf", ".xsd" and ".zip"
                            // to the name from the event, in the directory of the matching row,
                            // and each is deleted only if it exists.
                            string isf = ((FileObject)actions[0]).Directory_name + "\\" + fileName + ".isf";
                            // For example, with Directory_name "C:\W" and fileName "a.zip" the
                            // checks cover "C:\W\a.zip.isf", "C:\W\a.zip.xsd" and
                            // "C:\W\a.zip.zip", and the row is kept while "C:\W\a.zip" itself
                            // still exists.
                            string maska_file = ((FileObject)actions[0]).Directory_name + "\\" + fileName;
                            if (System.IO.File.Exists(isf))
                            {
                                System.IO.File.Delete(isf);
                            }
                            isf = ((FileObject)actions[0]).Directory_name + "\\" + fileName + ".xsd";
                            if (System.IO.File.Exists(isf))
                            {
                                System.IO.File.Delete(isf);
                            }
                            isf = ((FileObject)actions[0]).Directory_name + "\\" + fileName + ".zip";
                            if (System.IO.File.Exists(isf))
                            {
                                System.IO.File.Delete(isf);
                            }

                            // The row is removed only once the file with the event's name no
                            // longer exists; if it is still on disk the row stays.
                            if (!System.IO.File.Exists(maska_file))
                            {
                                ((IDataClassCollection)GridView.DataSource).Remove(actions[0]);
                            }
                        }
                        break;
                    }
            }
            // The grid info is set again after every status change, including when nothing
            // matched, so the display follows the collection.
            ActionDataModule.SetGridInfo(this.GridView, (IDataClassCollection)GridView.DataSource);
            // Invalidate forces a repaint, so CellFormatting recolours rows whose Status changed.
            this.GridView.Invalidate();
            }
        }

        /// <summary>
        /// Refits the dynamic box to the left panel's height whenever its client size changes.
        /// </summary>
        private void xpTaskBoxDynamic_ClientSizeChanged(object sender, EventArgs e)
        {
            FitControlToPanel(xpTaskBoxDynamic, SplitContainer.Panel1.Height);
        }

        private void xpTaskBoxDynamic_LocationChanged(object sender, EventArgs e)
        {
            // When the box ends above the panel's padded bottom it grows to reach it, e.g. panel
            // height 400, padding 8 and bottom 300 add 92.
            if (xpTaskBoxDynamic.Bottom < SplitContainer.Panel1.Height - SplitContainer.Panel1.Padding.Bottom)
            {
                xpTaskBoxDynamic.Height += SplitContainer.Panel1.Height - SplitContainer.Panel1.Padding.Bottom -
                                    xpTaskBoxDynamic.Bottom;
            }
            else
            {
                // When the box already reaches or passes the padded bottom, FitControlToPanel
                // sizes it instead of growing it.
                FitControlToPanel(xpTaskBoxDynamic, SplitContainer.Panel1.Height);
            }
        }

        /// <summary>
        /// Builds the registration card parameters for the selected row, adds a FILL_CARD command
        /// and hands them on to the folder action. The parameters travel only through the sender's
        /// Tag, since the call itself passes EventArgs.Empty.
        /// </summary>
        private void dataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (GridView.SelectedRows.Count > 0)
            {
                // Only the first selected row is used when several are selected.
                IDataClass it = (GridView.SelectedRows[0].DataBoundItem) as IDataClass;
                ParamCollection pc = ActionDataModule.GetRegistrationCardsParameters(it);
                ICommand com = Builder.CreateCommand("FILL_CARD");
                // Any earlier command is replaced, so the parameters hold a single FILL_CARD
                // command.
                if(pc.Exists("mCommand"))
                    pc.Remove("mCommand");
                pc.Add("mCommand", com);
                if (sender is Control)
                {
                    (sender as Control).Tag = pc;
                }

                ActionDataModule.AdditionalRegistrationFolderAction_Click(sender, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Runs for each cell painted, so a colour changed through the four properties shows on the
        /// next repaint; for example Status "Підписаний (2)" gives the signed colours.
        /// </summary>
        private void dataGridView_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // A row with no bound IDataClass returns early and keeps the grid's default cell
            // style.
            IDataClass it = this.GridView.Rows[e.RowIndex].DataBoundItem as IDataClass;
            if (it == null)
                return;
            // Any status other than null or "-" is drawn in the signed colours.
            if (it["status"] != null && (string)it["status"] != "-")
            {
                e.CellStyle.BackColor = this.signFileBackColor;
                e.CellStyle.ForeColor = this.signFileForeColor;
            }
            else
            {
                e.CellStyle.BackColor = this.naturalFileBackColor;
                e.CellStyle.ForeColor = this.naturalFileForeColor;
            }
        }

        /// <summary>
        /// Called after Created and Changed events, so a freshly added file becomes the selection
        /// when the user has none.
        /// </summary>
        private void SetFocusOnLastRow()
        {
            // The last visible row is selected only when nothing is selected, so an existing
            // selection is never moved.
            if (GridView.RowCount > 0 && GridView.SelectedRows.Count == 0)
            {
                int index = GridView.Rows.GetLastRow(DataGridViewElementStates.Visible);
                GridView.Rows[index].Selected = true;
            }
        }

        /// <summary>
        /// The designer container is disposed before the base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }



        #region Designer Generated Code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrameRegFolders));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.xpTaskBoxDynamic = new Mileren.Edr.Client.Controls.TaskBox();
            this.xpTaskBoxAdditional = new Mileren.Edr.Client.Controls.TaskBox();
            this.xpTaskBoxStart = new Mileren.Edr.Client.Controls.TaskBox();
            this.toolStripMenuItemActions = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemActionsMain = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemActionsAvailable = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemActionsDynamic = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemActionsFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripGridCaption = new System.Windows.Forms.ToolStripLabel();
            this.fileSystemWatcher = new System.IO.FileSystemWatcher();
            this.xpTaskBoxMain = new Mileren.Edr.Client.Controls.TaskBox();
            this.reg_num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.UKR_NAME = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.File = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sign = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.SplitContainer.Panel1.SuspendLayout();
            this.SplitContainer.Panel2.SuspendLayout();
            this.SplitContainer.SuspendLayout();
            this.ToolStripGrid.SuspendLayout();
            this.MenuStripToMerge.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).BeginInit();
            this.SuspendLayout();
            // 
            // SplitContainer.Panel1
            // 
            this.SplitContainer.Panel1.AutoScroll = false;
            this.SplitContainer.Panel1.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.SplitContainer.Panel1.Controls.Add(this.xpTaskBoxDynamic);
            this.SplitContainer.Panel1.Controls.Add(this.xpTaskBoxAdditional);
            this.SplitContainer.Panel1.Controls.Add(this.xpTaskBoxStart);
            this.SplitContainer.Panel1.Controls.Add(this.xpTaskBoxMain);
            // 
            // SplitContainer.Panel2
            // 
            this.SplitContainer.Panel2.BackColor = System.Drawing.SystemColors.Control;
            this.SplitContainer.SplitterDistance = 300;
            // 
            // ToolStripGrid
            // 
            this.ToolStripGrid.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.ToolStripGrid.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.ToolStripGrid.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripGridCaption});
            this.ToolStripGrid.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
            this.ToolStripGrid.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.ToolStripGrid.ShowItemToolTips = false;
            this.ToolStripGrid.Size = new System.Drawing.Size(612, 23);
            // 
            // MenuStripToMerge
            // 
            this.MenuStripToMerge.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemActions});
            this.MenuStripToMerge.Location = new System.Drawing.Point(8, 232);
            this.MenuStripToMerge.Size = new System.Drawing.Size(284, 24);
            // 
            // GridView
            // 
            this.GridView.AutoGenerateColumns = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.GridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.File,
            this.Date,
            this.Sign});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.GridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.GridView.Location = new System.Drawing.Point(0, 23);
            this.GridView.MultiSelect = true;
            this.GridView.Size = new System.Drawing.Size(612, 410);
            this.GridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView_CellDoubleClick);
            this.GridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.dataGridView_CellFormatting);
            // 
            // xpTaskBoxDynamic
            // 
            this.xpTaskBoxDynamic.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.xpTaskBoxDynamic.BackColor = System.Drawing.Color.Transparent;
            this.xpTaskBoxDynamic.DefaultBulletImageIndex = 0;
            this.xpTaskBoxDynamic.Dock = System.Windows.Forms.DockStyle.Top;
            this.xpTaskBoxDynamic.HeaderText = "Операції";
            this.xpTaskBoxDynamic.ImageList = null;
            this.xpTaskBoxDynamic.LinkLabels = new System.Windows.Forms.LinkLabel[0];
            this.xpTaskBoxDynamic.Location = new System.Drawing.Point(8, 174);
            this.xpTaskBoxDynamic.Margin = new System.Windows.Forms.Padding(3, 3, 3, 22);
            this.xpTaskBoxDynamic.Name = "xpTaskBoxDynamic";
            this.xpTaskBoxDynamic.Padding = new System.Windows.Forms.Padding(4, 44, 4, 4);
            this.xpTaskBoxDynamic.Size = new System.Drawing.Size(284, 58);
            this.xpTaskBoxDynamic.TabIndex = 10;
            this.xpTaskBoxDynamic.Theme = SteepValley.Windows.Forms.ThemedControls.ThemeStyle.OfficeXPLunaBlue;
            this.xpTaskBoxDynamic.ThemeFormat.BodyColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(210)))), ((int)(((byte)(240)))));
            this.xpTaskBoxDynamic.ThemeFormat.BodyFont = new System.Drawing.Font("Tahoma", 8F);
            this.xpTaskBoxDynamic.ThemeFormat.BodyTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.xpTaskBoxDynamic.ThemeFormat.BorderColor = System.Drawing.Color.White;
            this.xpTaskBoxDynamic.ThemeFormat.ChevronDown = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronDown")));
            this.xpTaskBoxDynamic.ThemeFormat.ChevronDownHighlight = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronDownHighlight")));
            this.xpTaskBoxDynamic.ThemeFormat.ChevronUp = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronUp")));
            this.xpTaskBoxDynamic.ThemeFormat.ChevronUpHighlight = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronUpHighlight")));
            this.xpTaskBoxDynamic.ThemeFormat.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xpTaskBoxDynamic.ThemeFormat.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.xpTaskBoxDynamic.ThemeFormat.HeaderTextHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.xpTaskBoxDynamic.ThemeFormat.LeftHeaderColor = System.Drawing.Color.White;
            this.xpTaskBoxDynamic.ThemeFormat.RightHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(210)))), ((int)(((byte)(240)))));
            this.xpTaskBoxDynamic.LocationChanged += new System.EventHandler(this.xpTaskBoxDynamic_LocationChanged);
            this.xpTaskBoxDynamic.ClientSizeChanged += new System.EventHandler(this.xpTaskBoxDynamic_ClientSizeChanged);
            // 
            // xpTaskBoxAdditional
            // 
            this.xpTaskBoxAdditional.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.xpTaskBoxAdditional.BackColor = System.Drawing.Color.Transparent;
            this.xpTaskBoxAdditional.DefaultBulletImageIndex = 0;
            this.xpTaskBoxAdditional.Dock = System.Windows.Forms.DockStyle.Top;
            this.xpTaskBoxAdditional.HeaderText = "Створення форм фінансової звітності";
            this.xpTaskBoxAdditional.ImageList = null;
            this.xpTaskBoxAdditional.LinkLabels = new System.Windows.Forms.LinkLabel[0];
            this.xpTaskBoxAdditional.Location = new System.Drawing.Point(8, 116);
            this.xpTaskBoxAdditional.Name = "xpTaskBoxAdditional";
            this.xpTaskBoxAdditional.Padding = new System.Windows.Forms.Padding(4, 44, 4, 4);
            this.xpTaskBoxAdditional.Size = new System.Drawing.Size(284, 58);
            this.xpTaskBoxAdditional.TabIndex = 11;
            this.xpTaskBoxAdditional.Theme = SteepValley.Windows.Forms.ThemedControls.ThemeStyle.OfficeXPLunaBlue;
            this.xpTaskBoxAdditional.ThemeFormat.BodyColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(210)))), ((int)(((byte)(240)))));
            this.xpTaskBoxAdditional.ThemeFormat.BodyFont = new System.Drawing.Font("Tahoma", 8F);
            this.xpTaskBoxAdditional.ThemeFormat.BodyTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.xpTaskBoxAdditional.ThemeFormat.BorderColor = System.Drawing.Color.White;
            this.xpTaskBoxAdditional.ThemeFormat.ChevronDown = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronDown1")));
            this.xpTaskBoxAdditional.ThemeFormat.ChevronDownHighlight = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronDownHighlight1")));
            this.xpTaskBoxAdditional.ThemeFormat.ChevronUp = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronUp1")));
            this.xpTaskBoxAdditional.ThemeFormat.ChevronUpHighlight = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronUpHighlight1")));
            this.xpTaskBoxAdditional.ThemeFormat.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xpTaskBoxAdditional.ThemeFormat.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.xpTaskBoxAdditional.ThemeFormat.HeaderTextHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.xpTaskBoxAdditional.ThemeFormat.LeftHeaderColor = System.Drawing.Color.White;
            this.xpTaskBoxAdditional.ThemeFormat.RightHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(210)))), ((int)(((byte)(240)))));
            // 
            // xpTaskBoxStart
            // 
            this.xpTaskBoxStart.AutoHeight = false;
            this.xpTaskBoxStart.AutoSize = true;
            this.xpTaskBoxStart.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.xpTaskBoxStart.BackColor = System.Drawing.Color.Transparent;
            this.xpTaskBoxStart.DefaultBulletImageIndex = 0;
            this.xpTaskBoxStart.Dock = System.Windows.Forms.DockStyle.Top;
            this.xpTaskBoxStart.HeaderText = "Заповнення реєстраційної картки";
            this.xpTaskBoxStart.ImageList = null;
            this.xpTaskBoxStart.LinkLabels = new System.Windows.Forms.LinkLabel[0];
            this.xpTaskBoxStart.Location = new System.Drawing.Point(8, 62);
            this.xpTaskBoxStart.Name = "xpTaskBoxStart";
            this.xpTaskBoxStart.Padding = new System.Windows.Forms.Padding(4, 44, 4, 4);
            this.xpTaskBoxStart.Size = new System.Drawing.Size(284, 54);
            this.xpTaskBoxStart.TabIndex = 9;
            this.xpTaskBoxStart.Theme = SteepValley.Windows.Forms.ThemedControls.ThemeStyle.OfficeXPLunaBlue;
            this.xpTaskBoxStart.ThemeFormat.BodyColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(210)))), ((int)(((byte)(240)))));
            this.xpTaskBoxStart.ThemeFormat.BodyFont = new System.Drawing.Font("Tahoma", 8F);
            this.xpTaskBoxStart.ThemeFormat.BodyTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.xpTaskBoxStart.ThemeFormat.BorderColor = System.Drawing.Color.White;
            this.xpTaskBoxStart.ThemeFormat.ChevronDown = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronDown2")));
            this.xpTaskBoxStart.ThemeFormat.ChevronDownHighlight = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronDownHighlight2")));
            this.xpTaskBoxStart.ThemeFormat.ChevronUp = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronUp2")));
            this.xpTaskBoxStart.ThemeFormat.ChevronUpHighlight = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronUpHighlight2")));
            this.xpTaskBoxStart.ThemeFormat.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xpTaskBoxStart.ThemeFormat.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.xpTaskBoxStart.ThemeFormat.HeaderTextHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.xpTaskBoxStart.ThemeFormat.LeftHeaderColor = System.Drawing.Color.White;
            this.xpTaskBoxStart.ThemeFormat.RightHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(210)))), ((int)(((byte)(240)))));
            // 
            // toolStripMenuItemActions
            // 
            this.toolStripMenuItemActions.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemActionsMain,
            this.toolStripMenuItemActionsAvailable,
            this.toolStripMenuItemActionsDynamic,
            this.toolStripMenuItemActionsFolder});
            this.toolStripMenuItemActions.MergeAction = System.Windows.Forms.MergeAction.Insert;
            this.toolStripMenuItemActions.MergeIndex = 1;
            this.toolStripMenuItemActions.Name = "toolStripMenuItemActions";
            this.toolStripMenuItemActions.Size = new System.Drawing.Size(31, 20);
            this.toolStripMenuItemActions.Text = "&Дії";
            // 
            // toolStripMenuItemActionsMain
            // 
            this.toolStripMenuItemActionsMain.Name = "toolStripMenuItemActionsMain";
            this.toolStripMenuItemActionsMain.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItemActionsMain.Text = "Інформація про себе";
            // 
            // toolStripMenuItemActionsAvailable
            // 
            this.toolStripMenuItemActionsAvailable.Name = "toolStripMenuItemActionsAvailable";
            this.toolStripMenuItemActionsAvailable.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItemActionsAvailable.Text = "Заповнення реєстраційної картки";
            // 
            // toolStripMenuItemActionsDynamic
            // 
            this.toolStripMenuItemActionsDynamic.Name = "toolStripMenuItemActionsDynamic";
            this.toolStripMenuItemActionsDynamic.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItemActionsDynamic.Text = "Створення форм фінансової звітності";
            // 
            // toolStripMenuItemActionsFolder
            // 
            this.toolStripMenuItemActionsFolder.Name = "toolStripMenuItemActionsFolder";
            this.toolStripMenuItemActionsFolder.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItemActionsFolder.Text = "Операції";
            // 
            // toolStripGridCaption
            // 
            this.toolStripGridCaption.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripGridCaption.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripGridCaption.Margin = new System.Windows.Forms.Padding(4);
            this.toolStripGridCaption.Name = "toolStripGridCaption";
            this.toolStripGridCaption.Size = new System.Drawing.Size(602, 13);
            this.toolStripGridCaption.Text = " General";
            // 
            // fileSystemWatcher
            // 
            this.fileSystemWatcher.EnableRaisingEvents = true;
            this.fileSystemWatcher.SynchronizingObject = this;
            // 
            // xpTaskBoxMain
            // 
            this.xpTaskBoxMain.AutoHeight = false;
            this.xpTaskBoxMain.AutoSize = true;
            this.xpTaskBoxMain.AutoValidate = System.Windows.Forms.AutoValidate.EnablePreventFocusChange;
            this.xpTaskBoxMain.BackColor = System.Drawing.Color.Transparent;
            this.xpTaskBoxMain.DefaultBulletImageIndex = 0;
            this.xpTaskBoxMain.Dock = System.Windows.Forms.DockStyle.Top;
            this.xpTaskBoxMain.HeaderText = "Інформація про себе";
            this.xpTaskBoxMain.ImageList = null;
            this.xpTaskBoxMain.LinkLabels = new System.Windows.Forms.LinkLabel[0];
            this.xpTaskBoxMain.Location = new System.Drawing.Point(8, 8);
            this.xpTaskBoxMain.Name = "xpTaskBoxMain";
            this.xpTaskBoxMain.Padding = new System.Windows.Forms.Padding(4, 44, 4, 4);
            this.xpTaskBoxMain.Size = new System.Drawing.Size(284, 54);
            this.xpTaskBoxMain.TabIndex = 12;
            this.xpTaskBoxMain.Theme = SteepValley.Windows.Forms.ThemedControls.ThemeStyle.OfficeXPLunaBlue;
            this.xpTaskBoxMain.ThemeFormat.BodyColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(210)))), ((int)(((byte)(240)))));
            this.xpTaskBoxMain.ThemeFormat.BodyFont = new System.Drawing.Font("Tahoma", 8F);
            this.xpTaskBoxMain.ThemeFormat.BodyTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.xpTaskBoxMain.ThemeFormat.BorderColor = System.Drawing.Color.White;
            this.xpTaskBoxMain.ThemeFormat.ChevronDown = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronDown3")));
            this.xpTaskBoxMain.ThemeFormat.ChevronDownHighlight = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronDownHighlight3")));
            this.xpTaskBoxMain.ThemeFormat.ChevronUp = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronUp3")));
            this.xpTaskBoxMain.ThemeFormat.ChevronUpHighlight = ((System.Drawing.Bitmap)(resources.GetObject("resource.ChevronUpHighlight3")));
            this.xpTaskBoxMain.ThemeFormat.HeaderFont = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.xpTaskBoxMain.ThemeFormat.HeaderTextColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(93)))), ((int)(((byte)(198)))));
            this.xpTaskBoxMain.ThemeFormat.HeaderTextHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(66)))), ((int)(((byte)(142)))), ((int)(((byte)(255)))));
            this.xpTaskBoxMain.ThemeFormat.LeftHeaderColor = System.Drawing.Color.White;
            this.xpTaskBoxMain.ThemeFormat.RightHeaderColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(210)))), ((int)(((byte)(240)))));
            // 
            // reg_num
            // 
            this.reg_num.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.reg_num.DataPropertyName = "Reg_num";
            this.reg_num.FillWeight = 280F;
            this.reg_num.HeaderText = "Файл";
            this.reg_num.MinimumWidth = 100;
            this.reg_num.Name = "reg_num";
            this.reg_num.ReadOnly = true;
            // 
            // UKR_NAME
            // 
            this.UKR_NAME.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.UKR_NAME.DataPropertyName = "Name";
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.UKR_NAME.DefaultCellStyle = dataGridViewCellStyle3;
            this.UKR_NAME.HeaderText = "Підпис";
            this.UKR_NAME.Name = "UKR_NAME";
            this.UKR_NAME.ReadOnly = true;
            // 
            // File
            // 
            this.File.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.File.DataPropertyName = "Name";
            this.File.FillWeight = 220F;
            this.File.HeaderText = "Файл";
            this.File.MinimumWidth = 220;
            this.File.Name = "File";
            this.File.ReadOnly = true;
            // 
            // Date
            // 
            this.Date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Date.ContextMenuStrip = this.ContextMenuReg;
            this.Date.DataPropertyName = "Create_date";
            dataGridViewCellStyle4.Format = "G";
            dataGridViewCellStyle4.NullValue = null;
            this.Date.DefaultCellStyle = dataGridViewCellStyle4;
            this.Date.FillWeight = 90F;
            this.Date.HeaderText = "Дата створення";
            this.Date.MinimumWidth = 90;
            this.Date.Name = "Date";
            this.Date.ReadOnly = true;
            this.Date.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Sign
            // 
            this.Sign.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Sign.ContextMenuStrip = this.ContextMenuReg;
            this.Sign.DataPropertyName = "Status";
            this.Sign.FillWeight = 90F;
            this.Sign.HeaderText = "Підпис (кількість)";
            this.Sign.MinimumWidth = 90;
            this.Sign.Name = "Sign";
            this.Sign.ReadOnly = true;
            this.Sign.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // FrameRegFolders
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "FrameRegFolders";
            this.Controls.SetChildIndex(this.SplitContainer, 0);
            this.SplitContainer.Panel1.ResumeLayout(false);
            this.SplitContainer.Panel1.PerformLayout();
            this.SplitContainer.Panel2.ResumeLayout(false);
            this.SplitContainer.Panel2.PerformLayout();
            this.SplitContainer.ResumeLayout(false);
            this.ToolStripGrid.ResumeLayout(false);
            this.MenuStripToMerge.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.GridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fileSystemWatcher)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
