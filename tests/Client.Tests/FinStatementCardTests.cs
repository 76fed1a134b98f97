/*
 * Drives the financial statements card (operation 77) through its real forms with CardSteps. The
 * first test types a figure into the balance grid, sets the balance date, saves, then reopens the
 * saved archive and reads both values back. The second test confirms an empty card, then checks
 * the warning list and that no archive was written. Balance and Grid locate the balance frame on
 * the newest DialogRegCards and its grid. Each test installs a work folder and uninstalls it in
 * finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.Edr.Client.Messages;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// The financial statements (operation 77): a figure typed into the balance grid and the
    /// balance date are accepted into the work folder and come back when the card opens again; a
    /// card left without them is refused with the card's own messages.
    /// </summary>
    public class FinStatementCardTests
    {
        /// <summary>
        /// Selects the tab that holds the balance frame, so the frame's controls are on the shown
        /// page before a step uses them. The casts assume the frame sits directly in a TabPage
        /// inside a TabControl.
        /// </summary>
        private static FrameBlankFinBalance Balance()
        {
            // Last() picks the most recently opened card dialog.
            FrameBlankFinBalance balance = CardSteps.Find<FrameBlankFinBalance>(Application.OpenForms.OfType<DialogRegCards>().Last());
            TabPage page = (TabPage)balance.Parent;
            ((TabControl)page.Parent).SelectedTab = page;
            return balance;
        }

        private static DataGridView Grid(FrameBlankFinBalance balance)
        {
            // The grid is searched for inside listOfFinActiveReports, not across the whole frame.
            return CardSteps.Find<DataGridView>(balance.listOfFinActiveReports);
        }

        [Fact]
        public void BalanceFigureAndDateAreSavedAndOpenAgain()
        {
            string dir = CardSteps.Install();
            try
            {
                DateTime date = new DateTime(2025, 12, 31);
                bool committed = false;
                CardSteps.Run(() => CardSteps.Start(77),
                    () => Balance(),
                    () =>
                    {
                        // Typed as the user does: the grid's number cell parses the text on commit.
                        FrameBlankFinBalance balance = Balance();
                        DataGridView grid = Grid(balance);
                        grid.CurrentCell = grid.Rows[0].Cells["colFValue1"];
                        grid.BeginEdit(true);
                        grid.EditingControl.Text = "(1500,5)";
                        committed = grid.EndEdit();
                        balance.FinDate.Value = date;
                        Application.OpenForms.OfType<DialogRegCards>().Last().btnSome.PerformClick();
                    });
                Assert.True(committed);

                // Single() fails unless exactly one archive was written.
                string card = Directory.GetFiles(dir, "*.zip").Single();
                Assert.StartsWith("RC.FZ_", Path.GetFileName(card));

                // These are set inside the step lambda and read after Run returns.
                FIN_REPORTS_DATA line = null;
                object saved = null;
                CardSteps.Run(() => CardSteps.Open(card),
                    () =>
                    {
                        FrameBlankFinBalance balance = Balance();
                        line = (FIN_REPORTS_DATA)Grid(balance).Rows[0].DataBoundItem;
                        saved = balance.FinDate.Value;
                    });
                Assert.Equal(1500.5, line.Value1);
                // Replacing the comma makes the check independent of the decimal separator the
                // current culture writes.
                Assert.Equal("(1500.5)", line.FValue1.Replace(',', '.'));
                Assert.Equal(date, saved);
            }
            finally
            {
                CardSteps.Uninstall(dir);
            }
        }

        [Fact]
        public void BalanceWithoutFiguresOrDateIsRefusedWithTheCardsOwnMessages()
        {
            string dir = CardSteps.Install();
            try
            {
                string[] shown = null;
                // btnOK is pressed with nothing filled in. The next step reads every line of the
                // warning form's ListView.
                CardSteps.Run(() => CardSteps.Start(77),
                    () => Application.OpenForms.OfType<DialogRegCards>().Last().btnOK.PerformClick(),
                    () => shown = CardSteps.Find<ListView>(Application.OpenForms.OfType<WarningForm>().Last())
                        .Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                // The expected texts are the card's own message templates, filled with the section
                // names "Баланс" and "Баланс на".
                Assert.Contains(string.Format(MessageConsts.NoItemsInReport, "Баланс"), shown);
                Assert.Contains(string.Format(MessageConsts.NoDate, "Баланс на"), shown);
                // A refused card must leave no archive in the work folder.
                Assert.Empty(Directory.GetFiles(dir, "*.zip"));
            }
            finally
            {
                CardSteps.Uninstall(dir);
            }
        }
    }
}
