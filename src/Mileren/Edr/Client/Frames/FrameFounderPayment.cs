/*
 * Edits a founder's contribution to the authorized capital as text fields and moves it to and from
 * an IDataClass record, using each field's Tag string as the record key. LoadData fills the fields
 * from the record, and SaveData writes them back as parsed numbers or as null when a field is
 * empty.
 */
namespace Mileren.Edr.Client.Frames {
    using Mileren.MELREZA.Common;

    /// <summary>
    /// Фрейм даних сплати засновником коштів
    /// </summary>
    public class FrameFounderPayment : FrameData {
        private EditLabel editBroughtCapital;
        private EditLabel editAuthCapital;

        /// <summary>
        /// Фрейм даних сплати засновником коштів
        /// </summary>
        public FrameFounderPayment() {
            InitializeComponent();
        }
        #region Методи IFrameDataBase
        /// <summary>
        /// Завантаження даних
        /// </summary>
        /// <param name="dc">дані</param>
        public void LoadData(IDataClass dc) {
            // Both fields are cleared first, so a null record or a missing key leaves them empty
            // instead of showing values from the previous record.
            editAuthCapital.Text = string.Empty;
            editBroughtCapital.Text = string.Empty;
            if (dc == null)
                return;

            if (dc[(string)editAuthCapital.Tag] != null)
                editAuthCapital.Text = dc[(string)editAuthCapital.Tag].ToString();
            if (dc[(string)editBroughtCapital.Tag] != null)
                editBroughtCapital.Text = dc[(string)editBroughtCapital.Tag].ToString();
        }
        /// <summary>
        /// Збереження даних
        /// </summary>
        /// <param name="dc">дані</param>
        public void SaveData(IDataClass dc) {
            if (dc == null)
                return;

            // An empty field stores null, so clearing a field removes the amount. The field's
            // pattern accepts up to 13 whole digits and two decimals after a dot or comma, for
            // example 1500,50.
            if (!string.IsNullOrEmpty(editAuthCapital.Text))
                dc[(string)editAuthCapital.Tag] = CommonUtils.ParseDouble( editAuthCapital.Text);
            else
                dc[(string)editAuthCapital.Tag] = null;
            if (!string.IsNullOrEmpty(editBroughtCapital.Text))
                dc[(string)editBroughtCapital.Tag] = CommonUtils.ParseDouble(editBroughtCapital.Text);
            else
                dc[(string)editBroughtCapital.Tag] = null;
        }

        #endregion
        private void InitializeComponent() {
            this.editBroughtCapital = new Mileren.MELREZA.Common.EditLabel();
            this.editAuthCapital = new Mileren.MELREZA.Common.EditLabel();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.Size = new System.Drawing.Size(415, 29);
            // 
            // editBroughtCapital
            // 
            this.editBroughtCapital.AllowContent = "";
            this.editBroughtCapital.AllowEdit = true;
            this.editBroughtCapital.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.editBroughtCapital.Caption = "Сплачений внесок засновника до статутного фонду";
            this.editBroughtCapital.ConstraintTag = null;
            this.editBroughtCapital.EditColor = System.Drawing.SystemColors.Window;
            this.editBroughtCapital.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.editBroughtCapital.IsPassword = false;
            this.editBroughtCapital.LabelWidth = 288;
            this.editBroughtCapital.Location = new System.Drawing.Point(3, 30);
            this.editBroughtCapital.MaxLength = ((int?)(null));
            this.editBroughtCapital.MinLength = ((int?)(null));
            this.editBroughtCapital.MultiLine = false;
            this.editBroughtCapital.Name = "editBroughtCapital";
            this.editBroughtCapital.ReadOnly = false;
            this.editBroughtCapital.RegExPattern = "^\\d{0,13}(?:[\\.\\,]\\d{0,2})?$";
            this.editBroughtCapital.Size = new System.Drawing.Size(407, 21);
            this.editBroughtCapital.TabIndex = 69;
            this.editBroughtCapital.Tag = "-Brought_capital";
            this.editBroughtCapital.Value = "";
            this.editBroughtCapital.Visible = false;
            // 
            // editAuthCapital
            // 
            this.editAuthCapital.AllowContent = "";
            this.editAuthCapital.AllowEdit = true;
            this.editAuthCapital.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.editAuthCapital.Caption = "Внесок засновника до статутного фонду (грн.)";
            this.editAuthCapital.ConstraintTag = null;
            this.editAuthCapital.EditColor = System.Drawing.SystemColors.Window;
            this.editAuthCapital.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.editAuthCapital.IsPassword = false;
            this.editAuthCapital.LabelWidth = 288;
            this.editAuthCapital.Location = new System.Drawing.Point(3, 3);
            this.editAuthCapital.MaxLength = ((int?)(null));
            this.editAuthCapital.MinLength = ((int?)(null));
            this.editAuthCapital.MultiLine = false;
            this.editAuthCapital.Name = "editAuthCapital";
            this.editAuthCapital.ReadOnly = false;
            this.editAuthCapital.RegExPattern = "^\\d{0,13}(?:[\\.\\,]\\d{0,2})?$";
            this.editAuthCapital.Size = new System.Drawing.Size(407, 21);
            this.editAuthCapital.TabIndex = 68;
            this.editAuthCapital.Tag = "Authorized_capital";
            this.editAuthCapital.Value = "";
            // 
            // FrameFounderPayment
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.editBroughtCapital);
            this.Controls.Add(this.editAuthCapital);
            this.Name = "FrameFounderPayment";
            this.Size = new System.Drawing.Size(415, 29);
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.editAuthCapital, 0);
            this.Controls.SetChildIndex(this.editBroughtCapital, 0);
            this.ResumeLayout(false);

        }


    }

}
