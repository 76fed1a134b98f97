/*
 * Runs the change cards and the annual confirmation end to end against a copied cache, a temporary
 * work folder and freshly saved own-data cards for operations 100 and 101. Each test starts an
 * operation through Start, so Run can drive the card dialog from a timer while Execute blocks in
 * its modal loop. The test then reads the saved card back through SavedMembers and reopens it
 * through Reopen to check what the dialog restores. The constructor's backup of the own-data files
 * must come before SaveOwnData overwrites them, and Dispose puts them back afterwards.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.Edr.Client.Messages;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// The change cards of a legal entity (operations 17, 21) and of a natural person (2) and the
    /// annual confirmation (18), as the work-folder page runs them: started for the user's own data,
    /// filled through their checklists, accepted into the work folder and reopened from there.
    /// </summary>
    public class ChangeCardTests : IDisposable
    {
        /// <summary>
        /// A fresh work folder for each test; Saved relies on it holding only the card that the
        /// test accepted.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        private readonly string oldFolder;
        /// <summary>
        /// Keyed by own-data file path; a null value means the file did not exist before the test,
        /// so Dispose deletes it instead of rewriting it.
        /// </summary>
        private readonly Dictionary<string, byte[]> ownData = new Dictionary<string, byte[]>();

        public ChangeCardTests()
        {
            // Under a test runner the install folder (Data\*.xml, the user's own data) is the registry's Location.
            Globals.IsNUnitRunned = true;
            // Globals.InitGlobals runs after this, so the registry's Location has to be written
            // first for the install folder to resolve to the test's base directory.
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\edrRkClient"))
                key.SetValue("Location", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "\\");
            Globals.InitGlobals();
            // The cache writes into its file, so the test works on a copy.
            string cache = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".mdb");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "dictionaries.mdb"), cache);
            DataAdapter.CachePath = cache;
            DataAdapter.LogOn();
            Directory.CreateDirectory(folder);
            UserSettings.Load();
            oldFolder = UserSettings.Settings["WorkFolder", "Folder"];
            UserSettings.Settings["WorkFolder", "Folder"] = folder;
            // The original bytes are read before SaveOwnData overwrites these files, so Dispose
            // can restore the user's real own data.
            foreach (long op in new long[] { 100, 101 })
            {
                string file = OwnDataFile(op);
                ownData[file] = File.Exists(file) ? File.ReadAllBytes(file) : null;
            }
            SaveOwnData();
        }

        public void Dispose()
        {
            UserSettings.Settings["WorkFolder", "Folder"] = oldFolder;
            // Each backed-up file is put back exactly: one that held bytes is rewritten with them,
            // and one that was absent is deleted.
            foreach (KeyValuePair<string, byte[]> file in ownData)
                if (file.Value == null)
                    File.Delete(file.Key);
                else
                    File.WriteAllBytes(file.Key, file.Value);
            // The operations 100 and 101 are removed from Operations.OperationsList only when
            // neither own-data file existed before the test.
            if (ownData.Values.All(v => v == null))
            {
                Operations.OperationsList.Remove(100L);
                Operations.OperationsList.Remove(101L);
            }
            Directory.Delete(folder, true);
        }

        private static string OwnDataFile(long op)
        {
            // The file name comes from Consts.GetFileName(op, true) plus the zip extension, placed
            // under the test's base directory.
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Consts.GetFileName(op, true) + Consts.ZipFileExtension);
        }

        private static IDataClass Member(SubjectRole role, int type, string code, string name, string lastName, string firstName)
        {
            // Only the fields the cards read are set; a null stands for a field that does not
            // apply to that kind of member, such as a personal name on the legal-entity row.
            IDataClass member = DataClassFactory.CreateSubjectData();
            member["sbj_role"] = (int)role;
            member["sbj_type"] = type;
            member["code"] = code;
            member["name"] = name;
            member["last_name"] = lastName;
            member["first_middle_name"] = firstName;
            return member;
        }

        /// <summary>"Інформація про себе" of a legal entity and of an entrepreneur, as the own-data cards save them.</summary>
        private static void SaveOwnData()
        {
            // The legal entity has one main member of type 2 with role Spd, plus a boss, a signer
            // and a founder of type 1, so the change checklists have members to work on.
            IDataClass legal = DataClassFactory.CreateSubject();
            IDataClassCollection members = (IDataClassCollection)legal["members"];
            IDataClass main = Member(SubjectRole.Spd, 2, "12345678", "ТОВ ТЕСТ", null, null);
            main["short_name"] = "ТЕСТ";
            main["phone_num1"] = "0441234567";
            members.Add(main);
            members.Add(Member(SubjectRole.Boss, 1, "1234567890", null, "ПЕТРЕНКО", "ПЕТРО ПЕТРОВИЧ"));
            members.Add(Member(SubjectRole.SIGNER, 1, "1234567891", null, "ІВАНЕНКО", "ІВАН ІВАНОВИЧ"));
            members.Add(Member(SubjectRole.FOUNDER, 1, "1234567892", null, "СИДОРЕНКО", "СИДІР СИДОРОВИЧ"));
            IDataClass natural = DataClassFactory.CreateSubject();
            IDataClass person = Member(SubjectRole.Spd, 1, "2345678901", null, "КОВАЛЕНКО", "ОЛЕНА ПЕТРІВНА");
            person["citizenship"] = "УКРАЇНА";
            ((IDataClassCollection)natural["members"]).Add(person);
            // Each subject is saved as a card of operation 100 (legal entity) or 101 (natural
            // person) through DataAdapter.SaveCardToFile.
            foreach (KeyValuePair<long, IDataClass> own in new Dictionary<long, IDataClass> { { 100, legal }, { 101, natural } })
            {
                IDataClass operation = DataClassFactory.CreateOperation();
                operation["op_type"] = own.Key;
                ParamCollection card = new ParamCollection();
                card.Add("OPERATION", operation);
                card.Add("SUBJECT", own.Value);
                DataAdapter.SaveCardToFile(card);
            }
        }

        /// <summary>
        /// Yields every descendant depth-first, each parent before its children, and lazily, so
        /// Find stops at the first match.
        /// </summary>
        private static IEnumerable<Control> All(Control control)
        {
            foreach (Control child in control.Controls)
            {
                yield return child;
                foreach (Control inner in All(child))
                    yield return inner;
            }
        }

        /// <summary>
        /// Joins the control's own text with its descendants' texts and any ListView rows,
        /// separated by spaces, so a Contains check finds wording anywhere in a message window.
        /// </summary>
        private static string Texts(Control control)
        {
            StringBuilder text = new StringBuilder(control.Text);
            foreach (Control child in control.Controls)
            {
                text.Append(" ").Append(Texts(child));
                if (child is ListView)
                    foreach (ListViewItem item in ((ListView)child).Items)
                        text.Append(" ").Append(item.Text);
            }
            return text.ToString();
        }

        /// <summary>
        /// Runs a command; each step gets the card dialog in turn, and a card still open after the last
        /// step is cancelled. The messages over it are read into the list returned: the questions whether
        /// to restore the own data (the card's data stay) and to fill another card are answered No, any
        /// other question (closing) Yes, a notice or the warnings list is closed.
        /// </summary>
        private static List<string> Run(ICommand command, params Action<DialogBase>[] steps)
        {
            List<string> messages = new List<string>();
            int next = 0;
            bool inStep = false;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // The open forms are copied first because setting DialogResult below closes a
                // modal form and changes Application.OpenForms.
                Form[] forms = new Form[Application.OpenForms.Count];
                ((ICollection)Application.OpenForms).CopyTo(forms, 0);
                // A message is handled before the card, so a message over a card is always
                // answered before any further step runs.
                Form message = Array.Find(forms, f => f is MessageBase || f is WarningForm);
                DialogBase card = (DialogBase)Array.Find(forms, f => f is DialogBase);
                if (message != null)
                {
                    string text = Texts(message);
                    messages.Add(text);
                    // Anything other than a Question is acknowledged with OK; a Question is
                    // answered No when it mentions restoring or filling, and Yes otherwise.
                    message.DialogResult = !(message is Question) ? DialogResult.OK
                        : text.Contains("Відновити") || text.Contains("заповнити") ? DialogResult.No : DialogResult.Yes;
                }
                // The step runs after the tick, as a click would: a timer does not tick again until
                // its handler returns, and a step may open a modal window that the ticks answer.
                else if (card != null && !inStep)
                {
                    // inStep stays true from the moment a step is posted until it finishes, so
                    // later ticks never post a second step for the same card.
                    inStep = true;
                    // Posted with BeginInvoke so the step runs after the tick handler returns; a
                    // step that opens a modal window would otherwise block the ticks that must
                    // answer it.
                    card.BeginInvoke(new MethodInvoker(delegate
                    {
                        try
                        {
                            // Once the steps run out, the card still open is cancelled, so Execute
                            // can return. For example, with two steps the third visit to the card
                            // cancels it.
                            if (next < steps.Length)
                                steps[next++](card);
                            else
                                Cancel(card);
                        }
                        finally { inStep = false; }
                    }));
                }
            };
            // Started before Execute, because Execute does not return until every modal window it
            // opens is closed.
            timer.Start();
            try { command.Execute(); }
            finally { timer.Dispose(); }
            return messages;
        }

        /// <summary>A user's start of the operation from the task box (CREATE_SUBJECT).</summary>
        private static List<string> Start(double opType, params Action<DialogBase>[] steps)
        {
            // op_type goes in as the double, while the command code is looked up with the value
            // cast to long.
            ICommand command = Builder.CreateCommand(Operations.GetCommandCode((long)opType));
            command.ParamSet.Add("op_type", opType);
            return Run(command, steps);
        }

        /// <summary>The work folder's only card, opened by a double click on its row (FILL_CARD with FILE_OBJECT).</summary>
        private List<string> Reopen(params Action<DialogBase>[] steps)
        {
            ICommand command = Builder.CreateCommand("FILL_CARD");
            command.ParamSet.Add("FILE_OBJECT", Saved());
            return Run(command, steps);
        }

        private FileObject Saved()
        {
            ParamCollection work = new ParamCollection();
            work.Add(DataAdapter.WorkFolder, folder);
            // Assert.Single fails the test unless the work folder holds exactly one card.
            return (FileObject)Assert.Single(DataAdapter.LoadFiles(work).Cast<IDataClass>());
        }

        /// <summary>The members of the saved card's SUBJECT.</summary>
        private IDataClassCollection SavedMembers()
        {
            ParamCollection card = new ParamCollection();
            DataAdapter.LoadCardFromFile(Saved().Full_name, card);
            // The SUBJECT parameter of the loaded card holds the members collection that the
            // assertions read.
            return (IDataClassCollection)((IDataClass)card["SUBJECT"].Value)["members"];
        }

        private static IDataClass Main(IDataClassCollection members)
        {
            // Takes the first member with role Spd; an indexing error follows if the card has
            // none.
            return members.Find("Sbj_role", (int)SubjectRole.Spd)[0];
        }

        private static T Find<T>(Form form, Func<T, bool> which = null) where T : Control
        {
            // First throws when nothing matches, which fails the test at the step that looked for
            // the control.
            return All(form).OfType<T>().First(c => which == null || which(c));
        }

        private static void Tick(Form card, int index, bool value)
        {
            // The index selects an item of the ListChanges checklist; the tests pass the
            // ListLSubjectChanges constants or plain positions.
            Find<ListChanges>(card).cbChanges.SetItemChecked(index, value);
        }

        /// <summary>
        /// The cast fails unless the card is a Dialog3Buttons; btnSome is the button that accepts
        /// the card here.
        /// </summary>
        private static void Accept(DialogBase card)
        {
            ((Dialog3Buttons)card).btnSome.PerformClick();
        }

        private static void Cancel(DialogBase card)
        {
            ((DialogOkCancel)card).btnCancel.PerformClick();
        }

        [Fact]
        public void LegalEntityChangesNeedTheTickedListChangedAndComeBackTicked()
        {
            // The first step ticks signers and accepts. The card's check refuses it with a notice
            // that Run answers OK, leaving the card open, so the second step unticks signers,
            // ticks address and boss, and accepts again.
            List<string> messages = Start(17,
                card => { Tick(card, ListLSubjectChanges.CHANGE_LSUBJ_IDX_SIGNERS, true); Accept(card); },
                card =>
                {
                    Tick(card, ListLSubjectChanges.CHANGE_LSUBJ_IDX_SIGNERS, false);
                    Tick(card, ListLSubjectChanges.CHANGE_LSUBJ_IDX_ADDRESS, true);
                    Tick(card, ListLSubjectChanges.CHANGE_LSUBJ_IDX_BOSS, true);
                    Accept(card);
                });
            // The signers were ticked but none was changed: the card's own check refuses it.
            Assert.Single(messages);
            Assert.Contains("Не внесено жодних змін до відомостей 'підписант'", messages[0]);

            // The accepted address and boss changes are expected as the main member's
            // is_change_address of "1" and a change_type of Change on the boss.
            IDataClassCollection members = SavedMembers();
            Assert.Equal("1", Convert.ToString(Main(members)["is_change_address"]));
            Assert.NotEqual("1", Convert.ToString(Main(members)["is_change_activity_kind"]));
            Assert.Equal((int)ChangeTypes.Change, Convert.ToInt32(members.Find("Sbj_role", (int)SubjectRole.Boss)[0]["change_type"]));

            bool[] ticked = null;
            bool addressEditable = false;
            // The step only records values; Run then cancels the reopened card.
            Reopen(card =>
            {
                ListChanges list = Find<ListChanges>(card);
                ticked = Enumerable.Range(0, 6).Select(i => list.GetItemChecked(i)).ToArray();
                addressEditable = Find<FrameBlankLegalSubject>(card, f => (string)f.Tag == "SUBJECT").AllowEditAddress;
            });
            // Exactly two of the six items are expected ticked on reopening, the same count as the
            // changes accepted in the second step.
            Assert.Equal(new[] { true, false, false, true, false, false }, ticked);
            Assert.True(addressEditable);
        }

        [Fact]
        public void ConstituentDocumentChangesSaveTheUntickedItemsAsNotChanged()
        {
            // Only item 0 is ticked; the other items are left as loaded and checked below.
            Start(21, card => { Tick(card, 0, true); Accept(card); });

            IDataClass main = Main(SavedMembers());
            Assert.Equal("1", Convert.ToString(main["is_change_name"]));
            // Unticked items are saved as no change, not with the "unknown" mark they were loaded with.
            foreach (string flag in new[] { "is_change_short_name", "is_change_authorized_capital", "is_change_activity_kind" })
                Assert.Contains(Convert.ToString(main[flag]), new[] { "", "0" });

            // The initial values are the failing ones, so the assertions fail if Reopen never runs
            // the step.
            bool nameTicked = false, nameEditable = false, capitalTicked = true;
            Reopen(card =>
            {
                ListChanges list = Find<ListChanges>(card);
                nameTicked = list.GetItemChecked(0);
                capitalTicked = list.GetItemChecked(2);
                nameEditable = Find<FrameBlankLegalSubject>(card, f => (string)f.Tag == "SUBJECT").AllowEditName;
            });
            Assert.True(nameTicked && nameEditable);
            Assert.False(capitalTicked);
        }

        [Fact]
        public void NaturalPersonChangesAreSavedOnTheSubjectAndComeBackTicked()
        {
            // Items 0 and 1 are ticked; the saved flags below expect them as the name and
            // citizenship changes.
            Start(2, card => { Tick(card, 0, true); Tick(card, 1, true); Accept(card); });

            IDataClass main = Main(SavedMembers());
            Assert.Equal("1", Convert.ToString(main["is_change_name"]));
            Assert.Equal("1", Convert.ToString(main["is_change_citizenship"]));
            Assert.NotEqual("1", Convert.ToString(main["is_change_address"]));

            bool[] ticked = null;
            bool nameEditable = false;
            Reopen(card =>
            {
                ListChanges list = Find<ListChanges>(card);
                ticked = Enumerable.Range(0, 5).Select(i => list.GetItemChecked(i)).ToArray();
                nameEditable = Find<FrameBlankNaturalSubject>(card, f => (string)f.Tag == "SUBJECT").AllowEditPIB;
            });
            // Only the first two of five items are expected ticked, matching the two ticked before
            // accepting.
            Assert.Equal(new[] { true, true, false, false, false }, ticked);
            Assert.True(nameEditable);
        }

        [Fact]
        public void AnnualConfirmationKeepsTheContactsAndTheConfirmedDocuments()
        {
            Start(18, card =>
            {
                // Written to the control's Text; the saved main member is expected to carry this
                // number in phone_num2.
                Find<EditLabel>(card, e => (string)e.Tag == "phone_num2").Text = "0501112233";
                // The documents list is the CheckedListBox whose parent is FrameBlankDocuments;
                // the code assumes it has at least four items.
                CheckedListBox documents = Find<CheckedListBox>(card, l => l.Parent is FrameBlankDocuments);
                documents.SetItemChecked(0, true);
                documents.SetItemChecked(3, true);
                Accept(card);
            });

            IDataClass main = Main(SavedMembers());
            Assert.Equal("0501112233", main["phone_num2"]);
            IDataClassCollection saved = (IDataClassCollection)main["documents"];
            // A checked item is expected to be saved with doc_state "1" and an unchecked one with
            // "0". For example, ticking 0 and 3 of four gives "1", "0", "0", "1".
            Assert.Equal(new[] { "1", "0", "0", "1" }, saved.Cast<IDataClass>().Select(d => Convert.ToString(d["doc_state"])).ToArray());
            Assert.Equal("статут (установчий документ)", saved[0]["doc_type"]);

            int[] checkedItems = null;
            Reopen(card =>
            {
                CheckedListBox documents = Find<CheckedListBox>(card, l => l.Parent is FrameBlankDocuments);
                checkedItems = documents.CheckedIndices.Cast<int>().ToArray();
            });
            // The reopened list is expected to check exactly the indices ticked before accepting.
            Assert.Equal(new[] { 0, 3 }, checkedItems);
        }
    }
}
