namespace RegFolder
{
    partial class Reciept
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox grResult;
        private System.Windows.Forms.ListBox  messagesList;
        private System.Windows.Forms.Label                 lbMessage;
        private Mileren.MELREZA.Common.EditLabel               lbState;
        private Mileren.MELREZA.Common.EditLabel               lbCode;
        private Mileren.MELREZA.Common.EditLabel               lbAccountId;

        protected override void Dispose(bool disposing)
        {
            if ( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.grResult = new System.Windows.Forms.GroupBox();
            this.messagesList = new System.Windows.Forms.ListBox();
            this.lbMessage = new System.Windows.Forms.Label();
            this.lbState = new Mileren.MELREZA.Common.EditLabel();
            this.lbCode = new Mileren.MELREZA.Common.EditLabel();
            this.lbAccountId = new Mileren.MELREZA.Common.EditLabel();
            this.grResult.SuspendLayout();
            this.SuspendLayout();
            // 
            // grResult
            // 
            this.grResult.Controls.Add(this.messagesList);
            this.grResult.Controls.Add(this.lbMessage);
            this.grResult.Controls.Add(this.lbState);
            this.grResult.Controls.Add(this.lbCode);
            this.grResult.Controls.Add(this.lbAccountId);
            this.grResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grResult.Location = new System.Drawing.Point(0, 0);
            this.grResult.Name = "grResult";
            this.grResult.Size = new System.Drawing.Size(470, 273);
            this.grResult.TabIndex = 2;
            this.grResult.TabStop = false;
            this.grResult.Text = "Результат перевірки";
            // 
            // messagesList
            // 
            this.messagesList.BackColor = System.Drawing.Color.Honeydew;
            this.messagesList.FormattingEnabled = true;
            this.messagesList.HorizontalScrollbar = true;
            this.messagesList.Location = new System.Drawing.Point(7, 119);
            this.messagesList.Name = "messagesList";
            this.messagesList.SelectionMode = System.Windows.Forms.SelectionMode.None;
            this.messagesList.Size = new System.Drawing.Size(457, 147);
            this.messagesList.TabIndex = 5;
            this.messagesList.TabStop = false;
            // 
            // lbMessage
            // 
            this.lbMessage.AutoSize = true;
            this.lbMessage.Location = new System.Drawing.Point(4, 104);
            this.lbMessage.Name = "lbMessage";
            this.lbMessage.Size = new System.Drawing.Size(82, 13);
            this.lbMessage.TabIndex = 4;
            this.lbMessage.Text = "Повідомлення:";
            // 
            // lbState
            // 
            this.lbState.AllowContent = "";
            this.lbState.AllowEdit = false;
            this.lbState.Caption = "Стан звернення:";
            this.lbState.ConstraintTag = null;
            this.lbState.EditColor = System.Drawing.Color.Honeydew;
            this.lbState.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbState.IsPassword = false;
            this.lbState.LabelWidth = 148;
            this.lbState.Location = new System.Drawing.Point(22, 76);
            this.lbState.MaxLength = null;
            this.lbState.MinLength = null;
            this.lbState.MultiLine = false;
            this.lbState.Name = "lbState";
            this.lbState.ReadOnly = true;
            this.lbState.RegExPattern = "";
            this.lbState.Size = new System.Drawing.Size(442, 21);
            this.lbState.TabIndex = 2;
            this.lbState.TabStop = false;
            this.lbState.Value = "";
            // 
            // lbCode
            // 
            this.lbCode.AllowContent = "";
            this.lbCode.AllowEdit = false;
            this.lbCode.Caption = "Код ЄДРПОУ:";
            this.lbCode.ConstraintTag = null;
            this.lbCode.EditColor = System.Drawing.Color.Honeydew;
            this.lbCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbCode.IsPassword = false;
            this.lbCode.LabelWidth = 148;
            this.lbCode.Location = new System.Drawing.Point(22, 49);
            this.lbCode.MaxLength = null;
            this.lbCode.MinLength = null;
            this.lbCode.MultiLine = false;
            this.lbCode.Name = "lbCode";
            this.lbCode.ReadOnly = true;
            this.lbCode.RegExPattern = "";
            this.lbCode.Size = new System.Drawing.Size(286, 21);
            this.lbCode.TabIndex = 1;
            this.lbCode.TabStop = false;
            this.lbCode.Value = "";
            // 
            // lbAccountId
            // 
            this.lbAccountId.AllowContent = "";
            this.lbAccountId.AllowEdit = false;
            this.lbAccountId.Caption = "Ідентифікатор звернення:";
            this.lbAccountId.ConstraintTag = null;
            this.lbAccountId.EditColor = System.Drawing.Color.Honeydew;
            this.lbAccountId.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbAccountId.IsPassword = false;
            this.lbAccountId.LabelWidth = 148;
            this.lbAccountId.Location = new System.Drawing.Point(22, 20);
            this.lbAccountId.MaxLength = null;
            this.lbAccountId.MinLength = null;
            this.lbAccountId.MultiLine = false;
            this.lbAccountId.Name = "lbAccountId";
            this.lbAccountId.ReadOnly = true;
            this.lbAccountId.RegExPattern = "";
            this.lbAccountId.Size = new System.Drawing.Size(286, 21);
            this.lbAccountId.TabIndex = 0;
            this.lbAccountId.TabStop = false;
            this.lbAccountId.Value = "";
            // 
            // Reciept
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Honeydew;
            this.Controls.Add(this.grResult);
            this.Name = "Reciept";
            this.Size = new System.Drawing.Size(470, 273);
            this.grResult.ResumeLayout(false);
            this.grResult.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
