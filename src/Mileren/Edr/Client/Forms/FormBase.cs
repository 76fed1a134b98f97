using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Mileren.Edr.Client.Forms
{
	/// <summary>
	/// Summary description for BaseForm.
	/// </summary>
	public abstract class FormBase : System.Windows.Forms.Form
	{
		/// <summary>
		/// Function that constructs user interface
		/// </summary>
		protected FormBase()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Variable to store reference to the container
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Function that destroys all form elements to release memory for garbage collector
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose, not from the finalizer.
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		#region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBase));
            SuspendLayout();
            // 
            // FormBase
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(456, 222);
            DoubleBuffered = true;
            Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            Name = "FormBase";
            ShowInTaskbar = false;
            Text = "BaseForm";
            ResumeLayout(false);
        }
		#endregion


		/// <summary>
		/// Link to a top frame
		/// </summary>
		public abstract MELREZA.Common.FrameBase AttachFrame 
		{
			get; 
			set;
		}

	}
}
