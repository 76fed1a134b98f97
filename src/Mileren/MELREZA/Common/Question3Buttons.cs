/*
 * Extends the yes/no dialog with a third button that returns DialogResult.Retry. The constructor
 * is private, so every instance comes from a Show overload. Show sets the three button texts,
 * widens the buttons to fit them and the form to fit the buttons, and picks which button leads the
 * tab order. It then sets the caption and question and shows the form modally. The shorter
 * overloads, including the two that hide Question.Show, fill in default button texts and leave No
 * first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Mileren.MELREZA.Common {
    public class Question3Buttons : Question
    {
        /// <summary>
        /// Padding added to each button's measured text width.
        /// </summary>
        private const int BTN_SHIFT = 20;
        /// <summary>
        /// Spacing unit; the form-width sum adds 2 * 8 * 2 = 32 px for gaps.
        /// </summary>
        private const int BTN_SPACE = 8;
        private const int BTN_MIN_WIDTH = 72;

        private System.ComponentModel.IContainer components;
        private Button btnSome;

        #region Constructors

        /// <summary>
        /// Question's constructor runs first and builds the Yes and No buttons; this one then adds
        /// btnSome to their panel.
        /// </summary>
        private Question3Buttons()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Must run after the button texts are set. Each button is its measured text width plus 20
        /// px, but never below 72. The form only ever widens, to the sum of the buttons plus 32.
        /// Example: three 72-px buttons need 248, less than the designed width, so it stays.
        /// </summary>
        private void CalculateButtonsAndFormSize()
        {
            // SizeF.ToSize truncates, so text measured at 61.7 px gives 61 + 20 = 81, which is
            // above the 72 floor, and the button is 81 wide.
            btnSome.Width = Math.Max(BTN_MIN_WIDTH,
                this.CreateGraphics().MeasureString(btnSome.Text,btnSome.Font).ToSize().Width + BTN_SHIFT
            );
            btnYes.Width  = Math.Max(BTN_MIN_WIDTH,
                this.CreateGraphics().MeasureString(btnYes.Text,btnYes.Font).ToSize().Width + BTN_SHIFT
            );
            btnNo.Width   = Math.Max(BTN_MIN_WIDTH,
                this.CreateGraphics().MeasureString(btnNo.Text,btnNo.Font).ToSize().Width + BTN_SHIFT
            );
            int diff = btnSome.Width + btnYes.Width + btnNo.Width + 2 * BTN_SPACE*2;
            // For example, buttons of 150, 150 and 100 need 432, which is more than the designed
            // 378-px client area, so Width becomes 432.
            Width = Math.Max(Width, diff);
        }
        #endregion

        /// <summary>
        /// The third button returns DialogResult.Retry.
        /// </summary>
        public static DialogResult Show(string text, string caption, string noButtonText, string yesButtonText, string someButtonText, int defaultButton)
        {
            Question3Buttons dlg = new Question3Buttons();

            dlg.btnNo.Text       = noButtonText;
            dlg.btnYes.Text      = yesButtonText;
            dlg.btnSome.Text     = someButtonText;
            dlg.CalculateButtonsAndFormSize(); 

            // Any other value keeps the designer tab order, where No is first (TabIndex 0). A
            // value of 2 puts Yes first, and 3 puts the third button first.
            switch (defaultButton)
            {
                case 2:
                    dlg.btnYes.TabIndex  = 0;
                    dlg.btnNo.TabIndex   = 1;
                    dlg.btnSome.TabIndex = 2;
                    break;
                case 3:
                    dlg.btnYes.TabIndex  = 1;
                    dlg.btnNo.TabIndex   = 2;
                    dlg.btnSome.TabIndex = 0;
                    break;
            }

            dlg.Text             = caption;
            dlg.lblQuestion.Text = text;
            return dlg.ShowDialog();
        }

        /// <summary>
        /// Uses the default No and Yes texts; each &amp; makes the next letter an Alt access key.
        /// </summary>
        public static DialogResult Show(string text, string caption, string someButtonText, int defaultButton)
        {
            return Show(text, caption, "&Ні", "&Так", someButtonText, defaultButton);
        }

        /// <summary>
        /// Hides Question.Show so this class still shows three buttons. Its defaults are No first
        /// and the designer's button texts.
        /// </summary>
        public new static DialogResult Show(string text)
        {
            // A defaultButton of 1 matches no case, so the designer order with No first stays.
            return Show(text, Application.ProductName, "&Ні", "&Так", "&Ігнорувати", 1);
        }

        public new static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, "&Ні", "&Так", "&Ігнорувати", 1);
        }

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mileren.MELREZA.Common.Question3Buttons));
            this.btnSome = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.pnlContent.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnSome);
            this.pnlButtons.Controls.SetChildIndex(this.btnNo, 3);
            this.pnlButtons.Controls.SetChildIndex(this.btnYes, 1);
            this.pnlButtons.Controls.SetChildIndex(this.btnSome, 0);
            // 
            // btnNo
            //
            this.btnNo.Location = new System.Drawing.Point(304, 0);
            this.btnNo.TabIndex = 0;
            // 
            // btnYes
            //
            this.btnYes.Location = new System.Drawing.Point(208, 0);
            this.btnYes.TabIndex = 1;
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.Images.SetKeyName(0, "Mail.png");
            this.imageList.Images.SetKeyName(1, "Card.png");
            // 
            // btnSome
            // 
            this.btnSome.DialogResult = System.Windows.Forms.DialogResult.Retry;
            this.btnSome.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnSome.Location = new System.Drawing.Point(136, 0);
            this.btnSome.Name = "btnSome";
            this.btnSome.Size = new System.Drawing.Size(BTN_MIN_WIDTH, 23);
            this.btnSome.TabIndex = 2;
            this.btnSome.Text = "&Some";
            this.btnSome.UseVisualStyleBackColor = true;
            // 
            // Question3Buttons
            // 
            this.ClientSize = new System.Drawing.Size(378, 178);
            this.Name = "Question3Buttons";
            this.pnlButtons.ResumeLayout(false);
            this.pnlContent.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
