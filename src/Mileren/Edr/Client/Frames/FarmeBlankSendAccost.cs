/*
 * Shows a form where the user enters a code, picks a file and sends its contents to a web service,
 * with each service reply shown in the reciept control. LoadArguments pre-fills the code and file
 * path from a previously chosen FileObject in ParamSet. The file bytes are kept in the data field,
 * which is filled either by btFind_Click or lazily by btCheck_Click from the path in lbFile.
 * btCheck_Click validates the inputs, checks the file header, encrypts the bytes for the server
 * certificate with the private key from KeyKeeper, and calls CheckAccost and then ProcessAccost.
 * After any attempt that reaches the service, ClearParams wipes the bytes and the path.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Mileren.Edr.Client;
using WebService;
using System.IO;
using GostSecurityLibrary;

namespace Mileren.Edr.Client.Frames
{
    internal class FarmeBlankSendAccost : FrameContainer
    {
        /// <summary>
        /// Shown in a modal box only after ProcessAccost has returned and its result has been put
        /// into the reciept control.
        /// </summary>
        private const string sendAccost = "Звернення відправлено.\r\nДивіться результат відправлення звернення у блоці 'Результат'.\r\nЗапам'ятайте або запишіть iдентифікатор звернення для подальшої перевірки стану звернення.";
        /// <summary>
        /// Raw file bytes shared by btFind_Click and btCheck_Click; null means the file still has
        /// to be read from the path in lbFile.
        /// </summary>
        private byte[] data;

        private System.ComponentModel.IContainer components = null;
        private GroupBox grSendAccost;
        private RegFolder.Reciept reciept;
        private Button btCheck;
        private Button btFind;
        private OpenFileDialog openFileDialog;
        private EditLabel lbFile;
        private EditLabel lbCode;

        public FarmeBlankSendAccost()
        {
            InitializeComponent();

            // Must come after InitializeComponent, which sets lbCode.MaxLength to null; in the
            // reverse order the designer value would overwrite this limit.
            this.lbCode.MaxLength = 8;

            // Задаем обработчики событий
            lbCode.EnterPressed += new KeyEventHandler(label_EnterPressed);
        }

        // Отримати параметри події
        public void LoadArguments()
        {
            // Проверяем наличие папки функционирования и усли не существуем создаем
            if (!Directory.Exists("Files")) { Directory.CreateDirectory("Files"); }

            // Проверим, выбирали ли мы ранее какой-либо файл
            if (ParamSet.Exists(Consts.ParamFile))
            {
                // The "as" cast yields null when the stored value is not a FileObject, so the null
                // test below also covers a value of the wrong type.
                FileObject file = (ParamSet[Consts.ParamFile].Value) as FileObject;

                // Проверим, а был ли задан файл и получим код из него
                if (file != null && File.Exists(file.Full_name))
                {
                    // The code is filled in only when the remembered file still exists on disk.
                    lbCode.Text = DataAdapter.LoadCode(file);

                    // The path is shown only when the file's Status is not "-"; otherwise only the
                    // code is pre-filled and the user has to pick a file.
                    if (file.Status != "-" && File.Exists(file.Full_name))
                        lbFile.Text = file.Full_name;
                }
            }
        }

        /// <summary>
        /// Очистка параметров
        /// </summary>
        private void ClearParams()
        {
            // Both the path and the bytes are cleared, so the next send needs a new file choice
            // and cannot reuse old contents.
            lbFile.Text = string.Empty;
            data = null;
        }

        #region Методы-обработчики событий

        // Нажатие клавишы в определённом поле
        private void label_EnterPressed(object sender, EventArgs e)
        {
            // Pressing Enter in the code field runs the same path as clicking the Send button.
            btCheck.Select();
            btCheck.PerformClick();
        }

        // Кнопка проверки
        private void btCheck_Click(object sender, EventArgs e)
        {
            // Если ЕДРПОУ не указывался
            if (string.IsNullOrEmpty(lbCode.Text))
            {
                // The checks run in this order (code, server certificate path, file), and each one
                // returns before any file reading or encryption.
                MessageOk mess = new MessageOk("Код ЄДРПОУ не вказано");
                mess.Show();
                return;
            }

            // Если путь к сертификату сервера не указывался
            if (string.IsNullOrEmpty(AppConfig.Instance.ServerCertPath))
            {
                MessageOk mess = new MessageOk("Не вказано шлях до сертифікату сервера");
                mess.Show();
                return;
            }

            // Если тела документа не грузили
            if (data == null)
            {
                // Если файла фин. отчетности не существует - выходим
                if (!File.Exists(this.lbFile.Text))
                {
                    MessageOk mess = new MessageOk("Файлу фінансової звітності не знайдено");
                    mess.Show();
                    return;
                }
                else
                {
                    using (FileStream fs = new FileStream(this.lbFile.Text, FileMode.Open))
                    {
                        data = new byte[fs.Length];
                        // The long length goes through a string into int.Parse, so a file larger
                        // than int.MaxValue bytes makes Parse throw before anything is sent.
                        fs.Read(data, 0, int.Parse(fs.Length.ToString()));
                        fs.Flush();
                    }
                }
            }

            // Если данные файла грузили и их не смогли прочитать - выходим
            if (data != null && !DataAdapter.CheckFileHeader(data))
            {
                // After a failed header check, ClearParams drops both the bytes and the path, so
                // the user has to pick the file again.
                MessageOk mess = new MessageOk("Невірний формат файлу фінансової звітності");
                mess.Show();
                ClearParams();
                return;
            }

            var api = DataAdapter.SignLibrary;
            // The server certificate is read from disk again on each click, so a change to the
            // file at ServerCertPath takes effect on the next send.
            var cert = api.Instance.CertificateFromBin(File.ReadAllBytes(AppConfig.Instance.ServerCertPath));
            var key = KeyKeeper.PrivKey;

            // Шифруем данные
            byte[] enc = api.EncryptData(key, new[] { cert }, data);
            // A null result returns without a message, and because ClearParams is not called, the
            // loaded bytes stay for the next click.
            if (enc == null)
                return;

            // Перевод курсора в состояние ожидания
            using (new CursorStack())
            {
                // The finally block runs ClearParams even when a web service call throws, so bytes
                // are never carried over from an attempt that reached the service.
                try
                {
                    // Проверка результата
                    bool noError = true;
                    // The check runs first, and its result stays visible in reciept if the user
                    // then declines to send.
                    var checkResult = WebServiceAdapter.Instance.CheckAccost(lbCode.Text, enc);
                    reciept.SetDataSource(checkResult);

                    // Если в результате проверки содержится ошибка
                    bool isErrorResult = checkResult != null && checkResult.message != null && checkResult.message.Length > 0;

                    if (isErrorResult)
                    {
                        // Yes sends anyway; any other answer leaves noError false and skips the
                        // send.
                        noError = Question.Show("Виникла помилка при перевірці звернення. Ви впевнені, що бажаєте відправити звіт?") == DialogResult.Yes ? true : false;
                    }

                    // Example: an empty message skips the question and sends at once; a non-empty
                    // message followed by No sends nothing.
                    if (!isErrorResult || noError)
                    {
                        // Очищаем , что-бы обновить результат
                        reciept.Clear();

                        // Отправляем звернення
                        reciept.SetDataSource(WebServiceAdapter.Instance.ProcessAccost(lbCode.Text, enc));

                        // Выводим сообщение о том, что действие было успешно завершено
                        MessageOk mes = new MessageOk(sendAccost);
                        mes.ShowDialog();
                    }
                }
                finally
                {
                    // Если что-то пошло не так, то всё равно очищаем параметры
                    ClearParams();
                }
            }
        }

        //Кнопка поиска файла отправки
        private void btFind_Click(object sender, EventArgs e)
        {
            // A new dialog is created on each click, so InitialDirectory always starts empty and
            // is always set to "Files", which LoadArguments creates.
            openFileDialog = new OpenFileDialog();

            if (string.IsNullOrEmpty(openFileDialog.InitialDirectory))
                openFileDialog.InitialDirectory = "Files";

            openFileDialog.Filter = "zip files (*.zip)|*.zip|All files (*.*)|*.*";

            // FilterIndex is 1-based, so 2 selects the "All files" entry rather than the zip
            // filter.
            openFileDialog.FilterIndex = 2;
            openFileDialog.RestoreDirectory = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                Stream my;
                if ((my = openFileDialog.OpenFile()) != null)
                {
                    // Вычитываем данные файла
                    data = new byte[my.Length];
                    // Reading the bytes here means btCheck_Click skips its own file read until
                    // ClearParams sets data back to null.
                    my.Read(data, 0, int.Parse(my.Length.ToString()));
                    my.Close();
                    // The path is shown only after a successful read, so lbFile and data describe
                    // the same file.
                    this.lbFile.Text = openFileDialog.FileName;
                }
            }
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The input group is docked at the top with a height of 110, and reciept fills the
        /// remaining space below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.grSendAccost = new GroupBox();
            this.btFind = new Button();
            this.btCheck = new Button();
            this.reciept = new RegFolder.Reciept();
            this.openFileDialog = new OpenFileDialog();
            this.lbFile = new EditLabel();
            this.lbCode = new EditLabel();
            this.grSendAccost.SuspendLayout();
            this.SuspendLayout();
            // 
            // grSendAccost
            // 
            this.grSendAccost.Controls.Add(this.btFind);
            this.grSendAccost.Controls.Add(this.btCheck);
            this.grSendAccost.Controls.Add(this.lbFile);
            this.grSendAccost.Controls.Add(this.lbCode);
            this.grSendAccost.Dock = DockStyle.Top;
            this.grSendAccost.Location = new Point(0, 0);
            this.grSendAccost.Name = "grSendAccost";
            this.grSendAccost.Size = new Size(470, 110);
            this.grSendAccost.TabIndex = 0;
            this.grSendAccost.TabStop = false;
            this.grSendAccost.Text = "Звернення";
            // 
            // btFind
            // 
            this.btFind.Location = new Point(400, 46);
            this.btFind.Name = "btFind";
            this.btFind.Size = new Size(64, 23);
            this.btFind.TabIndex = 5;
            this.btFind.Text = "Знайти...";
            this.btFind.UseVisualStyleBackColor = true;
            this.btFind.Click += new EventHandler(this.btFind_Click);
            // 
            // btCheck
            // 
            this.btCheck.Location = new Point(182, 74);
            this.btCheck.Name = "btCheck";
            this.btCheck.Size = new Size(111, 23);
            this.btCheck.TabIndex = 4;
            this.btCheck.Text = "Відправити";
            this.btCheck.UseVisualStyleBackColor = true;
            this.btCheck.Click += new EventHandler(this.btCheck_Click);
            // 
            // lbFile
            // 
            this.lbFile.AllowEdit = true;
            this.lbFile.AllowContent = "";
            this.lbFile.Caption = "Файл фінансової звітності";
            this.lbFile.ConstraintTag = null;
            this.lbFile.EditColor = Color.Honeydew;
            this.lbFile.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbFile.IsPassword = false;
            this.lbFile.LabelWidth = 148;
            this.lbFile.Location = new Point(21, 47);
            this.lbFile.MaxLength = null;
            this.lbFile.MinLength = null;
            this.lbFile.MultiLine = false;
            this.lbFile.Name = "lbFile";
            this.lbFile.ReadOnly = false;
            this.lbFile.Size = new Size(373, 21);
            this.lbFile.TabIndex = 3;
            this.lbFile.TabStop = false;
            this.lbFile.Value = "";
            // 
            // lbCode
            // 
            this.lbCode.AllowContent = "d{0123456789}";
            this.lbCode.AllowEdit = true;
            this.lbCode.Caption = "Код ЄДРПОУ";
            this.lbCode.ConstraintTag = null;
            this.lbCode.EditColor = SystemColors.Window;
            this.lbCode.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbCode.IsPassword = false;
            this.lbCode.LabelWidth = 148;
            this.lbCode.Location = new Point(22, 20);
            this.lbCode.MaxLength = null;
            this.lbCode.MinLength = null;
            this.lbCode.MultiLine = false;
            this.lbCode.Name = "lbCode";
            this.lbCode.ReadOnly = false;
            this.lbCode.RegExPattern = "";
            this.lbCode.Size = new Size(286, 21);
            this.lbCode.TabIndex = 2;
            this.lbCode.Value = "";
            // 
            // reciept
            // 
            this.reciept.BackColor = Color.Honeydew;
            this.reciept.CaptionGroup = "Результат";
            this.reciept.Dock = DockStyle.Fill;
            this.reciept.Location = new Point(0, 110);
            this.reciept.Name = "reciept";
            this.reciept.Size = new Size(470, 278);
            this.reciept.TabIndex = 1;
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog";
            // 
            // FarmeBlankSendAccost
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.BackColor = Color.Honeydew;
            this.Controls.Add(this.reciept);
            this.Controls.Add(this.grSendAccost);
            this.Name = "FarmeBlankSendAccost";
            this.Size = new Size(470, 388);
            this.grSendAccost.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
