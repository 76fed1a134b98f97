/*
 * Base frame for change-list panels: it maps ListChanges controls to and from IDataClass subject
 * data. Other controls are left to the FrameEdrData handling. Reading a ListChanges returns its
 * SubjectData. Writing to one goes through a SetControlValueEvent handler, which the constructor
 * hooks only outside the designer.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using Mileren.Edr.Client.Controls;
using Mileren.Edr.Client.DataObjects;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames {
    public class FrameChangesData : FrameEdrData {
        public FrameChangesData() {
            InitializeComponent();

            // Without this handler, ListChanges controls would fall through to the generic
            // value-setting path.
            if (!Mileren.Edr.Client.DesignerDetector.IsComponentInDesignMode(this))
                SetControlValueEvent += new EventHandler<ControlValueEventArgs>(this.BeforeSetControlValueHandler);
        }

        #region Override Methods

        protected override object GetControlValue(Control control) {
            if (control is ListChanges)
                return GetListChangesValue((ListChanges)control);

            return base.GetControlValue(control);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handled is set first and cleared only for non-list controls, so base handling resumes
        /// for them.
        /// </summary>
        private void BeforeSetControlValueHandler(object sender, ControlValueEventArgs e) {
            e.Handled = true;
            // Uses the control's Tag as a key into the data. If the data holds a value under that
            // key (for example "SUBJECT"), the list gets that value; otherwise it gets the whole
            // data object.
            if (e.Control is ListChanges)
                SetListChangesValue((ListChanges)e.Control, e.DataClass[e.Control.Tag.ToString()] != null ? e.DataClass[e.Control.Tag.ToString()] : e.DataClass);
            else
                e.Handled = false;
        }

        /// <summary>
        /// Values that are not IDataClass become null in SubjectData.
        /// </summary>
        private static void SetListChangesValue(ListChanges control, object value) {
            control.SubjectData = value as IDataClass;
        }

        private static object GetListChangesValue(ListChanges control) {
            return control.SubjectData;
        }

        #endregion
        #region Component Designer generated code
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
