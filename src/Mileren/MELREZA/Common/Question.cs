/*
 * Asks a yes/no question in a modal dialog derived from MessageBase. Callers use a static Show,
 * which builds the form, fixes its minimum size, sets the caption and question, and returns what
 * ShowDialog returns: Yes or No from the buttons. The button panel, the label and both buttons are
 * protected, so a subclass can add buttons and relabel them before showing.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common {
    public class Question :MessageBase
    {
        private System.ComponentModel.IContainer components;
        private PictureBox DialogPicture;
        /// <summary>
        /// These are three 8-px spacers docked right, which keep gaps between and beside the Yes
        /// and No buttons.
        /// </summary>
        private Panel panel2;
        private Panel panel3;
        private Panel panel4;

        #region Constructors

        private string QuestionText
        {
            get { return lblQuestion.Text; }
            set { lblQuestion.Text = value; }
        }

        private string Caption
        {
            get { return this.Text; }
            set { this.Text = value; }
        }

        /// <summary>
        /// Protected so that instances come from Show or from subclasses.
        /// </summary>
        protected Question()
        {
            InitializeComponent();
            // The info image is set in code, because the designer leaves the picture box empty.
            DialogPicture.Image = Mileren.MELREZA.Common.Properties.Resources.info;
        }

        #endregion

        public static DialogResult Show(string text)
        {
            // Uses Application.ProductName as the caption.
            return Show(text, Application.ProductName);
        }

        public static DialogResult Show(string text, string caption)
        {
            Question dlg = new Question();
            // Keeps the user from shrinking the dialog below its designed size.
            dlg.MinimumSize = dlg.Size;
            dlg.Text = caption;
            dlg.lblQuestion.Text = text;
            // The Yes and No buttons carry DialogResult.Yes and No, which ShowDialog returns.
            return dlg.ShowDialog();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Mileren.MELREZA.Common.Question));
            this.lblQuestion = new System.Windows.Forms.Label();
            this.btnYes = new System.Windows.Forms.Button();
            this.btnNo = new System.Windows.Forms.Button();
            this.DialogPicture = new System.Windows.Forms.PictureBox();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DialogPicture)).BeginInit();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            this.pnlContent.Controls.Add(this.pnlButtons);
            this.pnlContent.Controls.Add(this.DialogPicture);
            this.pnlContent.Controls.Add(this.lblQuestion);
            this.pnlContent.Location = new System.Drawing.Point(1, 23);
            this.pnlContent.Size = new System.Drawing.Size(376, 154);
            this.pnlContent.Controls.SetChildIndex(this.lblQuestion, 0);
            this.pnlContent.Controls.SetChildIndex(this.DialogPicture, 0);
            this.pnlContent.Controls.SetChildIndex(this.pnlButtons, 0);
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.Images.SetKeyName(0, "Mail.png");
            this.imageList.Images.SetKeyName(1, "Card.png");
            // 
            // lblQuestion
            // 
            this.lblQuestion.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.lblQuestion.Location = new System.Drawing.Point(54, 13);
            this.lblQuestion.Name = "lblQuestion";
            this.lblQuestion.Size = new System.Drawing.Size(310, 107);
            this.lblQuestion.TabIndex = 1;
            this.lblQuestion.Text = "Question Text Goes Here";
            // 
            // btnYes
            // 
            this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
            this.btnYes.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnYes.Location = new System.Drawing.Point(216, 0);
            this.btnYes.Name = "btnYes";
            this.btnYes.Size = new System.Drawing.Size(72, 23);
            this.btnYes.TabIndex = 4;
            this.btnYes.Text = "Так";
            this.btnYes.UseVisualStyleBackColor = true;
            // 
            // btnNo
            // 
            this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
            this.btnNo.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnNo.Location = new System.Drawing.Point(296, 0);
            this.btnNo.Name = "btnNo";
            this.btnNo.Size = new System.Drawing.Size(72, 23);
            this.btnNo.TabIndex = 5;
            this.btnNo.Text = "Ні";
            this.btnNo.UseVisualStyleBackColor = true;
            // 
            // DialogPicture
            // 
            this.DialogPicture.Location = new System.Drawing.Point(13, 17);
            this.DialogPicture.Name = "DialogPicture";
            this.DialogPicture.Size = new System.Drawing.Size(32, 32);
            this.DialogPicture.TabIndex = 6;
            this.DialogPicture.TabStop = false;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.panel4);
            this.pnlButtons.Controls.Add(this.btnYes);
            this.pnlButtons.Controls.Add(this.panel2);
            this.pnlButtons.Controls.Add(this.btnNo);
            this.pnlButtons.Controls.Add(this.panel3);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 124);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(0);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(376, 23);
            this.pnlButtons.TabIndex = 7;
            // 
            // panel4
            // 
            this.panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel4.Location = new System.Drawing.Point(208, 0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(8, 23);
            this.panel4.TabIndex = 7;
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(288, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(8, 23);
            this.panel2.TabIndex = 0;
            // 
            // panel3
            // 
            this.panel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel3.Location = new System.Drawing.Point(368, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(8, 23);
            this.panel3.TabIndex = 6;
            // 
            // Question
            // 
            this.ClientSize = new System.Drawing.Size(378, 178);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "Question";
            this.pnlContent.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DialogPicture)).EndInit();
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Designer part variables

        /// <summary>
        /// Docked to the bottom of the content panel; Question3Buttons adds its third button here.
        /// </summary>
        protected Panel pnlButtons;
        protected Label lblQuestion;
        protected Button btnNo;
        protected Button btnYes;

        #endregion
    }
}
