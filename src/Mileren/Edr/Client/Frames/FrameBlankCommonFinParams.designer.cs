using Mileren.Edr.Client.Controls;
namespace Mileren.Edr.Client.Frames
{
    partial class FrameBlankCommonFinParams
    {
        /// <summary> 
        /// Требуется переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Обязательный метод для поддержки конструктора - не изменяйте 
        /// содержимое данного метода при помощи редактора кода.
        /// </summary>
        private void 	InitializeComponent() {
			this.cbViewDictionary = new ComboBoxDictionary();
			this.lbViewDictionary = new System.Windows.Forms.Label();
			this.subjectActivity = new Mileren.Edr.Client.Controls.SubjectActivity();
			this.SuspendLayout();
			// 
			// shapeRectCaption
			// 
			this.shapeRectCaption.BackColor = System.Drawing.Color.Honeydew;
			this.shapeRectCaption.Background = System.Drawing.Color.Honeydew;
			this.shapeRectCaption.BorderColor = System.Drawing.Color.SeaGreen;
			this.shapeRectCaption.Caption = "Загальна інформація";
			this.shapeRectCaption.Size = new System.Drawing.Size(441,118);
			// 
			// cbViewDictionary
			// 
			this.cbViewDictionary.ActualityDate = null;
			this.cbViewDictionary.AllowDrop = true;
			this.cbViewDictionary.AllowEdit = true;
			this.cbViewDictionary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.cbViewDictionary.BackColor = System.Drawing.Color.Honeydew;
			this.cbViewDictionary.CanBeEmpty = false;
			this.cbViewDictionary.ConstraintTag = null;
			this.cbViewDictionary.DefaultItemById = "1";
			this.cbViewDictionary.EditColor = System.Drawing.SystemColors.Window;
			this.cbViewDictionary.Font = new System.Drawing.Font("Tahoma",8.25F,System.Drawing.FontStyle.Regular,System.Drawing.GraphicsUnit.Point,204);
			this.cbViewDictionary.LabelWidth = 0;
			this.cbViewDictionary.Location = new System.Drawing.Point(120,47);
			this.cbViewDictionary.Name = "cbViewDictionary";
			this.cbViewDictionary.SelectedIndex = -1;
			this.cbViewDictionary.SelectedItem = null;
			this.cbViewDictionary.SelectedItemByName = null;
			this.cbViewDictionary.Size = new System.Drawing.Size(310,24);
			this.cbViewDictionary.StateChanged += new System.EventHandler(this.cbViewDictionary_StateChanged);
			this.cbViewDictionary.TabIndex = 1000002;
			this.cbViewDictionary.Tag = "SUB_TYPE_ID";
			this.cbViewDictionary.VisibleCaption = true;
			this.cbViewDictionary.ZDictionary = "FIN_REPORT_SUBTYPE";
			// 
			// lbViewDictionary
			// 
			this.lbViewDictionary.AutoSize = true;
			this.lbViewDictionary.BackColor = System.Drawing.Color.Honeydew;
			this.lbViewDictionary.Location = new System.Drawing.Point(6,51);
			this.lbViewDictionary.Name = "lbViewDictionary";
			this.lbViewDictionary.Size = new System.Drawing.Size(108,13);
			this.lbViewDictionary.TabIndex = 1000003;
			this.lbViewDictionary.Text = "Форма звітності для";
			this.lbViewDictionary.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// subjectActivity
			// 
			this.subjectActivity.ActivityKind = null;
			this.subjectActivity.ActualityDate = null;
			this.subjectActivity.AllowEdit = true;
			this.subjectActivity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
							| System.Windows.Forms.AnchorStyles.Right)));
			this.subjectActivity.BackColor = System.Drawing.Color.Honeydew;
			this.subjectActivity.ConstraintTag = null;
			this.subjectActivity.Location = new System.Drawing.Point(5,77);
			this.subjectActivity.Name = "subjectActivity";
			this.subjectActivity.Size = new System.Drawing.Size(428,26);
			this.subjectActivity.TabIndex = 1000005;
			this.subjectActivity.Tag = "FIN_REPORT1.FINACTIVITY_KINDS";
			// 
			// FrameBlankCommonFinParams
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F,13F);
			this.BackgroundFrame = System.Drawing.Color.Honeydew;
			this.BorderColorFrame = System.Drawing.Color.SeaGreen;
			this.CaptionFrame = "Загальна інформація";
			this.Controls.Add(this.subjectActivity);
			this.Controls.Add(this.lbViewDictionary);
			this.Controls.Add(this.cbViewDictionary);
			this.Name = "FrameBlankCommonFinParams";
			this.hlpProvFrames.SetShowHelp(this, false);
			this.Size = new System.Drawing.Size(441,118);
			this.Controls.SetChildIndex(this.shapeRectCaption,0);
			this.Controls.SetChildIndex(this.cbViewDictionary,0);
			this.Controls.SetChildIndex(this.lbViewDictionary,0);
			this.Controls.SetChildIndex(this.subjectActivity,0);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

        #endregion

        protected System.Windows.Forms.Label lbViewDictionary;
        protected ComboBoxDictionary cbViewDictionary;
        private SubjectActivity subjectActivity;
    }
}
