using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Mileren.Edr.Client;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Xunit;
using ZipLibrary;

namespace Client.Tests
{
    /// <summary>
    /// Sending a signed card to the register (SEND_ACCOST) and reading its state (GET_STATE) as the work-folder
    /// page runs them: the commands of Data\Commands.xml with the selected card, their dialogs driven as a user
    /// does, against the web-service stand-in; errors reach the program's own error dialog.
    /// </summary>
    public class SendCardTests : IClassFixture<EdrRkServiceFixture>, IDisposable
    {
        private const string Code = "12345678";
        private readonly List<string> folders = new List<string>();

        static SendCardTests()
        {
            // Under a test runner the install folder (Data\*.xml for Builder) is the registry's Location.
            Globals.IsNUnitRunned = true;
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\edrRkClient"))
                key.SetValue("Location", AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/') + "\\");
            string store = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Certificates");
            Directory.CreateDirectory(store);
            File.Copy(Path.Combine(EdrRkServiceFixture.Keys, "ivanenko.cer"), Path.Combine(store, "ivanenko.cer"), true);
            DataAdapter.SignLibrary.CertificateStorage.Refresh();
        }

        public SendCardTests(EdrRkServiceFixture service)
        {
            // The key READ_KEY leaves: the sender's envelope and the card's signature are made with it.
            KeyKeeper.PrivKey = DataAdapter.SignLibrary.KeyCarriers.FindKeyCarrier("Файлова система (каталог Keys)", "ivanenko").ReadPrivateKey("", "Test1234");
        }

        public void Dispose()
        {
            folders.ForEach(folder => Directory.Delete(folder, true));
        }

        /// <summary>
        /// A card in a new work folder, signed by READ_SIGN's own code unless unsigned; the row the page
        /// lists for it.
        /// </summary>
        private FileObject Card(string text, bool sign)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            folders.Add(dir);
            string xml = Path.Combine(dir, "FR2L04_" + Code + ".xml"), card = Path.Combine(dir, "FR2L04_" + Code + ".zip");
            File.WriteAllText(xml, "<root><SUBJECT><members><SUBJECT_DATA><code>" + Code + "</code><name>" + text + "</name></SUBJECT_DATA></members></SUBJECT></root>");
            ZipUtils.PackFiles(new[] { xml }, card);
            File.Delete(xml);
            if (sign)
            {
                FrameReadKey frame = new FrameReadKey();
                frame.ParamSet.Add(new Param("op_type", 81.0), true);
                Assert.True(frame.SignFile(card));
            }
            ParamCollection folder = new ParamCollection();
            folder.Add(DataAdapter.WorkFolder, dir);
            return (FileObject)DataAdapter.LoadFiles(folder)[0];
        }

        /// <summary>
        /// Runs a command from the page (op_type and the selected card, as ActionDataModule passes them).
        /// While it runs, its dialog is handed to <paramref name="dialog"/> (closed when that returns true),
        /// and every message window over it (a question, a notice, the error dialog) is read into
        /// <paramref name="messages"/>, shown to <paramref name="dialog"/>, then answered with
        /// <paramref name="answer"/>.
        /// </summary>
        private static void Run(string code, double opType, FileObject card, Func<Form, bool> dialog, List<string> messages, DialogResult answer)
        {
            ICommand command = Builder.CreateCommand(code);
            command.ParamSet.Add("op_type", opType);
            command.ParamSet.Add(Consts.ParamFile, card);
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += delegate
            {
                Form[] forms = new Form[Application.OpenForms.Count];
                ((ICollection)Application.OpenForms).CopyTo(forms, 0);
                Form main = Array.Find(forms, f => f is DialogBase), message = Array.Find(forms, f => f is MessageBase);
                if (message != null)
                    messages.Add(Texts(message));
                if (main != null && dialog(main) && message == null)
                    main.Close();
                if (message != null && message.Modal)
                    message.DialogResult = message is Question ? answer : DialogResult.OK;
                else if (message != null)
                    message.Close();
            };
            timer.Start();
            try
            {
                command.Execute();
                for (int i = 0; i < 5; i++)
                {
                    Thread.Sleep(100);
                    Application.DoEvents();
                }
            }
            finally
            {
                timer.Dispose();
            }
        }

        /// <summary>
        /// Clicks a button of the dialog as the user does, on the dialog's own loop; what it throws goes
        /// to the program's error dialog, as Program.Main has it.
        /// </summary>
        private static void Click(Form form, string button, Action after)
        {
            Button bt = (Button)form.Controls.Find(button, true)[0];
            form.BeginInvoke((MethodInvoker)delegate
            {
                try
                {
                    bt.PerformClick();
                }
                catch (Exception ex)
                {
                    MessageExceptionBase.ShowException(ex);
                }
                after();
            });
        }

