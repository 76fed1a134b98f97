/*
 * Lets the user choose a key carrier type and device, enter the key and access passwords, and read
 * a private key into KeyKeeper.PrivKey through the sign library's key carriers; it also signs a
 * packed file with that key. Loading the frame lists the carrier types, and choosing a type lists
 * its devices and turns the access-password field on or off. ReadKey validates the input and reads
 * the key; on COM error 0x80040033 it offers to copy a certificate file into the certificate
 * storage through GetRetry and tries again. The static saveCertificate and lastSertificateFileName
 * carry the last copied file from GetRetry back to ReadKey. SignFile splits a file into data and
 * signatures, signs the data, adds or replaces this signer's entry, and packs temporary .isf and
 * .xml files back under the input file name.
 */
using System;
using System.Collections;
using System.IO;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using OblaNo;
using System.Runtime.InteropServices;
using GostSecurityLibrary;
using CertificateInfo = Mileren.Edr.Client.DataObjects.CertificateInfo;

namespace Mileren.Edr.Client.Frames
{
    /// <summary>
    /// Cтраница визуального интерфейса зчитування особистого ключа та сертифката ЦСК
    /// </summary>
    public class FrameReadKey : FrameContainer
    {
        /// <summary>
        /// Titles for the GetRetry file dialog: this one when the user certificate is sought, the
        /// next when the CSK certificate is sought.
        /// </summary>
        private const string titleUser = "Виберіть сертифікат користувача з локального диску або з носія інформації";
        private const string titleServer = "Виберіть сертифікат ЦСК з локального диску або з носія інформації";

        /// <summary>
        /// Asked in ReadKey when error 0x80040033 comes while KeyKeeper.PrivKey is already set.
        /// </summary>
        private const string mesServer =
            "Сертифікат ЦСК не знайдено у файловому сховищі.\r\nВи бажаєте знайти сертифікат ЦСК ?";

        /// <summary>
        /// The first of up to three lines in the final ReadKey message; each certificate message is
        /// added at most once.
        /// </summary>
        private const string finalKeyMessage = "Особистий ключ успішно зчитано.";
        private const string finalCertificateMessage = "Сертифікат користувача успішно перенесено у локальне сховище сертифікатів.";
        private const string finalCertificateCSKMessage = "Сертифікат ЦСК успішно перенесено у локальне сховище сертифікатів.";

        /// <summary>
        /// Static, so shared by every instance; GetRetry sets both after copying a certificate,
        /// ReadKey deletes that copy if the key still fails, and FrameReadKey_Load resets them.
        /// </summary>
        private static bool saveCertificate = false;
        private static string lastSertificateFileName = string.Empty;

        #region - Конструктор, Деструктор, Компоненты -

        private System.ComponentModel.IContainer components = null;
        private ComboBoxLabel devCombo;
        private EditLabel passwordEdit;
        private CheckBox chRepeat;
        private TableLayoutPanel tableLayoutPanel;
        private ComboBoxLabel devTypeCombo;
        private EditLabel loginPassEdit;

