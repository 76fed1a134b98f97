/*
 * Shows a form that asks the web service for the state of a request identified by a code and a
 * request ID, and shows the reply in the result control. LoadArguments can pre-fill the code from
 * a FileObject stored in ParamSet, and pressing Enter in either field acts like clicking the Check
 * button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;
using Mileren.Edr.Client;
using WebService;

namespace Mileren.Edr.Client.Frames
{
    // Фрейм проверки состояния звернення
    public class FrameBlankViewReciept : FrameContainer
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox grSearchParams;
        private Button btCheck;
        private EditLabel lbAccountId;
        private RegFolder.Reciept result;
        private EditLabel lbCode;

        public FrameBlankViewReciept()
        {
            InitializeComponent();
            // Задаем максимальные длины полей
            this.lbAccountId.MaxLength = 12;
            // These limits repeat the values InitializeComponent has already set: 12 characters
            // for the ID and 8 for the code.
            this.lbCode.MaxLength = 8;

            // Задаем обработчики событий
            lbCode.EnterPressed += new KeyEventHandler(label_EnterPressed);
            lbAccountId.EnterPressed += new KeyEventHandler(label_EnterPressed);
        }

        // Отримати параметри події
        public void LoadArguments()
        {
            // Проверим, выбирали ли мы ранее какой-либо файл
            if (ParamSet.Exists(Consts.ParamFile))
            {
                // The "as" cast gives null for a missing value or one of another type, and the
                // next test skips both cases.
                FileObject file = (ParamSet[Consts.ParamFile].Value) as FileObject;

                // Проверим, а был ли задан файл и получим код из него
                if (file != null)
                {
                    // Unlike the send frame, there is no File.Exists check before LoadCode here.
                    lbCode.Text = DataAdapter.LoadCode(file);
                }
            }
        }

        #region Методы-обработчики событий

        // Нажатие клавишы в определённом поле
        private void label_EnterPressed(object sender, EventArgs e)
        {
            btCheck.Select();
            btCheck.PerformClick();
        }

        // Кнопка проверки
        private void btCheck_Click(object sender, EventArgs e)
        {
            // Перевод курсора в состояние ожидания
            using (new CursorStack())
            {
                // Очищаем , что-бы обновить результат
                result.Clear();
                // Neither field is checked locally, so empty text goes straight to ProcessRequest;
                // the earlier Clear keeps the old result from staying on screen if this call
                // throws.
                result.SetDataSource(WebServiceAdapter.Instance.ProcessRequest(lbCode.Text, lbAccountId.Text));
            }
        }
        #endregion End methods

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The parameter group is docked at the top with a height of 114, and result fills the rest
        /// of the frame.
        /// </summary>
        private void InitializeComponent()
        {
            this.grSearchParams = new GroupBox();
            this.btCheck = new Button();
            this.lbAccountId = new EditLabel();
            this.result = new RegFolder.Reciept();
            this.lbCode = new EditLabel();
            this.grSearchParams.SuspendLayout();
            this.SuspendLayout();
            // 
            // grSearchParams
            // 
            this.grSearchParams.Controls.Add(this.btCheck);
            this.grSearchParams.Controls.Add(this.lbCode);
            this.grSearchParams.Controls.Add(this.lbAccountId);
            this.grSearchParams.Dock = DockStyle.Top;
            this.grSearchParams.Location = new Point(0, 0);
            this.grSearchParams.Name = "grSearchParams";
            this.grSearchParams.Size = new Size(470, 114);
            this.grSearchParams.TabIndex = 0;
            this.grSearchParams.TabStop = false;
            this.grSearchParams.Text = "Вхідні параметри";
            // 
            // btCheck
            // 
            this.btCheck.Location = new Point(182, 74);
            this.btCheck.Name = "btCheck";
            this.btCheck.Size = new Size(111, 23);
            this.btCheck.TabIndex = 2;
            this.btCheck.Text = "Перевірити";
            this.btCheck.UseVisualStyleBackColor = true;
            this.btCheck.Click += new EventHandler(this.btCheck_Click);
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
            this.lbCode.Location = new Point(22, 47);
            this.lbCode.MaxLength = 8;
            this.lbCode.MinLength = null;
            this.lbCode.MultiLine = false;
            this.lbCode.Name = "lbCode";
            this.lbCode.ReadOnly = false;
            this.lbCode.RegExPattern = "";
            this.lbCode.Size = new Size(286, 21);
            this.lbCode.TabIndex = 1;
            this.lbCode.Value = "";
            // 
            // lbAccountId
            // 
            this.lbAccountId.AllowContent = "d{0123456789}";
            this.lbAccountId.AllowEdit = true;
            this.lbAccountId.Caption = "Ідентифікатор звернення";
            this.lbAccountId.ConstraintTag = null;
            this.lbAccountId.EditColor = SystemColors.Window;
            this.lbAccountId.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.lbAccountId.IsPassword = false;
            this.lbAccountId.LabelWidth = 148;
            this.lbAccountId.Location = new Point(22, 20);
            this.lbAccountId.MaxLength = 12;
            this.lbAccountId.MinLength = null;
            this.lbAccountId.MultiLine = false;
            this.lbAccountId.Name = "lbAccountId";
            this.lbAccountId.ReadOnly = false;
            this.lbAccountId.RegExPattern = "";
            this.lbAccountId.Size = new Size(286, 21);
            this.lbAccountId.TabIndex = 0;
            this.lbAccountId.Value = "";
            // 
            // result
            // 
            this.result.BackColor = Color.Honeydew;
            this.result.CaptionGroup = "Результат перевірки";
            this.result.Dock = DockStyle.Fill;
            this.result.Location = new Point(0, 114);
            this.result.Name = "result";
            this.result.Size = new Size(470, 274);
            this.result.TabIndex = 1;
            // 
            // FrameBlankViewReciept
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.BackColor = Color.Honeydew;
            this.Controls.Add(this.result);
            this.Controls.Add(this.grSearchParams);
            this.Name = "FrameBlankViewReciept";
            this.Size = new Size(470, 388);
            this.grSearchParams.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