        /// <summary>The receipt a dialog shows: number, code, state and messages.</summary>
        private static string[] Receipt(Form form, string name)
        {
            Control receipt = form.Controls.Find(name, true)[0];
            List<string> fields = new List<string>();
            foreach (string field in new[] { "lbAccountId", "lbCode", "lbState" })
                fields.Add(receipt.Controls.Find(field, true)[0].Text);
            foreach (object message in ((ListBox)receipt.Controls.Find("messagesList", true)[0]).Items)
                fields.Add(message.ToString());
            return fields.ToArray();
        }

        private static string Texts(Control control)
        {
            StringBuilder text = new StringBuilder(control.Text);
            foreach (Control child in control.Controls)
                text.Append(" ").Append(Texts(child));
            return text.ToString();
        }

        [Fact]
        public void SignedCardIsSentWithItsReceiptShownAndItsStateReadBack()
        {
            FileObject card = Card(Guid.NewGuid().ToString("N"), true);
            Assert.Equal("Підписаний (1)", card.Status);

            List<string> messages = new List<string>();
            string[] sent = null;
            bool clicked = false, done = false;
            Run("SEND_ACCOST", 83, card, delegate(Form form)
            {
                if (!clicked)
                {
                    clicked = true;
                    Assert.Equal(card.Full_name, form.Controls.Find("lbFile", true)[0].Text);
                    Click(form, "btCheck", delegate { done = true; });
                }
                if (!done)
                    return false;
                sent = Receipt(form, "reciept");
                return true;
            }, messages, DialogResult.No);

            Assert.Single(messages);
            Assert.Contains("Звернення відправлено.", messages[0]);
            Assert.False(string.IsNullOrEmpty(sent[0]));
            Assert.Equal(new[] { Code, "Прийнято до розгляду" }, new[] { sent[1], sent[2] });

            string[] state = null;
            messages.Clear();
            clicked = done = false;
            Run("GET_STATE", 84, card, delegate(Form form)
            {
                if (!clicked)
                {
                    clicked = true;
                    form.Controls.Find("grSearchParams", true)[0].Controls["lbAccountId"].Text = sent[0];
                    Click(form, "btCheck", delegate { done = true; });
                }
                if (!done)
                    return false;
                state = Receipt(form, "result");
                return true;
            }, messages, DialogResult.No);

            Assert.Empty(messages);
            Assert.Equal(sent, state);
        }

        [Fact]
        public void UnsignedAndTamperedCardsAreRefused()
        {
            // An unsigned card: the command itself refuses it, no dialog opens.
            List<string> messages = new List<string>();
            bool shown = false;
            Run("SEND_ACCOST", 83, Card("unsigned", false), delegate { shown = true; return true; }, messages, DialogResult.No);
            Assert.False(shown);
            Assert.Single(messages);
            Assert.Contains("не містить жодного цифрового підпису", messages[0]);

            // A card changed after signing: the service's check shows why, the user is asked whether to send
            // anyway; sending it is refused with the service's text in the error dialog and the receipt is empty.
            FileObject card = Card("tampered", true);
            Hashtable parts = DataAdapter.SplitData(File.ReadAllBytes(card.Full_name), DataAdapter.SplitDataType.All);
            string xml = Path.Combine(card.Directory_name, "FR2L04_" + Code + ".xml"), isf = Path.Combine(card.Directory_name, "FR2L04_" + Code + ".isf");
            File.WriteAllText(xml, Encoding.UTF8.GetString((byte[])parts["Data"]).Replace("tampered", "changed"));
            File.WriteAllBytes(isf, (byte[])parts["Signs"]);
            ZipUtils.PackFiles(new[] { isf, xml }, card.Full_name);

            foreach (DialogResult answer in new[] { DialogResult.No, DialogResult.Yes })
            {
                messages.Clear();
                string[] check = null, after = null;
                bool clicked = false, done = false;
                Run("SEND_ACCOST", 83, card, delegate(Form form)
                {
                    if (!clicked)
                    {
                        clicked = true;
                        Click(form, "btCheck", delegate { done = true; });
                    }
                    if (check == null && messages.Count > 0)
                        check = Receipt(form, "reciept");
                    if (!done)
                        return false;
                    after = Receipt(form, "reciept");
                    return true;
                }, messages, answer);

                Assert.StartsWith("Підпис 1 недійсний", check[3]);
                Assert.Contains("Ви впевнені, що бажаєте відправити звіт?", messages[0]);
                if (answer == DialogResult.No)
                {
                    Assert.Single(messages);
                    Assert.Equal(check, after);
                }
                else
                {
                    Assert.Equal(2, messages.Count);
                    Assert.Contains("Підпис 1 недійсний", messages[1]);
                    Assert.Equal(new[] { "", "", "" }, after);
                }
            }
        }
    }
}
