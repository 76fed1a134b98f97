/*
 * Shows the message column of a set of data-check records in a list, one row per record, either as
 * a modal dialog or as one modeless window beside an owner form. When an owner is given, the
 * records first go through an InteractiveErrorCollection bound to that owner, and the rows are
 * built from that collection instead of the raw input. Each row keeps its record in Tag so the
 * click handlers can hand it back. The static field current holds the one modeless list: it is set
 * on showing and cleared by the FormClosed handler.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Messages
{
    /// <summary>
    /// List of the errors and warnings of a data check (ERROR records, one message a row). The
    /// records are handed to InteractiveErrorCollection for the owner form, which marks the
    /// controls they point at; a click on a row activates that control, a double click is passed
    /// on to OnDblClick.
    /// </summary>
    public class WarningForm : Form
    {
        /// <summary>
        /// The modeless list still open. The error collection is a single shared list, so a new
        /// check closes the old list, whose rows would point at dropped items.
        /// </summary>
        private static WarningForm current = null;

        /// <summary>
        /// Null when no owner was given or the collection could not be created; clicks then do
        /// nothing, while a double click still reaches the static OnDblClick.
        /// </summary>
        private InteractiveErrorCollection errors = null;

        private WarningForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Shows the list modally: the check that found the errors waits until it is closed.
        /// </summary>
        public static void ShowWarnings(Form owner, IDataClassCollection warnings)
        {
            ShowWarnings(owner, warnings, false);
        }

        /// <summary>
        /// With modeless set the list stays open beside its owner (used while the owner loads),
        /// so the user can go from row to control and correct the data.
        /// </summary>
        public static void ShowWarnings(Form owner, IDataClassCollection warnings, bool modeless)
        {
            // A null or empty set shows nothing and also leaves an open modeless list open.
            if (warnings == null || warnings.Count == 0)
                return;
            // Closing raises the old list's FormClosed, which clears current before the new list
            // replaces it.
            if (current != null)
                current.Close();

            WarningForm form = new WarningForm();
            IEnumerable<IDataClass> items = warnings;
            if (owner != null)
            {
                form.errors = InteractiveErrorCollection.CreateInteractiveErrorList();
                if (form.errors != null)
                {
                    form.errors.AssignMainFormErrors(warnings, owner);
                    // If CreateInteractiveErrorList returns null, the rows fall back to the
                    // records as given.
                    items = form.errors;
                }
            }
            foreach (IDataClass item in items)
            {
                // Convert.ToString turns a null message into an empty string, so such a record
                // still gets a row.
                ListViewItem row = form.listWarnings.Items.Add(Convert.ToString(item["Err_message"]));
                row.Tag = item;
            }

            if (modeless)
            {
                current = form;
                form.FormClosed += new FormClosedEventHandler(form_FormClosed);
                form.Show(owner);
            }
            else
            {
                // ShowDialog does not dispose the form on closing, so the using block does it; a
                // form shown with Show is disposed by its own closing.
                using (form)
                    form.ShowDialog(owner);
            }
        }

        private static void form_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only the list still recorded as current clears the field.
            if (current == sender)
                current = null;
        }

        private void listWarnings_Click(object sender, EventArgs e)
        {
            if (errors != null && listWarnings.SelectedItems.Count > 0)
                errors.OnActivate(listWarnings.SelectedItems[0].Tag as IDataClass);
        }

        private void listWarnings_DoubleClick(object sender, EventArgs e)
        {
            if (listWarnings.SelectedItems.Count > 0)
                InteractiveErrorCollection.OnDblClick(listWarnings.SelectedItems[0].Tag as IDataClass);
        }

        private void listWarnings_Resize(object sender, EventArgs e)
        {
            // The column is kept 4 pixels narrower than the list's client area but never below
            // 100, e.g. a client width of 504 gives 500.
            columnMessage.Width = Math.Max(100, listWarnings.ClientSize.Width - 4);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.listWarnings = new System.Windows.Forms.ListView();
            this.columnMessage = new System.Windows.Forms.ColumnHeader();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.pnlButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // listWarnings
            // 
            this.listWarnings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnMessage});
            this.listWarnings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listWarnings.FullRowSelect = true;
            this.listWarnings.HideSelection = false;
            this.listWarnings.Location = new System.Drawing.Point(8, 8);
            this.listWarnings.MultiSelect = false;
            this.listWarnings.Name = "listWarnings";
            this.listWarnings.ShowItemToolTips = true;
            this.listWarnings.Size = new System.Drawing.Size(504, 186);
            this.listWarnings.TabIndex = 0;
            this.listWarnings.UseCompatibleStateImageBehavior = false;
            this.listWarnings.View = System.Windows.Forms.View.Details;
            this.listWarnings.Click += new System.EventHandler(this.listWarnings_Click);
            this.listWarnings.DoubleClick += new System.EventHandler(this.listWarnings_DoubleClick);
            this.listWarnings.Resize += new System.EventHandler(this.listWarnings_Resize);
            // 
            // columnMessage
            // 
            this.columnMessage.Text = "Повідомлення";
            this.columnMessage.Width = 500;
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnClose);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(8, 194);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.pnlButtons.Size = new System.Drawing.Size(504, 31);
            this.pnlButtons.TabIndex = 1;
            // 
            // btnClose
            // 
            this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnClose.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnClose.Location = new System.Drawing.Point(429, 8);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "&Закрити";
            this.btnClose.UseVisualStyleBackColor = true;
            // 
            // WarningForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(520, 233);
            this.Controls.Add(this.listWarnings);
            this.Controls.Add(this.pnlButtons);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(300, 150);
            this.Name = "WarningForm";
            this.Padding = new System.Windows.Forms.Padding(8);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Помилки та попередження";
            this.pnlButtons.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        #region Designer part variables

        private System.Windows.Forms.ListView listWarnings;
        private System.Windows.Forms.ColumnHeader columnMessage;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnClose;

        #endregion
    }
}
