/*
 * Drives the program's modal dialogs from inside their own message loops. Drive shows a form and
 * runs each scripted step on a WinForms timer tick, so a step can click buttons, ask to close or
 * open more windows while ShowDialog is blocking. LoggingFrame is attached to each dialog and
 * records every result the dialog asks it to accept. The assertions can then compare the order of
 * those requests with the result ShowDialog returned. The last test nests a second timer inside a
 * step to reach the warnings window, which runs its own modal loop.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Messages;
using Mileren.MELREZA.Common;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// The modal dialogs that host a frame: buttons as Customizer sets them, closing only with the
    /// frame's consent, and the warnings list.
    /// </summary>
    public class DialogTests
    {
        /// <summary>Frame that logs what it is asked and refuses the first few requests.</summary>
        private class LoggingFrame : FrameBase
        {
            /// <summary>
            /// Number of requests still to refuse. It drops on every call, so with 1 the first
            /// request is refused and every later one is accepted.
            /// </summary>
            public int Refuse;
            public string Log = "";
            public override bool AreYouReady(DialogResult dr)
            {
                Log += dr + ";";
                // Compares before decrementing: with Refuse = 1 the first call sees 1 and refuses,
                // and the second sees 0 and agrees. Ignore is refused whatever the counter holds.
                return Refuse-- <= 0 && dr != DialogResult.Ignore;
            }
            /// <summary>
            /// Raises the frame's own close request, which the hosting dialog answers by asking
            /// AreYouReady.
            /// </summary>
            public void Want(DialogResult dr) { OnWantClose(dr); }
        }

        /// <summary>Shows the dialog and runs each step on its own timer tick inside its loop.</summary>
        private static DialogResult Drive(Form form, params Action[] steps)
        {
            // Index of the next step, shared by the tick handler across ticks.
            int i = 0;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += delegate
            {
                // Stopped while a step runs, so a step that opens a nested modal window is not
                // entered again from that window's loop.
                timer.Stop();
                // Once every step has run, a form still open is closed so that ShowDialog returns
                // and the test cannot hang; a form that a step already closed is left alone.
                if (i < steps.Length)
                {
                    steps[i++]();
                    // Restarted only after the step returns, so the next step runs on a later tick
                    // of the same loop.
                    timer.Start();
                }
                else if (form.Visible)
                    form.Close();
            };
            timer.Start();
            // The timer is disposed even when ShowDialog throws, so no stray tick reaches a later
            // test.
            try { return form.ShowDialog(); }
            finally { timer.Dispose(); }
        }

        [Fact]
        public void CardDialogButtonsFollowCustomizerAndCloseOnlyWhenTheFrameAgrees()
        {
            // Refuse = 1 makes the first Yes fail, so a second click is needed to close.
            LoggingFrame frame = new LoggingFrame { Size = new Size(472, 279), Refuse = 1 };
            using (DialogRegCards form = new DialogRegCards("Реєстраційна картка", "Заповнення реєстраційної картки"))
            {
                Customizer.ApplyStyle(form, "FILL_CARD");
                form.AttachFrame = frame;
                bool open1 = false, open2 = false;
                // Trace: the first click asks Yes and is refused (counter 1 to 0). The frame's
                // Ignore request is logged and refused. The last click asks Yes again and is
                // accepted, giving the log Yes;Ignore;Yes; and the result Yes.
                DialogResult result = Drive(form,
                    () => form.btnSome.PerformClick(),          // refused by the frame
                    () => { open1 = form.Visible; frame.Want(DialogResult.Ignore); },   // check button
                    () => { open2 = form.Visible; form.btnSome.PerformClick(); });

                Assert.True(open1 && open2);
                Assert.Equal(DialogResult.Yes, result);
                Assert.Equal("Yes;Ignore;Yes;", frame.Log);
                // The style sets the accept button and the captions, and attaching the frame keeps
                // the frame's size.
                Assert.Same(form.btnSome, form.AcceptButton);
                Assert.Equal("Прийняти", form.btnOK.Text);
                Assert.Equal("Відмовити", form.btnSome2.Text);
                Assert.Equal(frame.Size, form.AttachFrame.Size);
            }
        }

        [Fact]
        public void StyledResultsReachTheCallerAndTheCloseBoxAsksForCancel()
        {
            // New documents: OK accepts with Yes, the third button refuses with No.
            using (Dialog3Buttons docs = new Dialog3Buttons())
            {
                Customizer.ApplyStyle(docs, "CREATE_DOCS");
                docs.AttachFrame = new LoggingFrame();
                // The same dialog is shown twice. The default frame refuses nothing but Ignore, so
                // each button's styled result reaches the caller directly.
                Assert.Equal(DialogResult.No, Drive(docs, () => docs.btnSome.PerformClick()));
                Assert.Equal(DialogResult.Yes, Drive(docs, () => docs.btnOK.PerformClick()));
            }

            // View only: the frame's OK request finds no button; the close box is a Cancel the
            // frame may refuse.
            LoggingFrame frame = new LoggingFrame { Refuse = 1 };
            using (DialogOkCancel view = new DialogOkCancel("Адреса", "Перегляд адреси", ""))
            {
                view.AttachFrame = frame;
                // Set after the frame is attached. With one button, the frame's OK request has
                // nothing to press, so OK never appears in the log.
                view.OnlyOneButton = true;
                bool open = false;
                // Trace: the OK request is dropped. The first Close asks Cancel and is refused
                // (counter 1 to 0). The second Close asks Cancel again and closes, so the log
                // holds two Cancels.
                DialogResult result = Drive(view,
                    () => frame.Want(DialogResult.OK),
                    () => view.Close(),
                    () => { open = view.Visible; view.Close(); });
                Assert.True(open);
                Assert.Equal(DialogResult.Cancel, result);
                Assert.Equal("Cancel;Cancel;", frame.Log);
            }
        }

        [Fact]
        public void OkWithoutResultClosesOnlyThroughTheCallersHandler()
        {
            // The read-key commands: OK reads first and sets the result itself.
            LoggingFrame frame = new LoggingFrame();
            using (DialogOkCancel form = new DialogOkCancel("Ключ", "Зчитування ключа", ""))
            {
                // With no result on OK, the button alone never closes the form; closing waits
                // until the handler below sets DialogResult.
                form.SetOkDialogResult(DialogResult.None);
                int clicks = 0;
                // The first click only counts. The second sets OK, which is the single moment the
                // frame is asked, hence the log OK;.
                form.btnOK.Click += delegate { if (++clicks == 2) form.DialogResult = DialogResult.OK; };
                form.AttachFrame = frame;
                bool open = false;
                DialogResult result = Drive(form,
                    () => form.btnOK.PerformClick(),
                    () => { open = form.Visible; form.btnOK.PerformClick(); });
                Assert.True(open);
                Assert.Equal(DialogResult.OK, result);
                Assert.Equal("OK;", frame.Log);
            }
        }

        [Fact]
        public void MessageClosesWithEnterAsWithAClick()
        {
            using (MessageOk message = new MessageOk("Файли підписано"))
            {
                bool open = true;
                // Visible is read in the same tick, right after the click, so the assertion
                // requires the accept button to close the message at once.
                Drive(message, () => { message.AcceptButton.PerformClick(); open = message.Visible; });
                Assert.False(open);
            }
        }

        [Fact]
        public void WarningsListActivatesTheControlItsErrorPointsAt()
        {
            // The frame holds a tab control whose second page carries a FrameData tagged PASSPORT
            // with a text box tagged NUM, matching the first error's path PASSPORT.NUM.
            FrameBase frame = new FrameBase { Size = new Size(400, 200) };
            TabControl tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.TabPages.Add("Загальні");
            tabs.TabPages.Add("Паспорт");
            FrameData passport = new FrameData { Tag = "PASSPORT", Dock = DockStyle.Fill };
            TextBox number = new TextBox { Tag = "NUM" };
            passport.Controls.Add(number);
            tabs.TabPages[1].Controls.Add(passport);
            frame.Controls.Add(tabs);

            IDataClassCollection warnings = new DataClassCollection();
            warnings.Add(new ERROR { Err_code = -20001, Err_message = "Не вказано номер паспорта", Ctl_path = "PASSPORT.NUM" });
            // The second warning has no control path and has Skipping set; the list is still
            // expected to show both rows.
            warnings.Add(new ERROR { Err_code = -20003, Err_message = "Попередження", Skipping = 1 });

            int rows = 0;
            Color activated = Color.Empty;
            using (DialogOkCancel form = new DialogOkCancel("Картка", "Перевірка", ""))
            {
                form.AttachFrame = frame;
                // The step opens the warnings window, which blocks in its own loop, so a second
                // timer started inside the step inspects that window and closes it.
                Drive(form, () =>
                {
                    Timer inList = new Timer { Interval = 300 };
                    inList.Tick += delegate
                    {
                        inList.Stop();
                        // The loop stops right after closing the warnings window, since Close
                        // changes Application.OpenForms while it is being enumerated.
                        foreach (Form open in Application.OpenForms)
                        {
                            ListView list = open is WarningForm ? (ListView)open.Controls["listWarnings"] : null;
                            if (list == null) continue;
                            rows = list.Items.Count;
                            list.Items[0].Selected = true;
                            // ListView has no public click, so its protected OnClick is invoked by
                            // reflection after the first row is selected, as a user's click on
                            // that row would do.
                            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                                .Invoke(list, new object[] { EventArgs.Empty });
                            // Read before the window closes, while the error's mark is still on
                            // the text box.
                            activated = number.ForeColor;
                            open.Close();
                            break;
                        }
                    };
                    inList.Start();
                    WarningForm.ShowWarnings(form, warnings);
                });
            }
            Assert.Equal(2, rows);
            Assert.Equal(1, tabs.SelectedIndex);
            Assert.Equal(Color.Red, activated);
            // Closing the dialog takes the marks back.
            Assert.Equal(Color.Black, number.ForeColor);
        }
    }
}
