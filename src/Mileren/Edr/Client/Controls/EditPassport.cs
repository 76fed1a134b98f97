/*
 * A passport-data field made of a read-only multi-line text box, a caption label and a "..."
 * button. Clicking the button, double-clicking the text box, or pressing any key other than Escape
 * in it opens a DialogOkCancel hosting a FramePassport. On OK the frame's PassportText is shown
 * line by line, and PassportData is replaced by a new passport object that the frame fills in. The
 * resulting text change raises FireStateChanged; on cancel nothing changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mileren.MELREZA.Common;
using Mileren.Edr.Client.DataObjects;
using Mileren.Edr.Client.Forms;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
	/// Контрол ввода паспортных данных
	/// </summary>
	public class EditPassport : Mileren.MELREZA.Common.ControlBase
	{
        #region Private fields
        /// <summary>
        /// Null until the dialog is first confirmed with OK.
        /// </summary>
        private IDataClass mDataClass;
        #endregion Private fields

        #region Public properties

        /// <summary>
        /// Данные контрола
        /// </summary>
        public IDataClass PassportData
        {
            get
            {
                return mDataClass;
            }
        }

        /// <summary>
        /// Текст метки
        /// </summary>
        public string Caption
        {
            get
            {
                return label.Text;
            }
            set
            {
                label.Text = value;
            }
        }

        #endregion Public properties

        #region Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label;
        private System.Windows.Forms.Button button;
        private System.Windows.Forms.TextBox textBox;

        #endregion Controls

        #region Конструктор

        public EditPassport()
		{
            InitializeComponent();
		}

        #endregion Конструктор

        #region События на кнопку "..."

        private void button_Click(object sender, System.EventArgs e)
        {
            FramePassport frmPassportFrame = new FramePassport();
            DialogOkCancel dlgPassportData = new DialogOkCancel(Caption, @"Внесення паспортних даних", @"Заповніть всі необходні поля");
            dlgPassportData.AttachFrame = frmPassportFrame;
            // On any result other than OK both the text and PassportData stay as they were.
            if (dlgPassportData.ShowDialog() == DialogResult.OK)
            {
                // Each '\n'-separated part of the frame's text becomes one line of the text box.
                textBox.Lines = frmPassportFrame.PassportText.Split('\n');
                // A new object is created for each confirmation, so a reference obtained earlier
                // from PassportData is not updated.
                mDataClass = DataClassFactory.CreatePassport();
                frmPassportFrame.FillPassportData(ref mDataClass);
            }
        }

        private void textBox_DoubleClick(object sender, System.EventArgs e)
        {
            this.button_Click(sender, e);
        }

        private void textBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // The text box is read-only, so any key other than Escape opens the dialog instead of
            // typing.
            if (e.KeyChar != (char)System.Windows.Forms.Keys.Escape)
            {
                this.button_Click(sender, e);
            }
        }

        private void textBox_TextChanged(object sender, System.EventArgs e)
        {
            // The text is changed only by the dialog's result, so this reports each confirmed
            // edit.
            FireStateChanged();
        }

        #endregion События на кнопку "..."

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        private void InitializeComponent()
        {
            this.label = new System.Windows.Forms.Label();
            this.button = new System.Windows.Forms.Button();
            this.textBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label
            // 
            this.label.AutoSize = true;
            this.label.Location = new System.Drawing.Point(3, 3);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(81, 13);
            this.label.TabIndex = 8;
            this.label.Text = @"Паспортні дані";
            // 
            // button
            // 
            this.button.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.button.Location = new System.Drawing.Point(282, 20);
            this.button.Name = "button";
            this.button.Size = new System.Drawing.Size(22, 22);
            this.button.TabIndex = 1;
            this.button.TabStop = false;
            this.button.Text = "...";
            this.button.UseVisualStyleBackColor = true;
            this.button.Click += new System.EventHandler(this.button_Click);
            // 
            // textBox
            // 
            this.textBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox.BackColor = System.Drawing.SystemColors.Window;
            this.textBox.Location = new System.Drawing.Point(6, 21);
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.ReadOnly = true;
            this.textBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.textBox.Size = new System.Drawing.Size(274, 63);
            this.textBox.TabIndex = 0;
            this.textBox.DoubleClick += new System.EventHandler(this.textBox_DoubleClick);
            this.textBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBox_KeyPress);
            this.textBox.TextChanged += new System.EventHandler(this.textBox_TextChanged);
            // 
            // EditPassport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label);
            this.Controls.Add(this.button);
            this.Controls.Add(this.textBox);
            this.Name = "EditPassport";
            this.Size = new System.Drawing.Size(307, 91);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Код, автоматически созданный конструктором компонентов

        #endregion Windows Form Designer generated code
    }
}
