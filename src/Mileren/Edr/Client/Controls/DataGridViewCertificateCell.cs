/*
 * A text grid cell that holds string values and is edited through a CertificateEditControl. Each
 * time editing starts, it styles the shared editing control, passes on the NeedUpdateURL handler
 * subscribed to this cell, and loads the cell's value as text.
 */
using System;
using System.Windows.Forms;

namespace Mileren.Edr.Client.Controls
{
    public class DataGridViewCertificateCell : DataGridViewTextBoxCell
    {
        public event EditCertificate.NeedUpdateURLEventHandler NeedUpdateURL;

        
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
            // The text box cell's base would put Mono's own text box in place of this editor.
            CertificateEditControl ctl = DataGridView.EditingControl as CertificateEditControl;
            if (ctl != null) {
                ctl.ApplyCellStyleToEditingControl(dataGridViewCellStyle);
                // The handler is assigned, not added, so the editor only calls the delegate of the
                // cell currently being edited, and it gets null when nothing subscribed to that
                // cell.
                ctl.NeedUpdateURL = NeedUpdateURL;
                if (this.RowIndex >= 0) {
                    ctl.Text = Convert.ToString(this.Value);
                } else {
                    ctl.Text = null;
                }
            }
        }

        public override Type EditType {
            get {
                return typeof(CertificateEditControl);
            }
        }

        public override Type ValueType {
            get {
                return typeof(String);
            }
        }

        public override object Clone() {
            DataGridViewCertificateCell result = (DataGridViewCertificateCell)base.Clone();
            return result;
        }
    }
}
