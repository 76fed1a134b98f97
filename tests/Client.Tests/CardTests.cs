/*
 * Drives the client's card dialogs end to end through CardSteps. Each test installs a work folder
 * and first accepts the user's own-data blank (operation 100 or 101), which must then appear in
 * Operations.OperationsList. It then runs a card operation step by step, accepts it, finds the
 * single zip in the folder and reopens it to compare the saved fields. Card() always takes the
 * last open DialogRegCards, and Last throws when none is open. The third test skips the dialogs,
 * calling DataAdapter's save and load directly under en-US. Each finally block removes what its
 * test installed.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Registration cards of a legal entity (operation 16) and of a natural person (operation 1),
    /// each begun from the user's own data (operations 100 and 101, kept in CD.*.zip beside the
    /// program): filled, accepted into the work folder and opened again.
    /// </summary>
    public class CardTests
    {
        private static DialogRegCards Card()
        {
            return Application.OpenForms.OfType<DialogRegCards>().Last();
        }

        private static ComboBoxDictionary OwnType()
        {
            return CardSteps.Find<ComboBoxDictionary>(Card(), c => c.Name == "comboOwnType");
        }

        /// <summary>The own data: the blank's fields by tag (and of a legal entity its form of ownership) and the address in its editor, accepted.</summary>
        private static void OwnData(double opType, params string[] tagsAndTexts)
        {
            // The steps start the own-data operation, fill it, confirm the address editor opened
            // by buttonOpenAddress, then accept the card with btnSome; the address step looks up
            // the dialog that the previous step opened.
            CardSteps.Run(() => CardSteps.Start(opType),
                () =>
                {
                    // The arguments come in tag/text pairs, so an odd count would index past the
                    // end on the last tag.
                    for (int i = 0; i < tagsAndTexts.Length; i += 2)
                        CardSteps.Type(Card(), tagsAndTexts[i], tagsAndTexts[i + 1]);
                    // Only the legal-entity own data sets a form of ownership; the legal-entity
                    // test later expects the same id, 10200, to be preset on its card.
                    if (opType == 100)
                        OwnType().SelectedItemById = 10200;
                    CardSteps.Find<Button>(CardSteps.Find<EditATU>(Card()), b => b.Name == "buttonOpenAddress").PerformClick();
                },
                () =>
                {
                    DialogOkCancel dialog = CardSteps.Dialog<FrameAddress>();
                    CardSteps.Type(dialog, "ZIP_CODE", "01001");
                    CardSteps.Type(dialog, "STREET", "вул. Хрещатик");
                    dialog.btnOK.PerformClick();
                },
                () => Card().btnSome.PerformClick());
            // Accepting the blank must register its operation; Uninstall removes it again.
            Assert.True(Operations.OperationsList.Contains((long)opType));
        }

        /// <summary>Two steps: "Додати" of the activity kinds, then the kind picked in its dialog, which no longer offers a kind listed.</summary>
        private static Action[] ActivityKind(string code, string listed = null)
        {
            return new Action[]
            {
                () =>
                {
                    ListOfSubjectActivities list = CardSteps.Find<ListOfSubjectActivities>(Card());
                    ((TabControl)list.Parent.Parent.Parent).SelectedTab = (TabPage)list.Parent.Parent;
                    CardSteps.Find<Button>(list, b => b.Name == "buttonAdd").PerformClick();
                },
                () =>
                {
                    DialogOkCancel dialog = CardSteps.Dialog<FrameActivitiesSelection>();
                    DataGridView grid = CardSteps.Find<DataGridView>(dialog);
                    // With listed null no row matches, and the filter loop below runs zero times.
                    Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => ((IDataClass)r.DataBoundItem)["code"].Equals(listed));
                    // Also when filtered by the start of its code and cleared again.
                    TextBox filter = CardSteps.Find<TextBox>(dialog, t => t.Name == "editActivity");
                    // For "62.01.0" the filter is set to "62" and then cleared, and the grid is
                    // checked after each change.
                    foreach (string text in listed == null ? new string[0] : new[] { listed.Substring(0, 2), "" })
                    {
                        filter.Text = text;
                        Assert.DoesNotContain(grid.Rows.Cast<DataGridViewRow>(), r => ((IDataClass)r.DataBoundItem)["code"].Equals(listed));
                    }
                    grid.ClearSelection();
                    // Single throws unless exactly one row has the code, so a missing or repeated
                    // kind fails the test here.
                    grid.Rows.Cast<DataGridViewRow>().Single(r => code.Equals(((IDataClass)r.DataBoundItem)["code"])).Selected = true;
                    dialog.btnOK.PerformClick();
                }
            };
        }

        /// <summary>Reopens the card in the work folder; returns its subject, members and activity kinds.</summary>
        private static IDataClass Reopen(string dir, string prefix, out IDataClassCollection members, out IDataClassCollection kinds)
        {
            // Single also asserts that accepting produced exactly one card file in the folder.
            string card = Directory.GetFiles(dir, "*.zip").Single();
            Assert.StartsWith(prefix, Path.GetFileName(card));
            IDataClass subject = null;
            IDataClassCollection m = null, k = null;
            // The values are read inside the step, while the reopened card is open, and passed out
            // through locals because a lambda cannot use out parameters.
            CardSteps.Run(() => CardSteps.Open(card),
                () =>
                {
                    ParamCollection ps = Card().AttachFrame.ParamSet;
                    subject = (IDataClass)ps["SUBJECT"].Value;
                    m = ((IDataClass)ps["MEMBERS"].Value)["MEMBERS"] as IDataClassCollection;
                    k = ((IDataClass)ps["ACTIVITY_KINDS"].Value)["ACTIVITY_KINDS"] as IDataClassCollection;
                });
            members = m;
            kinds = k;
            return subject;
        }

        private static object[] KindCodes(IDataClassCollection kinds)
        {
            // Each kind's code sits under EXTENDED and activity_type; sorting makes the result
            // independent of the order of adding, e.g. 62.01.0 then 01.11.0 gives { "01.11.0",
            // "62.01.0" }.
            return kinds.Cast<IDataClass>().Select(k => ((IDataClass)k["EXTENDED", "activity_type"])["code"]).OrderBy(c => c).ToArray();
        }

        private static void Uninstall(string dir)
        {
            foreach (long op in new[] { 100L, 101L })
            {
                // File.Delete does not throw on a missing file, so both operations are cleared
                // whether or not the test created them.
                File.Delete(Globals.GetLocationFromRegistry() + Consts.GetFileName(op, true) + Consts.ZipFileExtension);
                Operations.OperationsList.Remove(op);
            }
            CardSteps.Uninstall(dir);
        }

        [Fact]
        public void LegalEntityCardWithOwnershipFounderAndActivityKindsIsSavedAndOpensAgain()
        {
            string dir = CardSteps.Install();
            try
            {
                OwnData(100, "code", "12345678", "name", "ТОВ АЛЬФА");
                // The second pair of steps adds 01.11.0 and checks that the already listed 62.01.0
                // is no longer offered in the selection dialog.
                Action[] kind = ActivityKind("62.01.0"), second = ActivityKind("01.11.0", "62.01.0");
                // Filled by the card's first step, right after it opens, so the assertion below
                // sees the form of ownership taken over from the own data.
                int shownOwnType = 0;
                CardSteps.Run(() => CardSteps.Start(16),
                    () => shownOwnType = OwnType().SelectedItemById,
                    () => CardSteps.Add(CardSteps.Find<FounderList>(Card())),
                    () =>
                    {
                        DialogOkCancel dialog = CardSteps.Dialog<FrameSubject>();
                        CardSteps.Type(dialog, "last_name", "Петренко");
                        CardSteps.Type(dialog, "first_middle_name", "Петро Петрович");
                        CardSteps.Type(dialog, "code", "1234567890");
                        dialog.btnOK.PerformClick();
                    },
                    kind[0], kind[1], second[0], second[1],
                    () => Card().btnSome.PerformClick());
                Assert.Equal(10200, shownOwnType);

                IDataClassCollection members, kinds;
                IDataClass subject = Reopen(dir, "RC.Legal_Entity_Registration_12345678_", out members, out kinds);
                Assert.Equal("ТОВ АЛЬФА", subject["name"]);
                Assert.Equal("01001", subject["address.zip_code"]);
                // Exactly one member must have the founder role, and its name is saved as last
                // name joined with first and middle names.
                Assert.Equal("Петренко Петро Петрович", members.Find("Sbj_role", (int)SubjectRole.FOUNDER).Cast<IDataClass>().Single()["name"]);
                // The selected int id reads back as the double 10200d.
                Assert.Equal(10200d, subject["own_type"]);
                Assert.Equal(new object[] { "01.11.0", "62.01.0" }, KindCodes(kinds));
            }
            finally
            {
                Uninstall(dir);
            }
        }

        [Fact]
        public void NaturalPersonCardWithActivityKindIsSavedAndOpensAgain()
        {
            string dir = CardSteps.Install();
            try
            {
                OwnData(101, "last_name", "Іваненко", "first_middle_name", "Іван Іванович", "code", "2345678901");
                Action[] kind = ActivityKind("01.11.0");
                CardSteps.Run(() => CardSteps.Start(1),
                    kind[0], kind[1],
                    () =>
                    {
                        CardSteps.Type(Card(), "phone_num1", "0441234567");
                        Card().btnSome.PerformClick();
                    });

                IDataClassCollection members, kinds;
                IDataClass subject = Reopen(dir, "RC.Physical_Person-businessman_Registration_2345678901_", out members, out kinds);
                Assert.Equal("Іваненко", subject["last_name"]);
                Assert.Equal("01001", subject["address.zip_code"]);
                Assert.Equal("0441234567", subject["phone_num1"]);
                Assert.Equal(new object[] { "01.11.0" }, KindCodes(kinds));
            }
            finally
            {
                Uninstall(dir);
            }
        }

        /// <summary>
        /// The file name takes the main subject's code and the time as dd.MM.yyyy HH_mm_ss in any
        /// culture (operation 39 included); an unset form of ownership, written "None", reads back.
        /// </summary>
        [Fact]
        public void CardFileNameHoldsCodeAndTimeInAnyCulture()
        {
            string dir = CardSteps.Install();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                // A culture other than the date pattern's own makes a culture-dependent time
                // format fail the file-name match below.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-US");
                IDataClass main = DataClassFactory.CreateSubjectData();
                main["sbj_role"] = (int)SubjectRole.Spd;
                main["sbj_type"] = (int)SubjectTypes.Legal;
                main["code"] = "34567890";
                IDataClass subject = DataClassFactory.CreateSubject();
                ((IDataClassCollection)subject["members"]).Add(main);
                IDataClass operation = DataClassFactory.CreateOperation();
                operation["op_type"] = 39d;
                ParamCollection card = new ParamCollection();
                card.Add("OPERATION", operation);
                card.Add("SUBJECT", subject);
                DataAdapter.SaveCardToFile(card);

                string file = Directory.GetFiles(dir, "*.zip").Single();
                // The date uses dots and the time uses underscores, with one space between them,
                // after the type words and the main member's code.
                Assert.Matches(@"^RC\.Legal_Entity_Public_association_34567890_\d\d\.\d\d\.\d{4} \d\d_\d\d_\d\d\.zip$", Path.GetFileName(file));
                ParamCollection read = new ParamCollection();
                DataAdapter.LoadCardFromFile(file, read);
                IDataClass back = ((IDataClassCollection)((IDataClass)read["SUBJECT"].Value)["members"]).Cast<IDataClass>().Single();
                Assert.Equal("34567890", back["code"]);
                // own_type was never set and must read back as 0d.
                Assert.Equal(0d, back["own_type"]);
            }
            finally
            {
                // The thread's culture is restored even when an assertion fails, so later tests
                // run under the original culture.
                Thread.CurrentThread.CurrentCulture = culture;
                CardSteps.Uninstall(dir);
            }
        }
    }
}
