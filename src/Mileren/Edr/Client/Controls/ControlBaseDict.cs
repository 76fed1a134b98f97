/*
 * Base user control that adds an optional actuality date and a virtual hook that derived controls
 * override to react when the date changes. The designer code gives it a 204 by 148 default size.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Controls
{
    /// <summary>
    /// Intermediate Layer for creating new user controls in runtime
    /// </summary>
    public class ControlBaseDict : ControlBase
    {
        #region Constructor
        /// <summary>
        /// Constructor without parameters
        /// </summary>
        public ControlBaseDict()
            : base()
        {
            InitializeComponent();
        }
        #endregion

        #region Actuality date
        [System.ComponentModel.DefaultValue((string)null)]
        private DateTime? actualityDate = null;
        public DateTime? ActualityDate
        {
            set
            {
                DateTime? oldValue = this.actualityDate;
                DateTime? newValue = value;
                // The hook runs only on a real change. Setting a date on a null value, clearing a
                // date, or changing to another date calls it, while assigning the same date or
                // null twice does not.
                if (!(
                    (oldValue == null && newValue == null) ||
                    (oldValue != null && newValue != null && oldValue == newValue)
                    ))
                {
                    this.actualityDate = value;
                    ActualityDateChanged();
                }
            }
            get
            {
                return this.actualityDate;
            }
        }
        /// <summary>
        /// Does nothing here; derived controls override it and read ActualityDate, which already
        /// holds the new value.
        /// </summary>
        protected virtual void ActualityDateChanged()
        {
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Required by .NET architecture
        /// </summary>
        /// <param name="disposing">
        /// <b>true</b> if managed resources should be disposed; otherwise, <b>false</b>
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on explicit disposal, not during
            // finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component designer generated code
        /// <summary>
        /// Required by .NET architecture
        /// </summary>
        private System.ComponentModel.IContainer components;
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // ControlBaseDict
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "ControlBaseDict";
            this.Size = new System.Drawing.Size(204, 148);
            this.ResumeLayout(false);

        }
        #endregion        
    }
}
