/*
 * Drives the card for operation 30 through its real forms. It adds one predecessor from the
 * PredecessorsList add dialog, types a code and name, confirms, and saves the card with btnSome.
 * It then reopens the saved archive and reads the list's documents back. The predecessor is picked
 * out by its Predecessor role, so other members in the list do not affect the check. The work
 * folder is installed first and uninstalled in finally.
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
    /// The registration card of a legal entity formed by reorganisation (operations 30–33,
    /// FrameCardLegalSubjectPredecessor): its predecessors are added in their own dialog
    /// (FramePredecessor), saved with the card and shown again when it opens.
    /// </summary>
    public class PredecessorCardTests
    {
        [Fact]
        public void PredecessorAddedOnTheCardIsSavedAndOpensAgain()
        {
            string dir = CardSteps.Install();
            try
            {
                CardSteps.Run(() => CardSteps.Start(30),
                    () => CardSteps.Add(CardSteps.Find<PredecessorsList>(Application.OpenForms.OfType<DialogRegCards>().Last())),
                    () =>
                    {
                        DialogOkCancel dialog = CardSteps.Dialog<FramePredecessor>();
                        CardSteps.Type(dialog, "code", "11223344");
                        CardSteps.Type(dialog, "name", "СТАРЕ ТОВ");
                        dialog.btnOK.PerformClick();
                    },
                    () => Application.OpenForms.OfType<DialogRegCards>().Last().btnSome.PerformClick());

                string card = Directory.GetFiles(dir, "*.zip").Single();
                // This file-name prefix is the one operation 30 produces.
                Assert.StartsWith("RC.Legal_Entity_Reorganization_by_separation_", Path.GetFileName(card));

                // The list is captured inside the step and examined after Run returns.
                IDataClassCollection members = null;
                CardSteps.Run(() => CardSteps.Open(card),
                    () => members = CardSteps.Find<PredecessorsList>(Application.OpenForms.OfType<DialogRegCards>().Last()).GetDocuments());
                // Single() fails unless exactly one member has the Predecessor role.
                IDataClass predecessor = members.Find("Sbj_role", (int)SubjectRole.Predecessor).Cast<IDataClass>().Single();
                Assert.Equal("11223344", predecessor["code"]);
                Assert.Equal("СТАРЕ ТОВ", predecessor["name"]);
            }
            finally
            {
                CardSteps.Uninstall(dir);
            }
        }
    }
}
