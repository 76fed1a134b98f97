/*
 * Drives the real main window and its dialogs from xUnit tests, building throwaway card archives
 * in temporary folders and checking what the grid, task boxes, menus, dialogs and saved files
 * show. Each test puts the work folder into the user settings before the window is created, then
 * pumps the message loop with Application.DoEvents while polling, because folder changes reach the
 * grid only as queued events. Modal dialogs are handled through CardSteps.Run, which is given the
 * action that opens them and then one step per dialog, in the order the dialogs come up. Every
 * test undoes its setup in finally: the window is closed with its idle handler removed, the
 * CardSteps install is undone and the folders are deleted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using CryptoTools;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.Edr.Client.VersionUtils;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Client.Tests
{
    /// <summary>
    /// The work-folder page (FrameRegFolders over ActionDataModule), its folder actions,
    /// the settings dialog (FrameSettings over AppConfig), the error dialogs (MessageExceptionBase) and the
    /// version in the title, as the main window uses them.
    /// </summary>
    public class WorkFolderTests
    {
        /// <summary>
        /// Folder the test assembly runs from; Client.exe, Client.exe.config, proj_ver.xml and
        /// server.cer are read from here, and the tests write only to copies of them.
        /// </summary>
        private static readonly string Base = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>A card archive: its XML and, when signed, the signature block (Int16 count first).</summary>
        private static void card(string path, int signs)
        {
            // Creates missing parent folders, so nested paths such as sub\deep work.
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            // Entry names follow the archive name: x.zip gets x.xml and, when signed, x.isf; the
            // damaged-archive check relies on this when it looks for broken.xml in the message.
            string name = Path.GetFileNameWithoutExtension(path);
            // The archive is built under a .tmp name and only then copied over the target, so the
            // watched path never holds a half-written zip, even when an existing card is rewritten
            // with a new signature count.
            using (ZipArchive zip = ZipFile.Open(path + ".tmp", ZipArchiveMode.Create))
            {
                // The XML entry holds just <root/>, whose UTF-8 length is exactly the 7 bytes
                // written.
                using (Stream s = zip.CreateEntry(name + ".xml").Open())
                    s.Write(Encoding.UTF8.GetBytes("<root/>"), 0, 7);
                // With signs 0 there is no .isf entry and the page shows "-"; with 2, the Int16 2
                // is written as two bytes in machine byte order and the status shows (2).
                if (signs > 0)
                    using (Stream s = zip.CreateEntry(name + ".isf").Open())
                        s.Write(BitConverter.GetBytes((short)signs), 0, 2);
            }
            // Overwrite is allowed so a card can be replaced in place; the temporary file is
            // removed right after.
            File.Copy(path + ".tmp", path, true);
            File.Delete(path + ".tmp");
        }

        /// <summary>
        /// Polls up to 100 times with 50 ms sleeps, about five seconds in all, pumping the message
        /// loop each round so that folder notifications and timers handled on the UI thread can
        /// update the grid.
        /// </summary>
        private static void waitFor(Func<bool> done)
        {
            for (int i = 0; i < 100 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            // Checked once more after the loop, so a condition that never came true fails the test
            // instead of ending silently.
            Assert.True(done());
        }

        /// <summary>
        /// Takes the last form of the type in Application.OpenForms, the dialog just shown when
        /// several of the kind are open.
        /// </summary>
        private static T open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>The main window over the given work folder, and its page.</summary>
        private static FrameRegFolders page(string folder, out Form form)
        {
            // Set before MainForm is constructed so the window starts over this folder.
            UserSettings.Settings["WorkFolder", "Folder"] = folder;
            form = new MainForm();
            form.Show();
            // One pass of the message loop lets the window finish loading before the page is
            // looked up.
            Application.DoEvents();
            return CardSteps.Find<FrameRegFolders>(form);
        }

        /// <summary>The page keeps its idle handler for the life of the program; a closed test window drops it.</summary>
        private static void close(Form form, FrameRegFolders regFolders)
        {
            // A delegate made from the same target and method compares equal to the one the page
            // added, so this removes that handler; without it the disposed page would still be
            // called on every idle.
            Application.Idle -= (EventHandler)Delegate.CreateDelegate(typeof(EventHandler), regFolders, "Application_Idle");
            form.Dispose();
        }

        /// <summary>
        /// Maps each bound FileObject's Name to its Status; ToDictionary throws on a duplicate
        /// name, so a file listed twice also fails the test.
        /// </summary>
        private static Dictionary<string, string> rows(DataGridView grid)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => (FileObject)r.DataBoundItem)
                .ToDictionary(f => f.Name, f => f.Status);
        }

        /// <summary>The task boxes of the side panel lie one under another, the given one as high as its content.</summary>
        private static void stacked(TaskBox box)
        {
            // Lets pending layout run so Top and Bottom reflect the latest collapse.
            Application.DoEvents();
            // Only visible boxes count, sorted by Top; each must start exactly where the previous
            // one ends, so any gap or overlap fails.
            TaskBox[] boxes = box.Parent.Controls.OfType<TaskBox>().Where(b => b.Visible).OrderBy(b => b.Top).ToArray();
            for (int i = 1; i < boxes.Length; i++)
                Assert.Equal(boxes[i - 1].Bottom, boxes[i].Top);
            // The height must equal the preferred height with no size constraint, so the box
            // exactly fits its groups.
            Assert.Equal(box.GetPreferredSize(Size.Empty).Height, box.Height);
        }

        /// <summary>
        /// Walks the main menu one level per text, mnemonic ampersand included; Single fails if a
        /// text is missing or repeated, so "&amp;Дії" then "Операції" yields that submenu.
        /// </summary>
        private static ToolStripMenuItem menu(Form form, params string[] path)
        {
            ToolStripItemCollection items = form.MainMenuStrip.Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().Single(m => m.Text == text);
                items = item.DropDownItems;
            }
            return item;
        }

        [Fact]
        public void PageListsTheFolderFollowsItAndKeepsCollapsedGroups()
        {
            // A unique folder under the temp path keeps runs from seeing each other's files.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            // Cards at depths zero, one and two; the expected rows show that the two-level-deep
            // card is not listed.
            card(Path.Combine(dir, "FR2L04_1_a.zip"), 0);
            card(Path.Combine(dir, "sub", "FR2P01_2_b.zip"), 2);
            card(Path.Combine(dir, "sub", "deep", "FR2P01_3_c.zip"), 0);
            // A file that is not a zip must not become a row.
            File.WriteAllText(Path.Combine(dir, "note.txt"), "-");
            // A damaged archive: a card cut short after its zip header.
            string broken = Path.Combine(dir, "broken.zip");
            // The first 60 bytes of a valid card; the page still lists it, with the same "-"
            // status as an unsigned card.
            File.WriteAllBytes(broken, File.ReadAllBytes(Path.Combine(dir, "FR2L04_1_a.zip")).Take(60).ToArray());
            // Whatever CardSteps.Install sets up is handed back and undone by Uninstall in
            // finally; every test pairs the two.
            string installed = CardSteps.Install();
            Form form = null;
            FrameRegFolders regFolders = null;
            try
            {
                regFolders = page(dir, out form);
                DataGridView grid = CardSteps.Find<DataGridView>(regFolders);
                // The top folder and one level down.
                Assert.Equal(new Dictionary<string, string> { { "FR2L04_1_a.zip", "-" }, { "broken.zip", "-" }, { "FR2P01_2_b.zip", "Підписаний (2)" } }, rows(grid));
                // Opened, the damaged archive is refused with a message that names its missing data file.
                BaseSystemException refused = Assert.Throws<BaseSystemException>(() => DataAdapter.LoadCardFromFile(broken, new ParamCollection()));
                Assert.Contains("broken.xml", refused.Message);

                // The task boxes: the operation groups of OP_TYPE_GROUP, the folder actions of DOC_ACTION.
                TaskBox start = CardSteps.Find<TaskBox>(regFolders, b => b.HeaderText == "Заповнення реєстраційної картки");
                // The groups come in this order, and each must hold at least one link.
                Assert.Equal(new[] { "Юридичні особи", "Фізичні особи-підприємці" }, start.LinkGroup.Select(g => g.GroupText));
                Assert.All(start.LinkGroup, g => Assert.NotEmpty(g.Controls.OfType<LinkLabel>()));
                // Eight folder actions in this order; the main menu's Операції submenu must hold
                // the same number of items.
                Assert.Equal(new[] { "Видалити", "Друк", "Підписати", "Зчитати особистий ключ", "Відправити", "Перевірити відправлення", "Відкрити робочу папку", "Перегляд підписувачів" },
                    CardSteps.Find<TaskBox>(regFolders, b => b.HeaderText == "Операції").LinkLabels.Select(l => l.Text));
                Assert.Equal(8, menu(form, "&Дії", "Операції").DropDownItems.Count);

                // A new card appears, its signing shows, its removal takes the row away.
                string d = Path.Combine(dir, "FR2L04_4_d.zip");
                card(d, 0);
                waitFor(() => rows(grid).ContainsKey("FR2L04_4_d.zip"));
                // The same file is rewritten with three signatures, so the status must change to
                // (3), showing that changes to an existing card are followed as well as new files.
                card(d, 3);
                waitFor(() => rows(grid)["FR2L04_4_d.zip"] == "Підписаний (3)");
                // A deletion made outside the program must also drop the row.
                File.Delete(Path.Combine(dir, "FR2L04_1_a.zip"));
                waitFor(() => !rows(grid).ContainsKey("FR2L04_1_a.zip"));

                // Folded and unfolded, the box takes the height of its groups and the boxes below move with it.
                start.LinkGroup[0].Collapsed = true;
                stacked(start);
                start.LinkGroup[0].Collapsed = false;
                stacked(start);

                // A collapsed group is kept in the user's settings and comes back so.
                start.LinkGroup[0].Collapsed = true;
                // The first group, index 0, is stored under Group[1], and the value is the text
                // True.
                Assert.Equal("True", UserSettings.Settings["StaticRegActionsGroupsCollapsed", "Group[1]"]);
                // The window is closed and rebuilt, so the restored state can only come from the
                // settings; the first group returns collapsed and the second stays open.
                close(form, regFolders);
                regFolders = page(dir, out form);
                Assert.True(CardSteps.Find<TaskBox>(regFolders, b => b.HeaderText == "Заповнення реєстраційної картки").LinkGroup[0].Collapsed);
                Assert.False(CardSteps.Find<TaskBox>(regFolders, b => b.HeaderText == "Заповнення реєстраційної картки").LinkGroup[1].Collapsed);
            }
            finally
            {
                // Cleared before anything else so later tests and runs start with the group open,
                // even when an assertion above failed.
                UserSettings.Settings["StaticRegActionsGroupsCollapsed", "Group[1]"] = "";
                if (form != null)
                    close(form, regFolders);
                CardSteps.Uninstall(installed);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void FolderActionsDeleteACardWithItsCompanionsAndSaveACopyOverALongerFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string x = Path.Combine(dir, "FR2L04_1_x.zip"), y = Path.Combine(dir, "FR2L04_2_y.zip");
            card(x, 1);
            card(y, 0);
            card(Path.Combine(dir, "FR2L04_3_z.zip"), 0);
            // Loose files named like card x with .isf and .xsd; deleting the card must remove
            // these companions too.
            File.WriteAllText(Path.ChangeExtension(x, ".isf"), "-");
            File.WriteAllText(Path.ChangeExtension(x, ".xsd"), "-");
            string copy = Path.Combine(dir + "-out", "copy.zip");
            Directory.CreateDirectory(Path.GetDirectoryName(copy));
            // A 100000-byte file, longer than any card here; a byte-for-byte match after saving
            // proves the file was cut to length, not only overwritten at its start.
            File.WriteAllBytes(copy, new byte[100000]);
            string installed = CardSteps.Install();
            Form form = null;
            FrameRegFolders regFolders = null;
            try
            {
                regFolders = page(dir, out form);
                DataGridView grid = CardSteps.Find<DataGridView>(regFolders);
                // Makes the named row current and the only selected one, so the folder action
                // works on that card alone.
                Action<string> select = name =>
                {
                    DataGridViewRow row = grid.Rows.Cast<DataGridViewRow>().Single(r => ((FileObject)r.DataBoundItem).Name == name);
                    grid.ClearSelection();
                    grid.CurrentCell = row.Cells[0];
                    row.Selected = true;
                };

                // DELETE_FILES asks first; "No" keeps the card.
                select("FR2L04_1_x.zip");
                string asked = null;
                // The label containing видалити is the prompt; it is read so the card's name can
                // be checked in it before answering No.
                CardSteps.Run(() => menu(form, "&Дії", "Операції", "Видалити").PerformClick(),
                    () => { Question q = open<Question>(); asked = CardSteps.Find<Label>(q, l => l.Text.Contains("видалити")).Text; q.DialogResult = DialogResult.No; });
                Assert.Contains("FR2L04_1_x.zip", asked);
                Assert.True(File.Exists(x));
                CardSteps.Run(() => menu(form, "&Дії", "Операції", "Видалити").PerformClick(),
                    () => open<Question>().DialogResult = DialogResult.Yes);
                // The card and both companion files must be gone.
                Assert.False(File.Exists(x) || File.Exists(Path.ChangeExtension(x, ".isf")) || File.Exists(Path.ChangeExtension(x, ".xsd")));
                // Only its row goes, now and once the folder's change has come in.
                Assert.Equal(new[] { "FR2L04_2_y.zip", "FR2L04_3_z.zip" }, rows(grid).Keys.OrderBy(k => k));
                // Twenty rounds of 50 ms give the folder's delete notification about a second to
                // be handled before the rows are compared again.
                for (int n = 0; n < 20; n++, Thread.Sleep(50))
                    Application.DoEvents();
                Assert.Equal(new[] { "FR2L04_2_y.zip", "FR2L04_3_z.zip" }, rows(grid).Keys.OrderBy(k => k));

                // OPEN_PATH saves a copy where the user says; an existing longer file is replaced whole.
                select("FR2L04_2_y.zip");
                string proposed = null;
                CardSteps.Run(() => menu(form, "&Дії", "Операції", "Відкрити робочу папку").PerformClick(),
                    () =>
                    {
                        // The save dialog is the last modal form; its file-name box starts with
                        // the card name without .zip.
                        Form dlg = Application.OpenForms.Cast<Form>().Last(f => f.Modal);
                        ComboBox name = CardSteps.Find<ComboBox>(dlg, c => c.Text == "FR2L04_2_y");
                        proposed = name.Text;
                        // Given without an extension, the name becomes copy.zip, which already
                        // exists, so the following Question is answered Yes to replace it.
                        name.Text = Path.ChangeExtension(copy, null);
                        CardSteps.Find<Button>(dlg, b => b.Text == "Save").PerformClick();
                    },
                    () => open<Question>().DialogResult = DialogResult.Yes);
                Assert.Equal("FR2L04_2_y", proposed);
                Assert.Equal(File.ReadAllBytes(y), File.ReadAllBytes(copy));
            }
            finally
            {
                if (form != null)
                    close(form, regFolders);
                CardSteps.Uninstall(installed);
                Directory.Delete(dir, true);
                Directory.Delete(dir + "-out", true);
            }
        }

        [Fact]
        public void SettingsAreCheckedRestoredAndSavedWithTheProxyPasswordEncrypted()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The program's config is copied so the settings dialog writes only to the copy.
            string config = Path.Combine(dir, "Client.exe.config");
            File.Copy(Path.Combine(Base, "Client.exe.config"), config);
            // The current folder is process-wide, so it is kept here and restored in finally.
            string cwd = Environment.CurrentDirectory;
            // AppConfig works on the Client.exe.config of the current folder.
            Environment.CurrentDirectory = dir;
            string installed = CardSteps.Install();
            Form form = null;
            FrameRegFolders regFolders = null;
            try
            {
                regFolders = page(dir, out form);
                List<string> messages = null;
                Dictionary<string, string> defaults = null;
                Type editor = null;
                Dialog3Buttons dialog = null;
                DataGridView grid = null;
                // Finds the row by its key in column 0 and returns the value cell in column 2.
                Func<string, DataGridViewCell> cell = key =>
                    grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == key).Cells[2];
                // The steps in order: invalid values are entered and OK pressed; the warning list
                // is read and closed; btnSome restores defaults and the certificate editor type is
                // read; valid values are entered and OK saves.
                CardSteps.Run(() => menu(form, "&Файл", "&Налаштування...").PerformClick(),
                    () =>
                    {
                        dialog = open<Dialog3Buttons>();
                        grid = CardSteps.Find<DataGridView>(dialog.AttachFrame);
                        // Not a URL, a port with a letter, and a certificate file that does not
                        // exist: each gives one warning, in the order asserted below.
                        cell("EdrRkService").Value = "abc";
                        cell("ProxyServerPort").Value = "12a";
                        cell("ServerCertPath").Value = Path.Combine(dir, "none.cer");
                        dialog.btnOK.PerformClick();
                    },
                    () =>
                    {
                        Form warnings = Application.OpenForms.Cast<Form>().Last(f => f.Modal);
                        messages = CardSteps.Find<ListView>(warnings).Items.Cast<ListViewItem>().Select(i => i.Text).ToList();
                        warnings.Close();
                    },
                    () =>
                    {
                        // btnSome puts back the defaults, which are then read by key;
                        // Convert.ToString turns a null cell value into an empty string.
                        dialog.btnSome.PerformClick();
                        defaults = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells[0].Value, r => Convert.ToString(r.Cells[2].Value));
                        // The certificate path is edited with its own editor.
                        grid.CurrentCell = cell("ServerCertPath");
                        grid.BeginEdit(true);
                        // Editing starts only to see the editing control's type; it is then
                        // cancelled and ended so no edit is open when OK is pressed later.
                        editor = grid.EditingControl.GetType();
                        grid.CancelEdit();
                        grid.EndEdit();
                    },
                    () =>
                    {
                        cell("EdrRkService").Value = "http://127.0.0.1:18080/EdrRkService/EdrRkService.asmx";
                        cell("ProxyServer").Value = "proxy.local";
                        cell("ProxyServerPort").Value = "3128";
                        cell("ProxyUserName").Value = "ivan";
                        cell("ProxyUserPassword").Value = "пароль 1";
                        cell("ServerCertPath").Value = Path.Combine(Base, "server.cer");
                        dialog.btnOK.PerformClick();
                    });
                // OK with valid values closes the dialog.
                Assert.False(dialog.Visible);

                Assert.Equal(new[] { MessageConsts.ServiceNameWrong, MessageConsts.ProxyPortWrong, MessageConsts.ServerCertPathNoFile }, messages);
                Assert.Equal(AppConfig.serviceNameDefault, defaults["EdrRkService"]);
                // The three values joined equal the empty string only if each one is empty.
                Assert.Equal("", defaults["ProxyServerPort"] + defaults["ProxyUserPassword"] + defaults["ServerCertPath"]);
                Assert.Equal(typeof(CertificateEditControl), editor);

                // The saved copy is read back as XML; each setting is an add element with key and
                // value attributes.
                XDocument saved = XDocument.Load(config);
                Func<string, string> value = key => (string)saved.Descendants("add").Single(a => (string)a.Attribute("key") == key).Attribute("value");
                Assert.Equal("3128", value("ProxyServerPort"));
                Assert.Equal(Path.Combine(Base, "server.cer"), value("ServerCertPath"));
                // The password is stored encrypted: not the plain text, yet CryptoHelper decrypts
                // it back to it.
                Assert.NotEqual("пароль 1", value("ProxyUserPassword"));
                Assert.Equal("пароль 1", CryptoHelper.Instance.DecryptString(value("ProxyUserPassword")));
                // The runtime section is still there, so saving kept the rest of the config.
                Assert.NotNull(saved.Root.Element("runtime"));
                // Reload rereads the file, and AppConfig.Instance then returns the decrypted
                // password.
                AppConfig.Reload();
                Assert.Equal("пароль 1", AppConfig.Instance.ProxyUserPassword);
            }
            finally
            {
                if (form != null)
                    close(form, regFolders);
                Environment.CurrentDirectory = cwd;
                CardSteps.Uninstall(installed);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void WorkFolderNamedBesideTheProgramIsThatFolderAndAnEmptyOneIsFiles()
        {
            // Full path of the folder holding the running executable.
            string exe = Path.GetDirectoryName(Path.GetFullPath(Application.ExecutablePath));
            string name = Guid.NewGuid().ToString("N");
            Directory.CreateDirectory(Path.Combine(exe, name));
            try
            {
                // A folder that exists beside the program resolves to that folder joined with a
                // backslash; an empty name resolves to Files beside the program.
                Assert.Equal(exe + "\\" + name, Globals.GetLocationFromParam(name));
                Assert.Equal(exe + "\\Files", Globals.GetLocationFromParam(""));
            }
            finally
            {
                Directory.Delete(Path.Combine(exe, name));
            }
        }

        [Fact]
        public void AnErrorIsShownWithItsDetailsAndTheTitleCarriesTheProjectVersion()
        {
            Exception error = null;
            // LoadFiles with an empty parameter collection throws; the exception is kept so it can
            // be shown and its stack checked.
            try { DataAdapter.LoadFiles(new ParamCollection()); }
            catch (Exception e) { error = e; }
            string body = null, type = null, stack = null;
            CardSteps.Run(() => MessageExceptionBase.ShowException(error),
                () =>
                {
                    MessageExceptionBase dlg = open<MessageExceptionBase>();
                    body = dlg.Controls.Find("tbMessageBody", true)[0].Text;
                    // The link's click is raised through the protected OnLinkClicked by
                    // reflection, since no mouse click is available; it opens the developer
                    // details form.
                    LinkLabel show = (LinkLabel)dlg.Controls.Find("llShowMessage", true)[0];
                    typeof(LinkLabel).GetMethod("OnLinkClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(show, new object[] { new LinkLabelLinkClickedEventArgs(show.Links[0]) });
                },
                () =>
                {
                    MessageExceptionDev dev = open<MessageExceptionDev>();
                    type = dev.Controls.Find("lblExceptionType", true)[0].Text;
                    stack = dev.Controls.Find("tbExceptionStack", true)[0].Text;
                    dev.Close();
                },
                () => open<MessageExceptionBase>().Close());
            Assert.Equal(error.Message, body);
            // The type label reads "Type: " followed by the full type name of the exception.
            Assert.Equal("Type: " + error.GetType(), type);
            Assert.Contains("LoadFiles", stack);

            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string installed = CardSteps.Install();
            Form form = null;
            FrameRegFolders regFolders = null;
            try
            {
                regFolders = page(dir, out form);
                // The expected version is the value of the proj_version param in proj_ver.xml
                // beside the tests.
                string version = XDocument.Load(Path.Combine(Base, "proj_ver.xml")).Descendants("param")
                    .Single(p => (string)p.Attribute("name") == "proj_version").Attribute("value").Value;
                Assert.Equal("Реєстраційні картки ЄДР (" + version + ")", form.Text);

                // A program file whose version is not the one the project lists is refused.
                File.Copy(Path.Combine(Base, "Client.exe"), Path.Combine(dir, "Client.exe"));
                File.WriteAllText(Path.Combine(dir, "proj_ver.xml"), File.ReadAllText(Path.Combine(Base, "proj_ver.xml"))
                    .Replace("name=\"Client.exe\" value=\"" + version, "name=\"Client.exe\" value=\"9.9.9.9"));
                // The folder is passed with a trailing separator and the third argument false; the
                // mismatch must raise VersionException.
                Assert.Throws<VersionException>(() => VersionCheck.CheckProjectComponentVersion("proj_ver.xml", dir + "/", false));
            }
            finally
            {
                if (form != null)
                    close(form, regFolders);
                CardSteps.Uninstall(installed);
                Directory.Delete(dir, true);
            }
        }
    }
}
