/*
 * Shows who signed a file. Execute builds the form and frame itself and takes the first non-null
 * entry in "Files". It reads that entry's signers through SignFile and, if any are returned, shows
 * them modally. No later entry is processed. SignFile gets the signature block and the data part
 * from DataAdapter. It parses the block as a 2-byte certificate count followed by length-prefixed
 * certificates. For each certificate it fills a CertificateInfo with subject fields, serial,
 * issuer, stamp flag, validity and timestamp. A COM error from the library is recorded on that
 * entry; any other error is shown to the user.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using OblaNo;
using Mileren.MELREZA.Common;
using Mileren.MELREZA.Common.Parameters;
using Mileren.Edr.Client.Forms;
using Mileren.Edr.Client.Frames;
using Mileren.Edr.Client.DataObjects;

using System.Runtime.InteropServices;

namespace Mileren.Edr.Client.Commands
{
    public class CommandVerifySigners : CommandData
    {
        #region Атрибути

        /// <summary>
        /// Assigned by CreateFrame. Execute reaches it through mForm.AttachFrame rather than
        /// through this field.
        /// </summary>
        private FrameCertificateInfo frame;
        #endregion

        #region Конструктор

        public CommandVerifySigners(string aCaption, string aDescription) : base(aCaption, aDescription)
        {
            Name = "VERIFY_SIGNERS";
            ImageCode = "REG_FOLDER";
        }

        #endregion
        
        #region Методи

        protected override DialogBase CreateForm()
        {
            DialogBase form = (DialogBase)Builder.CreateForm(Name);

            form.Text = "Перегляд підписувачів";

            form.MaximizeBox = true;
            form.BackColor = Color.Azure;
            form.FormBorderStyle = FormBorderStyle.Sizable;
            form.WindowState = FormWindowState.Normal;
            form.BeautyStyle = false;
            form.VisibleLeftPanel = false;
            form.VisibleBottomPanel = false;

            DialogOkCancel dlg = form as DialogOkCancel;
            if (dlg != null)
            {
                dlg.OnlyOneButton = true;
                dlg.SetCancelText("Закрити");
                dlg.SetOkDialogResult(DialogResult.None);
            }

            return form;
        }

        protected override FrameContainer CreateFrame()
        {
            frame = (FrameCertificateInfo)Builder.CreateFrame(Name);
            
            // op_type carries the current operationType to the frame, where it replaces any
            // existing entry.
            frame.ParamSet.Add(new Param("op_type", operationType), true);

            return frame;
        }

        public override void Execute()
        {
            // The base Execute is not called. The form is built, bound to its frame and shown
            // here.
            mForm = CreateForm();
            mForm.AttachFrame = CreateFrame();

            if (ParamSet.Exists("Files"))
            {
                using (CursorStack cs = new CursorStack())
                {
                   foreach (IDataClass data in ParamSet["Files"].Value as IDataClassCollection)
                   {
                       // Null entries are skipped. Both branches below break, so only the first
                       // non-null file is ever examined.
                       if (data != null)
                       {
                           // Читаем подписателей на форму
                           IDataClass Signators = SignFile(data["full_name"].ToString());
                           // SignFile returns null when the file has no signatures, and that
                           // message has already been shown, so no form opens.
                           if (Signators == null)
                               break;

                           (mForm.AttachFrame as FrameCertificateInfo).SetData(Signators as Signers);
                           FormResult = mForm.ShowDialog();
                           break;
                       }
                   }
                }
            }
        }

        private static IDataClass SignFile(string fileName)
        {
            // The temporary name is the file name with an .isf extension placed in the temp
            // directory. For example, "D:\\in\\rep.xml" becomes "<temp>\\rep.isf". GetTempPath
            // ends with a separator, so plain concatenation is enough. The name also feeds
            // FileDesc in error messages and the cleanup in finally.
            String tmpFileName = Path.GetTempPath() + Path.ChangeExtension(Path.GetFileName(fileName), ".isf");
            IDataClass sigs = DataClassFactory.CreateSigners();
            sigs["id"] = 1;

            try
            {
                String FileDesc = Path.GetFileName(tmpFileName);

                // A missing file skips all parsing. sigs is returned with its id set but no
                // certificate array, and no message is shown.
                if (File.Exists(fileName))
                {
               
                    // Проверка файла на наличие подписей
                    byte[] sign = DataAdapter.GetSignatures(fileName);
                    // Only the data part of the file is kept. Each certificate's signature is
                    // verified against it below.
                    byte[] data = (byte[])DataAdapter.SplitData(File.ReadAllBytes(fileName), DataAdapter.SplitDataType.Data)["Data"];
                    if (sign != null)
                    {
               
                        // получить массив сертификатов из подписи
                        using (MemoryStream ms = new MemoryStream(sign))
                        {
                            ms.Position = 0;
                            byte[] certCount = new byte[2];
                            ms.Read(certCount, 0, 2);
                            // BitConverter reads in the machine's byte order. A stored -1 (bytes
                            // FF FF) is treated as zero certificates, which gives an empty array.
                            int cnt = BitConverter.ToInt16(certCount, 0);
                            cnt = (cnt == -1) ? 0 : cnt;
                            CertificateInfo[] certs = new CertificateInfo[cnt];
                            for (int i = 0; i < cnt; i++)
                            {
                                byte[] certLen = new byte[4];
                                ms.Read(certLen, 0, 4);
                                // Each certificate has a 4-byte length field.
                                int len = BitConverter.ToInt32(certLen, 0);
                                if (len <= 0)
                                {
                                    // This exception leaves the loop before the certificate array
                                    // is assigned. The outer catch shows it, and sigs is still
                                    // returned without certificates.
                                    throw new ApplicationException(string.Format("Невірний внутрішній Формат файлу - '{0}'", FileDesc));
                                }
                                byte[] cert = new byte[len];
                                ms.Read(cert, 0, len);

                                // Выяснить владельца
                                CertificateInfo ci = new CertificateInfo();

                                try
                                {
                                    ICertificate signerCert = DataAdapter.SignLibrary.Instance.GetSignerInfo(cert);
                                    signerCert.GetSubjectInfo(
                                        out ci.CommonName, out ci.Country, out ci.State, out ci.Locality, out ci.OrgName, out ci.OrgUnitName, out ci.Title,
                                        out ci.SurName, out ci.GivenName, out ci.Address, out ci.Email, out ci.DnsName, out ci.Phone, out ci.SpecialCode, out ci.DrfoCode);
                                    ci.Serial = signerCert.GetSerial();
                                    ci.Issuer = signerCert.GetIssuer();
                                    ci.Stamp = DataAdapter.IsStamp(signerCert);
                                    // The signature is checked against the card's data.
                                    ci.Valid = DataAdapter.VerifyFile(data, cert) != null;

                                    ITimeStamp tstamp = DataAdapter.SignLibrary.Instance.GetTimeStamp(cert);
                                    // The timestamp is formatted as day.month.year
                                    // hours:minutes:seconds, e.g. "05.03.2020 14:07:09".
                                    ci.TimeStamp = tstamp.GetStampTime().ToString("dd.MM.yyyy HH:mm:ss");                                                                  
                                }
                                catch (COMException cex)
                                {
                                    // A COM error affects only this certificate. Its error code
                                    // and the library's description are stored, and parsing
                                    // continues with the next certificate.
                                    ci.ErrorCode = cex.ErrorCode;
                                    ci.CommonName = DataAdapter.GetLibErrorDesc(cex);
                                }
                                finally
                                {
                                    // The entry is stored whether or not the library calls
                                    // succeeded, so a failed certificate still gets its row. A
                                    // non-COM exception still leaves the loop through the outer
                                    // catch.
                                    certs[i] = ci;
                                }
                            }
                            (sigs as Signers).CertificateInfo = certs;
                            
                        }
                    }
                    else
                    {
                        MessageOk mok = new MessageOk("Обраний файл не містить підписів");
                        mok.ShowDialog();
                        // A null result tells Execute to stop without showing the signers form.
                        sigs = null;
                    }
                }
            }
            catch (Exception ex)
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Виникла помилка при перевірці підписів");
                if (ex is COMException)
                    sb.AppendLine(DataAdapter.GetLibErrorDesc(((COMException)ex).ErrorCode));
                MessageExceptionBase.ShowException(ex, sb.ToString());
            }
            finally
            {
                // The temporary file is removed whether parsing succeeded, failed or was never
                // attempted.
                if (File.Exists(tmpFileName))
                    File.Delete(tmpFileName);
            }
            return sigs;
        }
        #endregion
    }
}
