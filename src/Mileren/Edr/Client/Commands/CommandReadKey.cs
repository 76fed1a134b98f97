/*
 * Runs a dialog that reads the user's private key and certificate, and leaves the key in
 * KeyKeeper.PrivKey. Execute clears any held key and loads op_type into operationType before the
 * base flow runs. CreateForm sets the OK button so that it does not close the dialog by itself.
 * btnOK_Click calls frame.ReadKey and closes the dialog with OK only when the read succeeds.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using Mileren.MELREZA.Common;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Commands
{
    internal class CommandReadKey : CommandData
    {
        /// <summary>
        /// Set by CreateFrame and read by btnOK_Click; it stays null until CreateFrame has run.
        /// </summary>
        private FrameReadKey frame;

        /// <summary>
        /// Kept as a field so that btnOK_Click can close the dialog it belongs to.
        /// </summary>
        private DialogOkCancel dlg;
        /// <summary>
        /// The default window title. CommandServiceInteraction replaces it through FormHeader
        /// before it calls Execute.
        /// </summary>
        private string formHeader = "Зчитування особистого ключа та сертифікату";

        #region Конструктор

        public CommandReadKey(string aCaption, string aDescription) : base(aCaption, aDescription)
        {
            Name = "READ_KEY";
            ImageCode = "REG_FOLDER";
        }

        #endregion

        #region Атрибути

        public string FormHeader
        {
            get { return formHeader; }
            set { formHeader = value;}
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

            form.Text = FormHeader;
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
                // With the OK result set to None, pressing OK leaves the dialog open. Closing it
                // is left to btnOK_Click, after a successful key read.
                dlg.SetOkDialogResult(DialogResult.None);

                dlg.btnOK.Click += new EventHandler(btnOK_Click);
            }

            return form;
        }

        protected override FrameContainer CreateFrame()
        {
            frame = (FrameReadKey)Builder.CreateFrame(Name);

            return frame;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // If the read fails, the dialog stays open so the user can correct the parameters and
            // try again.
            if(frame != null && frame.ReadKey())
            {
                dlg.DialogResult = DialogResult.OK;
            }
        }

        protected override void DoCancelResult()
        {
            base.DoCancelResult();

            // A key may already be held when Cancel is pressed. In that case DataAdapter.Repeat is
            // cleared.
            if (KeyKeeper.PrivKey != null)
            {
                DataAdapter.Repeat = false;
            }
        }

        public override void Execute()
        {
            // A caller can test KeyKeeper.PrivKey after Execute: null means no key was read during
            // this run.
            KeyKeeper.PrivKey = null;
            if (ParamSet.Exists("op_type"))
            {
                // Double.Parse reads the value's string form, so a value that is not numeric
                // throws FormatException here.
                operationType = Double.Parse(ParamSet["op_type"].Value.ToString());
            }

            base.Execute();
        }
        #endregion
    }
}
