/*
 * Runs two card scenarios end to end through CardSteps, each installing a work folder, driving the
 * dialogs in order, accepting the card, reopening the single zip written and reading saved values
 * back, with the folder removed in finally. Operation 27 adds a successor through its own dialog
 * and reads it back by role from the successor list's documents. Operation 6 fills the property
 * manager block directly on the card and, after reopening, reads the text of its edit labels. Card
 * gives the most recently opened card window, which each step acts on.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.MELREZA.Common;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Termination cards: a legal entity's with its successors (operation 27) and a person's with
    /// the property manager (operation 6), each accepted into the work folder and opened again.
    /// </summary>
    public class TerminationCardTests
    {
        /// <summary>
        /// Application.OpenForms lists forms in opening order, so Last is the card window opened
        /// most recently; after Open this is the reopened card.
        /// </summary>
        private static DialogRegCards Card()
        {
            return Application.OpenForms.OfType<DialogRegCards>().Last();
        }

        [Fact]
        public void SuccessorAddedOnTheReorganizationCardIsSavedAndOpensAgain()
        {
            string dir = CardSteps.Install();
            try
            {
                // Steps in order: start the card, press Add on its successor list, fill and
                // confirm the successor dialog, then accept the card.
                CardSteps.Run(() => CardSteps.Start(27),
                    () => CardSteps.Add(CardSteps.Find<ListAssignees>(Card())),
                    () =>
                    {
                        // Dialog finds the open OK/Cancel dialog that hosts a FrameAssignee, the
                        // one Add just opened.
                        DialogOkCancel dialog = CardSteps.Dialog<FrameAssignee>();
                        FrameBlankAssignee successor = CardSteps.Find<FrameBlankAssignee>(dialog);
                        CardSteps.Type(successor, "code", "23456789");
                        CardSteps.Type(successor, "name", "ТОВ БЕТА");
                        dialog.btnOK.PerformClick();
                    },
                    () => Card().btnSome.PerformClick());

                // Single fails if accepting wrote no card or more than one.
                string card = Directory.GetFiles(dir, "*.zip").Single();
                Assert.StartsWith("RC.Legal_Entity_Stopping_by_reorganization_", Path.GetFileName(card));

                IDataClassCollection members = null;
                CardSteps.Run(() => CardSteps.Open(card),
                    () => members = CardSteps.Find<ListAssignees>(Card()).GetDocuments());
                // Members are filtered by the successor role; Single requires that exactly one was
                // saved.
                IDataClass saved = members.Find("Sbj_role", (int)SubjectRole.Assignee).Cast<IDataClass>().Single();
                Assert.Equal("23456789", saved["code"]);
                Assert.Equal("ТОВ БЕТА", saved["name"]);
            }
            finally
            {
                CardSteps.Uninstall(dir);
            }
        }

        [Fact]
        public void PropertyManagerOnTheDeathCardIsSavedAndOpensAgain()
        {
            string dir = CardSteps.Install();
            try
            {
                // One step is enough here: the manager block sits on the card itself, so it is
                // filled and the card accepted without any dialog.
                CardSteps.Run(() => CardSteps.Start(6),
                    () =>
                    {
                        // The manager's block starts empty, so the card leaves it out until it is filled.
                        FrameBlankPropertyManager manager = CardSteps.Find<FrameBlankPropertyManager>(Card());
                        // Fields are addressed by their data names; the values are checked again
                        // after reopening.
                        CardSteps.Type(manager, "last_name", "ШЕВЧЕНКО");
                        CardSteps.Type(manager, "first_middle_name", "ТАРАС ГРИГОРОВИЧ");
                        CardSteps.Type(manager, "code", "1234567890");
                        Card().btnSome.PerformClick();
                    });

                string card = Directory.GetFiles(dir, "*.zip").Single();
                Assert.StartsWith("RC.Physical_Person-businessman_Death_", Path.GetFileName(card));

                string name = null, code = null;
                CardSteps.Run(() => CardSteps.Open(card),
                    () =>
                    {
                        FrameBlankPropertyManager manager = CardSteps.Find<FrameBlankPropertyManager>(Card());
                        // Edit labels are matched by a Tag equal to the field name; only surname
                        // and code are compared after reopening.
                        name = CardSteps.Find<EditLabel>(manager, e => "last_name".Equals(e.Tag)).Text;
                        code = CardSteps.Find<EditLabel>(manager, e => "code".Equals(e.Tag)).Text;
                    });
                Assert.Equal("ШЕВЧЕНКО", name);
                Assert.Equal("1234567890", code);
            }
            finally
            {
                CardSteps.Uninstall(dir);
            }
        }
    }
}
