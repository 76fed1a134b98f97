/*
 * Signs every file in the "Files" parameter with the private key. If KeyKeeper.PrivKey is already
 * set, Execute shows no dialog: it builds the form and frame, marks the result as OK and calls
 * DoOkResult itself. Otherwise the base flow shows the key-reading dialog, whose OK button closes
 * it only after frame.ReadKey succeeds. DoOkResult then signs each file's full_name through the
 * frame and reports success only if every file was signed. Execute parses op_type before any
 * CreateFrame call, so the frame receives the current operationType.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Commands
{
    internal class CommandReadSign : CommandData
    {
        #region Атрибути

        /// <summary>
        /// Assigned by CreateFrame. Both btnOK_Click and DoOkResult use it for the key read and the
        /// signing.
        /// </summary>
        private FrameReadKey frame;
        private DialogOkCancel dlg;

        #endregion

        #region Конструктор

        public CommandReadSign(string aCaption, string aDescription) : base(aCaption, aDescription)
        {
            Name = "READ_SIGN";
            ImageCode = "REG_FOLDER";
        }

        #endregion
        
        #region Методи

        protected override DialogBase CreateForm()
        {
            DialogBase form = (DialogBase)Builder.CreateForm(Name);

            StringBuilder sbCaption = new StringBuilder();
            sbCaption.Append("Зчитування особистого ключа та сертифікату.\r\n");
            sbCaption.Append("Встановіть носій з особистим ключем у пристрій зчитування,\r\n");
            sbCaption.Append("вкажіть його параметри та пароль захисту ключа\r\n");

            form.Text = "Зчитування особистого ключа та сертифікату";
            form.Caption = sbCaption.ToString();
            form.MaximizeBox = false;
            form.BackColor = Color.Azure;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;

            dlg = form as DialogOkCancel;
            if (dlg != null)
            {
                dlg.SetOkText("Зчитати");
                dlg.SetCancelText("Вiдміна");
                dlg.OnlyOneButton = false;
                // The OK result None keeps the dialog open until btnOK_Click sets OK after a
                // successful ReadKey.
                dlg.SetOkDialogResult(DialogResult.None);

                dlg.btnOK.Click += new EventHandler(btnOK_Click);
            }

            return form;
        }

        protected override FrameContainer CreateFrame()
        {
            frame = (FrameReadKey)Builder.CreateFrame(Name);

            // operationType must already be parsed from op_type, which Execute does before either
            // path creates the frame.
            frame.ParamSet.Add(new Param("op_type", operationType), true);

            return frame;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if(frame != null && frame.ReadKey())
            {
                dlg.DialogResult = DialogResult.OK;
            }
        }

        protected override void DoOkResult()
        {
            base.DoOkResult();

            // Nothing is signed when there is no frame or no "Files" parameter.
            if (frame != null && ParamSet.Exists("Files"))
            {
               Boolean IsSign = false;
               Boolean AllSigned = true;
               using (CursorStack cs = new CursorStack())
               {
                   foreach (IDataClass data in ParamSet["Files"].Value as IDataClassCollection)
                   {
                       // IsSign keeps the result of the last file; AllSigned records whether
                       // every file was signed, so the message below reflects all of them.
                       IsSign = frame.SignFile(data["full_name"].ToString());
                       AllSigned = AllSigned && IsSign;
                   }

                   // With an empty file list the loop never runs and IsSign stays false, so no
                   // success message appears. For example, with three files where the second
                   // fails, AllSigned becomes false and the message is suppressed.
                   if (IsSign && AllSigned)
                   {
                       MessageOk ok = new MessageOk("Файли підписано");
                       ok.Show();
                   }
               }
            }
        }

        protected override void DoCancelResult()
        {
            base.DoCancelResult();

            if (KeyKeeper.PrivKey != null)
            {
                DataAdapter.Repeat = false;
            }
        }

        public override void Execute()
        {
            if (ParamSet.Exists("op_type"))
            {
                operationType = Double.Parse(ParamSet["op_type"].Value.ToString());
            }
            
            // A key read earlier is reused, so the user is not asked for the key again.
            if (KeyKeeper.PrivKey != null)
            {
                // The form is never shown. Calling CreateForm still assigns dlg, and CreateFrame
                // assigns the frame that DoOkResult signs with.
                CreateForm();
                CreateFrame();

                // Setting FormResult to OK matches the state after a dialog closed with OK, before
                // the same OK handling runs.
                FormResult = DialogResult.OK;
                DoOkResult();
            }
            else
            base.Execute();
        }
        #endregion
    }
}
