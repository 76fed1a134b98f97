/*
 * Serves two commands from one class: "GET_STATE" shows a receipt view, and "SEND_ACCOST" shows a
 * send frame. The constructor picks Name from the caption, and CreateForm and CreateFrame branch
 * on that Name. Each frame gets a copy of the command's parameters and then loads its arguments
 * from them. For SEND_ACCOST, Execute first requires the file in "FILE" to carry certificates and
 * signatures. It then runs the READ_KEY command until a key is held, and returns if none is read.
 * Last, op_type is parsed, and the base flow is skipped when operationType is 81.
 */
using Mileren.MELREZA.Common;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.Edr.Client.DataObjects;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Mileren.Edr.Client.Commands
{
    internal class CommandServiceInteraction : CommandData
    {
        private FrameBlankViewReciept frameView;
        private FarmeBlankSendAccost frameSend;
        private DialogOkCancel dlg;

        #region Конструктор

        public CommandServiceInteraction(string aCaption, string aDescription) : base(aCaption, aDescription)
        {
            // A caption matching neither case leaves Name as the base set it. CreateFrame then
            // returns null.
            switch (aCaption)
            {
                case "Перевірка відправлення":
                    Name = "GET_STATE";
                    break;

                case "Відправлення звернення":
                    Name = "SEND_ACCOST";
                    break;
            }

            ImageCode = "REG_FOLDER";
        }
        #endregion
        
        #region Методи

        protected override DialogBase CreateForm()
        {
            DialogBase form = (DialogBase)Builder.CreateForm(Name);
            if (Name == "GET_STATE")
                form.Text = "Перевірка відправлення";
            if (Name == "SEND_ACCOST")
                form.Text = "Відправлення звернення";

            form.MaximizeBox = false;
            form.BackColor = Color.Azure;
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.BeautyStyle = false;
            form.VisibleLeftPanel = false;
            form.VisibleBottomPanel = false;
            dlg = form as DialogOkCancel;
            if (dlg != null)
            {
                // A single button labelled to close. With the OK result set to None, the OK button
                // does not close the dialog.
                dlg.OnlyOneButton = true;
                dlg.SetCancelText("Закрити");
                dlg.SetOkDialogResult(DialogResult.None);
            }

            return form;
        }

        protected override FrameContainer CreateFrame()
        {
            if (Name == "GET_STATE")
            {
                frameView = (FrameBlankViewReciept)Builder.CreateFrame(Name);
                // Clearing before merging leaves the frame with only this command's parameters.
                // LoadArguments runs after the merge, so it reads them.
                frameView.ParamSet.Clear();
                frameView.ParamSet.Merge(ParamSet);
                frameView.LoadArguments();
                return frameView;
            }
            if (Name == "SEND_ACCOST")
            {
                frameSend = (FarmeBlankSendAccost)Builder.CreateFrame(Name);
                frameSend.ParamSet.Clear();
                frameSend.ParamSet.Merge(ParamSet);
                frameSend.LoadArguments();
                return frameSend;
            }
            // Reached only when Name is neither of the two known values.
            return null;
        }

        public override void Execute()
        {
           if (Name == "SEND_ACCOST")
            {
                // If "FILE" does not hold an IDataClass, FileName becomes empty. GetCertificates
                // is still called with the empty name.
                IDataClass data = ParamSet["FILE"].Value as IDataClass;
                String FileName = (data == null) ? string.Empty : data["full_name"].ToString();
                OblaNo.ICertificate[] array = DataAdapter.GetCertificates(FileName);

                // A null or empty certificate list stops the send before any key is requested.
                if(array == null || array.Length < 1)
                {
                    MessageOk ok = new MessageOk("Файл фінансової звітності не містить жодного цифрового підпису");
                    ok.Show();
                    return;
                }
                else
                {
                    // The signature check runs only when a file name was given. With an empty
                    // name, a non-empty certificate list is enough to continue.
                    if (!string.IsNullOrEmpty(FileName) && !DataAdapter.HasSigns(array, false))
                    {
                        MessageOk ok = new MessageOk("Файл фінансової звітності не містить цифрового підпису");
                        ok.Show();
                        return;
                    }
                    else
                    {
                        // Each pass builds a new READ_KEY command, whose Execute first clears the
                        // held key. If no key is held afterwards, the user cancelled or the read
                        // failed, and the send is abandoned. So the loop ends after one pass, by
                        // return or with a key.
                        while (KeyKeeper.PrivKey == null)
                        {
                            CommandReadKey cmd = (CommandReadKey)Builder.CreateCommand("READ_KEY");
                            cmd.FormHeader = "Зчитування особистого ключа для шифрування";
                            if (!cmd.ParamSet.Exists("OPERATION"))
                            {
                                // The value 82 is stored as a long. CommandReadKey.Execute parses
                                // it into its own operationType through Double.Parse.
                                cmd.ParamSet.Add("op_type", 82L);
                            }
                            cmd.Execute();
                            if (KeyKeeper.PrivKey == null)
                                return;
                        }
                    }
                }

            }
           if (ParamSet.Exists("op_type"))
            {
                operationType = Double.Parse(ParamSet["op_type"].Value.ToString());
            }
            // When operationType is 81 nothing further runs. Any other value, including one left
            // over when op_type is absent, runs the base flow.
            if (operationType != 81)
            base.Execute();
        }
        #endregion
    }
}
