/*
 * Drives the card dialogs through CardSteps: each test installs a work folder, runs UI steps in
 * order and uninstalls the folder in finally even when an assert fails. The first test starts
 * operation 19, adds a branch through its dialog, accepts the card, takes the single zip it
 * writes, reopens it and reads the branch back from the branch list's documents. The second checks
 * that the address test accepts the cached id of one country, rejects another and rejects null.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;
using Mileren.Edr.Client;
using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.MELREZA.Common;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace Client.Tests
{
    /// <summary>
    /// The card of a new standalone branch (operation 19): the branch is added in its own dialog
    /// (FrameCardStandaloneBranchEdit), the card is accepted into the work folder and opens again.
    /// </summary>
    public class StandaloneBranchCardTests
    {
        [Fact]
        public void BranchAddedOnTheCardIsSavedAndOpensAgain()
        {
            // Install returns the work folder into which accepted cards are written; the same path
            // goes back to Uninstall.
            string dir = CardSteps.Install();
            try
            {
                bool addKinds = false, addSigners = false;
                // Run takes the steps in order, each acting on what the previous one opened: the
                // list on the newest card window, then the branch dialog that Add opened, then the
                // card again to accept it.
                CardSteps.Run(() => CardSteps.Start(19),
                    () => CardSteps.Add(CardSteps.Find<StandaloneBranchList>(Application.OpenForms.OfType<DialogRegCards>().Last())),
                    () =>
                    {
                        DialogOkCancel dialog = CardSteps.Dialog<FrameCardStandaloneBranchEdit>();
                        FrameBlankStandaloneBranch branch = CardSteps.Find<FrameBlankStandaloneBranch>(dialog);
                        CardSteps.Type(branch, "code", "23456789");
                        CardSteps.Type(branch, "name", "ФІЛІЯ ЛЬВІВ");
                        // A new branch gets its own activity kinds and signers.
                        addKinds = (CardSteps.Find<ListOfSubjectActivities>(dialog).AllowedActions & AllowedActions.Add) != 0;
                        addSigners = (CardSteps.Find<SignerList>(dialog).AllowedActions & AllowedActions.Add) != 0;
                        dialog.btnOK.PerformClick();
                    },
                    () => Application.OpenForms.OfType<DialogRegCards>().Last().btnSome.PerformClick());
                Assert.True(addKinds && addSigners);

                // Single fails if accepting wrote no card or more than one.
                string card = Directory.GetFiles(dir, "*.zip").Single();
                Assert.StartsWith("RC.Legal_Entity_Creation_separated_subsection_", Path.GetFileName(card));

                IDataClassCollection branches = null;
                CardSteps.Run(() => CardSteps.Open(card),
                    () => branches = CardSteps.Find<StandaloneBranchList>(Application.OpenForms.OfType<DialogRegCards>().Last()).GetDocuments());
                // The branch list holds exactly one document; its Members collection is filtered
                // by role to the one branch member, whose code and name must match what was typed.
                IDataClass saved = (branches.Cast<IDataClass>().Single()["Members"] as IDataClassCollection)
                    .Find("Sbj_role", (int)SubjectRole.StandaloneBranch).Cast<IDataClass>().Single();
                Assert.Equal("23456789", saved["code"]);
                Assert.Equal("ФІЛІЯ ЛЬВІВ", saved["name"]);
            }
            finally
            {
                CardSteps.Uninstall(dir);
            }
        }

        [Fact]
        public void OnlyTheCacheCountryIdOfUkraineIsAUkrainianAddress()
        {
            string dir = CardSteps.Install();
            try
            {
                // Ids are looked up by name in the dictionary cache and converted to double, the
                // type IsUkrainianAddress is called with here.
                double ukraine = Convert.ToDouble(DataAdapter.GetDictInstance("CL_STATE", "УКРАЇНА")["Id"]);
                double poland = Convert.ToDouble(DataAdapter.GetDictInstance("CL_STATE", "ПОЛЬЩА")["Id"]);
                Assert.True(Mileren.MELREZA.Common.Globals.Consts.IsUkrainianAddress(ukraine));
                Assert.False(Mileren.MELREZA.Common.Globals.Consts.IsUkrainianAddress(poland));
                Assert.False(Mileren.MELREZA.Common.Globals.Consts.IsUkrainianAddress(null));
            }
            finally
            {
                CardSteps.Uninstall(dir);
            }
        }
    }
}