        /// <summary>
        /// The type handler is attached after InitializeComponent, so building the controls raises
        /// no device enumeration.
        /// </summary>
        public FrameReadKey()
        {
            this.InitializeComponent();
            devTypeCombo.ComboBox.SelectedValueChanged += devTypeCombo_SelectedValueChanged;

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.devCombo = new ComboBoxLabel();
            this.passwordEdit = new EditLabel();
            this.chRepeat = new CheckBox();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.devTypeCombo = new ComboBoxLabel();
            this.loginPassEdit = new EditLabel();
            this.tableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // devCombo
            // 
            this.devCombo.AllowEdit = true;
            this.devCombo.AutoComplete = AutoCompleteMode.Suggest;
            this.devCombo.Caption = "Назва носія";
            this.devCombo.ConstraintTag = null;
            this.devCombo.Dock = DockStyle.Top;
            this.devCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.devCombo.LabelWidth = 195;
            this.devCombo.Location = new Point(3, 30);
            this.devCombo.Name = "devCombo";
            this.devCombo.Size = new Size(394, 21);
            this.devCombo.TabIndex = 1;
            this.devCombo.ValidateText = false;
            // 
            // passwordEdit
            // 
            this.passwordEdit.AllowContent = "";
            this.passwordEdit.AllowEdit = true;
            this.passwordEdit.BackColor = Color.Azure;
            this.passwordEdit.Caption = "Пароль захисту особистого ключа:";
            this.passwordEdit.ConstraintTag = null;
            this.passwordEdit.Dock = DockStyle.Top;
            this.passwordEdit.EditColor = SystemColors.Window;
            this.passwordEdit.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            this.passwordEdit.IsPassword = true;
            this.passwordEdit.LabelWidth = 195;
            this.passwordEdit.Location = new Point(3, 84);
            this.passwordEdit.Margin = new Padding(3, 3, 4, 3);
            this.passwordEdit.MaxLength = null;
            this.passwordEdit.MinLength = null;
            this.passwordEdit.MultiLine = false;
            this.passwordEdit.Name = "passwordEdit";
            this.passwordEdit.ReadOnly = false;
            this.passwordEdit.RegExPattern = "";
            this.passwordEdit.Size = new Size(393, 25);
            this.passwordEdit.TabIndex = 3;
            this.passwordEdit.Value = "";
            // 
            // chRepeat
            // 
            this.chRepeat.AutoSize = true;
            this.chRepeat.Checked = true;
            this.chRepeat.CheckState = CheckState.Checked;
            this.chRepeat.Dock = DockStyle.Top;
            this.chRepeat.Location = new Point(3, 115);
            this.chRepeat.Name = "chRepeat";
            this.chRepeat.Size = new Size(394, 1);
            this.chRepeat.TabIndex = 6;
            this.chRepeat.Text = "Зчитувати повторно пароль захисту при кожної операції";
            this.chRepeat.UseVisualStyleBackColor = true;
            this.chRepeat.Visible = false;
            this.chRepeat.CheckStateChanged += new EventHandler(this.chRepeat_CheckStateChanged);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackColor = Color.Azure;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.devTypeCombo, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.devCombo, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.loginPassEdit, 0, 2);
            this.tableLayoutPanel.Controls.Add(this.passwordEdit, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.chRepeat, 0, 4);
            this.tableLayoutPanel.Dock = DockStyle.Fill;
            this.tableLayoutPanel.Location = new Point(0, 0);
            this.tableLayoutPanel.Margin = new Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 5;
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle());
            this.tableLayoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 0F));
            this.tableLayoutPanel.Size = new Size(400, 114);
            this.tableLayoutPanel.TabIndex = 4;
            // 
            // devTypeCombo
            // 
            this.devTypeCombo.AllowEdit = true;
            this.devTypeCombo.AutoComplete = AutoCompleteMode.SuggestAppend;
            this.devTypeCombo.Caption = "Тип носія";
            this.devTypeCombo.ConstraintTag = null;
            this.devTypeCombo.Dock = DockStyle.Top;
            this.devTypeCombo.DropDownStyle = ComboBoxStyle.DropDownList;
            this.devTypeCombo.LabelWidth = 195;
            this.devTypeCombo.Location = new Point(3, 3);
            this.devTypeCombo.Name = "devTypeCombo";
            this.devTypeCombo.Size = new Size(394, 21);
            this.devTypeCombo.TabIndex = 0;
            this.devTypeCombo.ValidateText = false;
            // 
            // loginPassEdit
            // 
            this.loginPassEdit.AllowContent = "";
            this.loginPassEdit.AllowEdit = true;
            this.loginPassEdit.Caption = "Пароль доступу:";
            this.loginPassEdit.ConstraintTag = null;
            this.loginPassEdit.Dock = DockStyle.Top;
            this.loginPassEdit.EditColor = SystemColors.Window;
            this.loginPassEdit.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
            this.loginPassEdit.IsPassword = true;
            this.loginPassEdit.LabelWidth = 195;
            this.loginPassEdit.Location = new Point(3, 57);
            this.loginPassEdit.Margin = new Padding(3, 3, 4, 3);
            this.loginPassEdit.MaxLength = null;
            this.loginPassEdit.MinLength = null;
            this.loginPassEdit.MultiLine = false;
            this.loginPassEdit.Name = "loginPassEdit";
            this.loginPassEdit.ReadOnly = false;
            this.loginPassEdit.RegExPattern = "";
            this.loginPassEdit.Size = new Size(393, 21);
            this.loginPassEdit.TabIndex = 2;
            this.loginPassEdit.Value = "";
            // 
            // FrameReadKey
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Name = "FrameReadKey";
            this.Size = new Size(400, 114);
            this.Load += new EventHandler(this.FrameReadKey_Load);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Clears both lists, both passwords and the static certificate state, then fills the
        /// carrier types.
        /// </summary>
        private void FrameReadKey_Load(object sender, EventArgs e)
        {
            devTypeCombo.ComboBox.Items.Clear();
            devCombo.ComboBox.Items.Clear();
            passwordEdit.Text = "";
            loginPassEdit.Text = "";

            lastSertificateFileName = string.Empty;
            saveCertificate = false;

            // Type index passed to EnumTypes; it rises by one after each successful name.
            int index = 0;
            // Enumerates carrier types by index until the library returns 0x80040007, meaning no
            // more items. A COMException shows an error and ends the enumeration.
            while (true)
            {
                try
                {
                    string stName;
                    // Any non-zero code other than the end marker throws SignLibraryException,
                    // which this catch block does not handle.
                    int errCode = DataAdapter.SignLibrary.Instance.GetKeyCarriers().EnumTypes(index, out stName);
                    if (errCode == 0)
                    {
                        devTypeCombo.ComboBox.Items.Add(stName);
                        // The first add changes the selection from -1 to 0, which runs
                        // devTypeCombo_SelectedValueChanged and fills the device list for type 0.
                        devTypeCombo.ComboBox.SelectedIndex = 0;
                    }
                    else
                        if (unchecked(errCode) == unchecked((int)0x80040007))//no more items
                            break;
                        else
                            throw new SignLibraryException("Виникла помилка при переліченні типів пристроїв НКІ");
                }
                catch (COMException e1)
                {
                    // The types added before the error stay in the list.
                    StringBuilder sb = new StringBuilder();
                    sb.AppendLine("Виникла помилка при переліченні типів пристроїв НКІ");
                    sb.AppendLine(DataAdapter.GetLibErrorDesc(e1));
                    MessageExceptionBase.ShowException(e1, sb.ToString());
                    break;
                }
                index++; 
            }
        }

        /// <summary>
        /// Reloads devices for the selected type and turns the access-password field on or off from
        /// DoesNeedLogin. The field is enabled only when DoesNeedLogin returns true.
        /// </summary>
        void devTypeCombo_SelectedValueChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the list is empty, for example right after
            // FrameReadKey_Load clears it; there is then no type to enumerate.
            if (devTypeCombo.ComboBox.SelectedIndex < 0)
                return;

            // Cleared first so devices of a previously selected type do not stay in the list.
            devCombo.ComboBox.Items.Clear();
            string stName;
            int index = 0;
            int errCode;   
         
            while (true)
            {
                try
                {
                   // Devices are enumerated by the selected type index and a device index counted
                   // from 0, stopping at 0x80040007 as in the type loop.
                   errCode = DataAdapter.SignLibrary.Instance.GetKeyCarriers().EnumDevices(devTypeCombo.ComboBox.SelectedIndex, index, out stName);
                    if (errCode == 0)
                        devCombo.ComboBox.Items.Add(stName);
                    else
                        if (unchecked(errCode) == unchecked((int)0x80040007))//no more items
                            break;
                        else
                            throw new SignLibraryException("Виникла помилка при переліченні пристроїв НКІ");
                }
                catch (COMException e1)
                {
                    // The COM error goes to whoever changed the selection.
                    throw e1;
                }
                index++;
            }
            // With no devices the selection stays -1, and ValidateInput then rejects the input as
            // having no device.
            if (devCombo.ComboBox.Items.Count > 0)
                devCombo.ComboBox.SelectedIndex = 0;

            bool needLogin = DataAdapter.SignLibrary.Instance.GetKeyCarriers().DoesNeedLogin(devTypeCombo.ComboBox.SelectedIndex);
            loginPassEdit.Enabled = needLogin;
        }

        /// <summary>
        /// Checks type, device, key password and, only when enabled, access password in that order;
        /// the first failure shows a message, focuses the field and returns false.
        /// </summary>
        private bool ValidateInput()
        {
            if (this.devTypeCombo.ComboBox.SelectedIndex < 0)
            {
                MessageOk m = new MessageOk("Не вказано тип пристрою");
                m.ShowDialog();
                this.devTypeCombo.Focus();
                return false;
            }

            if (this.devCombo.ComboBox.SelectedIndex < 0)
            {
                MessageOk m = new MessageOk("Не вказано пристрій");
                m.ShowDialog();
                this.devCombo.Focus();
                return false;
            }

            if (passwordEdit.Text.Length == 0)
            {
                // A new ErrorProvider puts a non-blinking error icon to the right of the empty
                // field before the message is shown.
                ErrorProvider ep = new ErrorProvider();
                ep.SetIconAlignment(passwordEdit, ErrorIconAlignment.MiddleRight);
                ep.SetIconPadding(passwordEdit, 2);
                ep.BlinkRate = 500;
                ep.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                ep.SetError(passwordEdit, "y");
                MessageOk m = new MessageOk("Не вказано пароль захисту особистого ключа");                               
                m.ShowDialog();
                passwordEdit.Focus();
                return false;
            }

            // A disabled access-password field, that is one whose type DoesNeedLogin rejected, may
            // be left empty.
            if ((loginPassEdit.Enabled)&&(loginPassEdit.Text.Length == 0))
            {
                ErrorProvider ep = new ErrorProvider();
                ep.SetIconAlignment(loginPassEdit, ErrorIconAlignment.MiddleRight);
                ep.SetIconPadding(loginPassEdit, 2);
                ep.BlinkRate = 500;
                ep.BlinkStyle = ErrorBlinkStyle.NeverBlink;
                ep.SetError(loginPassEdit, "y");
                MessageOk m = new MessageOk("Не вказано пароль доступу до пристрою");
                m.ShowDialog();
                loginPassEdit.Focus();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns OK after copying the chosen file into the certificate storage, Cancel when the
        /// dialog is cancelled, and None when an exception was shown; ReadKey keeps retrying on OK
        /// and on None.
        /// </summary>
        private static DialogResult GetRetry(string title)
        {
            try
            {
                OpenFileDialog ofDialog = new OpenFileDialog();
                ofDialog.CheckFileExists = true;
                ofDialog.Multiselect = false;
                ofDialog.Filter = "Certificates|*.cer|All files|*.*";
                ofDialog.Title = title;
                ofDialog.FileName = string.Empty;
                ofDialog.RestoreDirectory = true;

                DialogResult dr = ofDialog.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // The storage directory is created on demand so File.Copy has a target.
                    string dirName = DataAdapter.SignLibrary.CertStoragePath;
                    if (Directory.Exists(dirName) == false)
                        Directory.CreateDirectory(dirName);

                    string fn = Path.GetFileNameWithoutExtension(ofDialog.FileName);
                    string ext = Path.GetExtension(ofDialog.FileName);

                    string newRootDirCertFile = Path.Combine(dirName, Path.GetFileName(ofDialog.FileName));

                    // Name clashes are avoided by numbering: if cert.cer exists the copy becomes
                    // cert1.cer, then cert2.cer, and so on, with i starting at 1 for the first
                    // clash.
                    int i = 1;
                    while (File.Exists(newRootDirCertFile))
                        newRootDirCertFile = Path.Combine(dirName, string.Format("{0}{1}{2}", fn, i++, ext));

                    File.Copy(ofDialog.FileName, newRootDirCertFile);
                    // Setting Normal clears attributes such as read-only that the copy may carry
                    // over from the source.
                    File.SetAttributes(newRootDirCertFile, FileAttributes.Normal);
                    // Recorded so ReadKey can delete this copy if the key still does not match it.
                    lastSertificateFileName = newRootDirCertFile;
                    saveCertificate = true;

                    // The storage is refreshed so the library can find the new certificate on the
                    // next read.
                    if (DataAdapter.SignLibrary != null)
                        DataAdapter.SignLibrary.CertificateStorage.Refresh();
                    return DialogResult.OK;
                }
                else
                    return DialogResult.Cancel;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
            }
            return DialogResult.None;
        }

        /// <summary>
        /// Returns true when the key was read and its owner checked; false on invalid input, a
        /// cancelled certificate search or any other COM error, which also clears
        /// KeyKeeper.PrivKey.
        /// </summary>
        public bool ReadKey()
        {
            if (this.ParamSet.Exists("op_type"))
            {
                // op_type is parsed as a double; when it equals 81 and a key is already held, no
                // new read is done.
                double operType = double.Parse(ParamSet["op_type"].Value.ToString());
                if ((operType == 81)
                    && (KeyKeeper.PrivKey != null))
                    return true;
                
            }
            // Lines for the final success message; certificate lines are appended as certificates
            // get copied.
            ArrayList messageList = new ArrayList();
            messageList.Add(finalKeyMessage);

            CertificateStorage store = DataAdapter.SignLibrary.CertificateStorage;

            if (this.ValidateInput())
            {
                bool keyRead = false;
                DialogResult isLastCertificateRead = DialogResult.None;
                // Loops until the key is read or a certificate search ends with Cancel; None is
                // the start value, and None from GetRetry also keeps the loop going.
                while (keyRead == false &&
                    (isLastCertificateRead == DialogResult.None ||
                    isLastCertificateRead == DialogResult.OK))
                {
                    try
                    {
                        // Set before the read so that any pass not ending in error 0x80040033 ends
                        // the loop.
                        keyRead = true;
                        // KeyKeeper.PrivKey is assigned before GetOwner().IsValid() runs, so a
                        // failure in that check leaves the key set; the handler below uses this to
                        // choose which certificate to ask for.
                        KeyKeeper.PrivKey =
                            DataAdapter.SignLibrary.Instance.GetKeyCarriers().ReadPrivateKey(
                            this.devTypeCombo.ComboBox.SelectedIndex, this.devCombo.ComboBox.SelectedIndex,
                            this.loginPassEdit.Text, this.passwordEdit.Text);

                        // Only exceptions matter here; the returned value is not used.
                        KeyKeeper.PrivKey.GetOwner().IsValid();

                        StringBuilder messageStr = new StringBuilder();
                        foreach (String str in messageList)
                            messageStr.AppendLine(str); 
                        
                        MessageOk mess = new MessageOk(messageStr.ToString(), "Зчитування особистого ключа та сертифікату");
                        mess.ShowDialog();
                    }
                    catch (COMException e)
                    {
                        // This code makes the user choose a certificate file; every other COM code
                        // ends ReadKey with false.
                        if (e.ErrorCode == unchecked((int)0x80040033))
                        {
                            keyRead = false;
                            // With no key held the user certificate is sought; with a key already
                            // held the CSK certificate is sought instead.
                            if (KeyKeeper.PrivKey == null)
                            {
                                DialogResult dr;

                                //remove file and change message
                                if (saveCertificate)
                                {
                                    saveCertificate = false;                                    
                                    try 
	                                {	                                        
		                                if (File.Exists(lastSertificateFileName))
                                            File.Delete(lastSertificateFileName);
	                                }
	                                finally
	                                {
                                        // In a finally block, so the question is shown even if the
                                        // delete throws.
                                        dr = Question.Show("Вибраний сертифікат не відповідає особистому ключу" +
                                            ".\r\nНеобхідно вибрати інший сертифікат. Продовжити?", "Зчитування сертифікату");
                                    }
                                }
                                else
                                    dr = Question.Show("Сертифікат користувача не знайдено у файловому сховищі.\r\nВи бажаєте знайти сертифікат користувача ?",
                                        "Пошук сертифікату");

                                if (dr == DialogResult.Yes)
                                {
                                    //load file with certificate
                                    isLastCertificateRead = GetRetry(titleUser);
                                    // Added only once, however many times the search is repeated.
                                    if (!messageList.Contains(finalCertificateMessage))
                                        messageList.Add(finalCertificateMessage);
                                }
                                else
                                    isLastCertificateRead = DialogResult.Cancel;
                            }
                            else
                            {
                                if (Question.Show(mesServer) == DialogResult.Yes)
                                {
                                    isLastCertificateRead = GetRetry(titleServer);
                                    if (!messageList.Contains(finalCertificateCSKMessage))
                                        messageList.Add(finalCertificateCSKMessage);
                                }
                                else
                                    isLastCertificateRead = DialogResult.Cancel;
                            }

                            // Refreshed before the next pass so the next read can use the storage
                            // as it is now.
                            store.Refresh();

                            continue;
                        }
                        else
                        {
                            // Any other COM error ends the read and clears the key, so no partly
                            // read key is left held.
                            StringBuilder sb = new StringBuilder();
                            sb.AppendLine("Виникла помилка при відкритті особистого ключа на паролі захисту");
                            sb.AppendLine(DataAdapter.GetLibErrorDesc(e));
                            MessageExceptionBase.ShowException(e, sb.ToString());
                            KeyKeeper.PrivKey = null;
                            return false;
                        }
                    }
                }

                // When the loop ends by Cancel, keyRead is false and false is returned, even if
                // KeyKeeper.PrivKey was set before a failing IsValid.
                DataAdapter.AllCertificates = keyRead;
                return keyRead;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns true once the signed archive is written and false when anything fails or the
        /// user declines; the temporary files are removed in every case.
        /// </summary>
        public bool SignFile(string fileName)
        {
            byte[] data = null;
            byte[] sign;
            byte[] encSigns = null;
            // Temporary names come from the input name, for example report.zip gives report.isf
            // and report.xml in the temp folder; GetTempPath ends with a separator, so plain
            // concatenation forms a valid path.
            string signPath = Path.GetTempPath() + Path.ChangeExtension(Path.GetFileName(fileName), ".isf");
            string dataPath = Path.GetTempPath() + Path.ChangeExtension(Path.GetFileName(fileName), ".xml");

            // Leftovers are deleted because both files are later created with FileMode.CreateNew,
            // which fails if the file exists.
            if (File.Exists(signPath))
                File.Delete(signPath);
            if (File.Exists(dataPath))
                File.Delete(dataPath);

            try
            {
                if (File.Exists(fileName))
                {
                    FileInfo fl = new FileInfo(fileName);
                    using (FileStream flStream = fl.OpenRead())
                    {
                        byte[] fileData = new byte[flStream.Length];
                        flStream.Read(fileData, 0, int.Parse(((long)flStream.Length).ToString()));
                        flStream.Flush();                 

                        // SplitData returns a table whose "Signs" and "Data" entries may each be
                        // missing; without data nothing is signed and false is returned.
                        Hashtable hashTableData = DataAdapter.SplitData(fileData, DataAdapter.SplitDataType.All);
                        if (hashTableData["Signs"] != null)
                            encSigns = (byte[])hashTableData["Signs"];
                        if (hashTableData["Data"] != null)
                            data = (byte[])hashTableData["Data"];
                    }
                    if (data != null)
                    {

                        // Data under 1 MiB is signed in one call; larger data goes through a sign
                        // iterator in 1 MiB blocks.
                        if (data.Length < 1048576) //1mb
                        {
                            try
                            {
                                // DataAdapter.Repeat follows chRepeat: when it is true, ReadKey
                                // runs before each signature, and a failed read returns false.
                                if (DataAdapter.Repeat == false)
                                {
                                    sign = DataAdapter.SignLibrary.SignData(KeyKeeper.PrivKey, data);
                                    DataAdapter.CertificateError = false;
                                }
                                else if (ReadKey())
                                {
                                    sign = DataAdapter.SignLibrary.SignData(KeyKeeper.PrivKey, data);
                                    DataAdapter.CertificateError = false;
                                }
                                else
                                    return false;
                            }
                            catch (COMException e)
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.AppendLine("Виникла помилка при підписі");
                                sb.AppendLine(DataAdapter.GetLibErrorDesc(e));
                                MessageExceptionBase.ShowException(e, sb.ToString());
                                return false;
                            }
                        }
                        else
                        {
                            ISignIterator signIter;
                            try
                            {
                                signIter = DataAdapter.SignLibrary.Instance.NewSignIterator();
                                signIter.Begin(KeyKeeper.PrivKey);
                            }
                            catch (COMException e)
                            {
                                StringBuilder sb = new StringBuilder();
                                sb.AppendLine("Виникла помилка при підписі");
                                sb.AppendLine(DataAdapter.GetLibErrorDesc(e));
                                MessageExceptionBase.ShowException(e, sb.ToString());
                                return false;
                            }
                            using (MemoryStream ms = new MemoryStream())
                            {
                                ms.Write(data, 0, data.Length);
                                ms.Position = 0;
                                using (BinaryReader br = new BinaryReader(ms))
                                {
                                    while (true)
                                    {
                                        // Blocks are read until an empty one comes back, for
                                        // example 2.5 MiB gives blocks of 1 MiB, 1 MiB and 0.5
                                        // MiB, then an empty block ends the loop.
                                        byte[] block = br.ReadBytes(1048576);
                                        if (block.Length == 0)
                                            break;
                                        signIter.Continue(block);
                                    }

                                    br.Close();
                                }
                                ms.Close();
                            }

                            sign = signIter.End();
                        }

                        // The 4-byte length written in front of the new signature.
                        byte[] signLength = BitConverter.GetBytes(sign.Length);

                        // With existing signatures the block is edited in memory; otherwise a new
                        // block with a count of 1 is written straight to the .isf file.
                        if (encSigns != null && encSigns.Length > 0)
                        {

                            using (BinaryWriter w = new BinaryWriter(
                                new MemoryStream()))
                            {
                                // The signature block starts with a 2-byte count of signatures.
                                // Each entry is a 4-byte length field followed by that many bytes
                                // of signature. Writing encSigns first lets the same stream be
                                // read back and then patched in place (in memory: under Mono a
                                // FileStream loses its place when w.BaseStream flushes it between
                                // reads).
                                w.Write(encSigns);
                                if (w.BaseStream != null)
                                    w.BaseStream.Position = 0;
                                byte[] curNumSign = new byte[2];
                                w.BaseStream.Read(curNumSign, 0, 2);
                                int numSigns = BitConverter.ToInt16(curNumSign, 0);
                                // A stored count of -1 is read as no signatures.
                                numSigns = (numSigns == -1) ? 0 : numSigns;

                                bool alreadyExists = false;
                                long curPosition = 0;

                                CertificateInfo ourEDRSert;

                                // Verifying the new signature yields this signer's certificate,
                                // used to find an earlier signature by the same signer; if
                                // verification gives null, false is returned.
                                object objOurSert = DataAdapter.VerifyFile(
                                    data, sign);
                                if (objOurSert == null)
                                    return false;
                                else
                                    ourEDRSert = (CertificateInfo)objOurSert;

                                for (int i = 0; i < numSigns; i++)
                                {
                                    byte[] curSignLength = new byte[4];
                                    // The start of each entry is kept so a matching entry can be
                                    // overwritten from its length field on.
                                    curPosition = w.BaseStream.Position;
                                    w.BaseStream.Read(curSignLength, 0, 4);
                                    // The check below stops reading and throws on zero or negative
                                    // lengths.
                                    int currSignLength = BitConverter.ToInt32(curSignLength, 0);
                                    if (currSignLength <= 0)
                                        throw new ApplicationException(
                                            String.Format("Невірний внутрішній Формат файлу - '{0}'", Path.GetFileName(signPath)));

                                    byte[] sSign = new byte[currSignLength];
                                    w.BaseStream.Read(sSign, 0, currSignLength);

                                    object objCurSert = DataAdapter.VerifyFile(
                                            data, sSign);
                                    // Entries that do not verify are left in place and are not
                                    // compared.
                                    if (objCurSert != null)
                                    {
                                        CertificateInfo curEDRSert = (CertificateInfo)objCurSert;
                                        if (ourEDRSert.Serial == curEDRSert.Serial)
                                        {
                                            alreadyExists = true;
                                            break;
                                        }
                                    }
                                }
                                // When the signer already has a signature, curPosition still
                                // points at that entry. The new signature is written over it and
                                // the count stays the same; the entries after it are kept in tail.
                                byte[] tail = new byte[0];
                                if (alreadyExists)
                                {
                                    DialogResult dr = Question.Show("Файл вже було підписано цим підписом" +
                                            ". Перепідписати?", "Перевірка підписів");
                                    if (dr != DialogResult.Yes)
                                    {
                                         return false;
                                    }
                                    // After the matching entry the stream sits just past its
                                    // signature, so tail holds every later entry unchanged.
                                    tail = new byte[w.BaseStream.Length - w.BaseStream.Position];
                                    w.BaseStream.Read(tail, 0, tail.Length);
                                }
                                else
                                {
                                    // The new entry is appended at the end and the count grows by
                                    // one, for example 2 becomes 3, written as the first two bytes
                                    // of the int.
                                    curPosition = w.BaseStream.Length;
                                    int char2 = numSigns + 1;
                                    curNumSign = BitConverter.GetBytes(char2);
                                    w.BaseStream.Position = 0;
                                    byte[] param = curNumSign;
                                    w.Write(param, 0, 2);
                                }
                                // The new entry is a 4-byte length, padded by WriteEmptyByte,
                                // followed by the signature bytes; the later entries follow it and
                                // the block ends there.
                                w.BaseStream.Position = curPosition;                        
                                w.Write(signLength, 0, signLength.Length);
                                DataAdapter.WriteEmptyByte(w, signLength.Length, 4);
                                w.Write(sign, 0, sign.Length);
                                w.Write(tail);
                                // Truncation drops stale bytes when the new entry is shorter than
                                // the one it replaced, for example 10 bytes left over when a
                                // 100-byte signature becomes 90 bytes.
                                w.BaseStream.SetLength(w.BaseStream.Position);
                                // The edited block goes to the .isf file, which was deleted at the
                                // start, so no old content remains.
                                File.WriteAllBytes(signPath, ((MemoryStream)w.BaseStream).ToArray());
                            }
                        }
                        else
                        {
                            using (BinaryWriter w = new BinaryWriter(
                                File.Open(signPath, FileMode.CreateNew)))
                            {
                                // Only the first byte of the int 1 is written; WriteEmptyByte then
                                // fills the rest of the 2-byte count field.
                                w.Write(BitConverter.GetBytes(1), 0, 1);
                                DataAdapter.WriteEmptyByte(w, 1, 2);
                                w.Write(signLength, 0, signLength.Length);
                                DataAdapter.WriteEmptyByte(w, signLength.Length, 4);
                                w.Write(sign, 0, sign.Length);
                                w.Close();
                            }
                        }
                        // The data is written unchanged beside the signature file so both can be
                        // packed together.
                        using (FileStream file = new FileStream(dataPath, FileMode.CreateNew))
                        {
                            file.Write(data, 0, data.Length);
                            file.Close();
                        }
                        // Both temporary files are packed into an archive at fileName, the same
                        // path the input was read from.
                        ZipLibrary.ZipUtils.PackFiles(new string[] {signPath, dataPath}, fileName );
                        return true;
                    }
                    return false;
                }
            }
            catch (Exception e)
            {
                // Any exception, including the format error thrown for a bad signature length, is
                // shown with the library's description of its COM code where there is one.
                StringBuilder sb = new StringBuilder();
                sb.AppendLine("Виникла помилка при підписі файлу");
                if (e is COMException)
                    sb.AppendLine(DataAdapter.GetLibErrorDesc((e as COMException).ErrorCode));
                MessageExceptionBase.ShowException(e, sb.ToString());
                return false;
            }
            finally
            {
                // Runs on every path, including the early returns above, so no temporary .isf or
                // .xml file is left behind.
                if (File.Exists(signPath))
                    File.Delete(signPath);
                if (File.Exists(dataPath))
                    File.Delete(dataPath);
            }
            return true;
        }

        public override void ApplyToControls()
        {
            base.ApplyToControls();


            // Without op_type, operType stays 0; with op_type 82, chRepeat is hidden.
            long operType = 0;
            if (this.ParamSet.Exists("op_type"))
                operType = long.Parse(ParamSet["op_type"].Value.ToString());

            if (operType == 82)
                chRepeat.Visible = false;
        }

        private void chRepeat_CheckStateChanged(object sender, EventArgs e)
        {
            // DataAdapter.Repeat changes only when the box is toggled; the Checked state set in
            // InitializeComponent comes before the handler is attached, so it never reaches Repeat
            // here.
            DataAdapter.Repeat = chRepeat.Checked;
        }
    }
}
