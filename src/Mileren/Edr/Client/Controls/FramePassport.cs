/*
 * Collects a passport's series, number and issuer in three text boxes. PassportText turns them
 * into a display string, and FillPassportData writes the trimmed values into a PASSPORT record.
 * AreYouReady keeps the hosting dialog from closing with OK until all three fields hold non-blank
 * text.
 */
using System;
using System.Windows.Forms;
using Mileren.MELREZA.Common;
using Mileren.Edr.Client.DataObjects;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Фрейм ввода паспортных данных: серия, номер и кем выдан (поля PASSPORT)
    /// </summary>
    public class FramePassport : FrameBase
    {
        private System.ComponentModel.IContainer components = null;
        private Label lblSr;
        private Label lblNum;
        private Label lblPublisher;
        private TextBox textSr;
        private TextBox textNum;
        private TextBox textPublisher;

        public FramePassport()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Text for the passport field, two lines separated by '\n': series and number, then the
        /// issuer. For example "серія АБ номер 123456\nвиданий Київським РВ".
        /// </summary>
        public string PassportText
        {
            get
            {
                // Each part is trimmed, and blank fields still leave their labels, so three empty
                // boxes give "серія  номер \nвиданий ".
                return string.Format("серія {0} номер {1}\nвиданий {2}", textSr.Text.Trim(), textNum.Text.Trim(), textPublisher.Text.Trim());
            }
        }

        /// <summary>
        /// Writes series, number and issuer into the PASSPORT record; a null record is created.
        /// </summary>
        public void FillPassportData(ref IDataClass dc)
        {
            // dc is passed by ref so that the caller receives the newly created record.
            if (dc == null)
                dc = DataClassFactory.CreatePassport();
            dc["Sr"] = textSr.Text.Trim();
            dc["Num"] = textNum.Text.Trim();
            dc["Publisher"] = textPublisher.Text.Trim();
        }

        /// <summary>
        /// OK is refused while a field is empty; the first empty field gets the focus.
        /// </summary>
        public override bool AreYouReady(DialogResult dr)
        {
            if (dr == DialogResult.OK)
            {
                // Fields are checked in screen order, so when both series and issuer are blank,
                // the series box takes the focus.
                foreach (TextBox box in new TextBox[] { textSr, textNum, textPublisher })
                {
                    // Whitespace alone counts as empty, which matches the trimming done when the
                    // values are written out.
                    if (box.Text.Trim().Length == 0)
                    {
                        new MessageOk("Заповніть всі необхідні поля").ShowDialog();
                        box.Select();
                        return false;
                    }
                }
            }
            // Other results, Cancel among them, skip the checks and go straight to the base.
            return base.AreYouReady(dr);
        }

        #region Код, автоматически созданный конструктором компонентов

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab order runs series, number, issuer. The issuer box is multiline and anchored on all
        /// sides, so it grows with the frame.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSr = new System.Windows.Forms.Label();
            this.lblNum = new System.Windows.Forms.Label();
            this.lblPublisher = new System.Windows.Forms.Label();
            this.textSr = new System.Windows.Forms.TextBox();
            this.textNum = new System.Windows.Forms.TextBox();
            this.textPublisher = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lblSr
            // 
            this.lblSr.AutoSize = true;
            this.lblSr.Location = new System.Drawing.Point(8, 11);
            this.lblSr.Name = "lblSr";
            this.lblSr.Size = new System.Drawing.Size(90, 13);
            this.lblSr.TabIndex = 6;
            this.lblSr.Text = "Серія";
            // 
            // textSr
            // 
            this.textSr.Location = new System.Drawing.Point(104, 8);
            this.textSr.Name = "textSr";
            this.textSr.Size = new System.Drawing.Size(60, 21);
            this.textSr.TabIndex = 0;
            // 
            // lblNum
            // 
            this.lblNum.AutoSize = true;
            this.lblNum.Location = new System.Drawing.Point(8, 38);
            this.lblNum.Name = "lblNum";
            this.lblNum.Size = new System.Drawing.Size(90, 13);
            this.lblNum.TabIndex = 7;
            this.lblNum.Text = "Номер";
            // 
            // textNum
            // 
            this.textNum.Location = new System.Drawing.Point(104, 35);
            this.textNum.Name = "textNum";
            this.textNum.Size = new System.Drawing.Size(120, 21);
            this.textNum.TabIndex = 1;
            // 
            // lblPublisher
            // 
            this.lblPublisher.AutoSize = true;
            this.lblPublisher.Location = new System.Drawing.Point(8, 65);
            this.lblPublisher.Name = "lblPublisher";
            this.lblPublisher.Size = new System.Drawing.Size(90, 13);
            this.lblPublisher.TabIndex = 8;
            this.lblPublisher.Text = "Ким виданий";
            // 
            // textPublisher
            // 
            this.textPublisher.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.textPublisher.Location = new System.Drawing.Point(104, 62);
            this.textPublisher.Multiline = true;
            this.textPublisher.Name = "textPublisher";
            this.textPublisher.Size = new System.Drawing.Size(248, 52);
            this.textPublisher.TabIndex = 2;
            // 
            // FramePassport
            // 
            this.Controls.Add(this.lblSr);
            this.Controls.Add(this.textSr);
            this.Controls.Add(this.lblNum);
            this.Controls.Add(this.textNum);
            this.Controls.Add(this.lblPublisher);
            this.Controls.Add(this.textPublisher);
            this.Name = "FramePassport";
            this.Size = new System.Drawing.Size(360, 122);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Код, автоматически созданный конструктором компонентов
    }
}
