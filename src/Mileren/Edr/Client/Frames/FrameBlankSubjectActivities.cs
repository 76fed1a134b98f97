/*
 * Frame that shows and edits a subject's activity kinds through one list control. Loading first
 * reads two optional display options from the data class, then lets the base load proceed; the
 * GetControlValue and SetControlValue overrides let the base class's per-control binding move
 * whole collections in and out of the list. Saving writes the list's collection under
 * ACTIVITY_KINDS. Edit permission and the actuality date are forwarded to the list whenever the
 * frame's own values change.
 */
using Mileren.Edr.Client.Controls;
using System.Windows.Forms;
using Mileren.MELREZA.Common;

namespace Mileren.Edr.Client.Frames
{
	/// <summary>
	/// Форма отображения и ввода видов деятельности субъекта
	/// </summary>
	public class FrameBlankSubjectActivities : FrameSubjectData
	{
		/// <summary>
		/// Designer tag ACTIVITY_KINDS matches the key SaveToDataClass writes.
		/// </summary>
		public ListOfSubjectActivities listOfSubjectActivities;
		private System.ComponentModel.IContainer components = null;

		public FrameBlankSubjectActivities()
		{
			InitializeComponent();
		}
        /// <summary>
        /// Получает\задает признак AllowEdit и передает его 
        /// в список видов деятельности
        /// </summary>
        public override bool AllowEdit
        {
            get
            {
                return base.AllowEdit;
            }
            set
            {
                base.AllowEdit = value;
                
				// Set after the base value, so the list always mirrors what the frame now reports.
				this.listOfSubjectActivities.AllowEdit = value;
            }
        }

        /// <summary>
		/// Возвращает коллекцию видов деятельности
		/// </summary>
		/// <returns>Коллекция видов деятельности</returns>
		public Mileren.MELREZA.Common.IDataClassCollection GetDocuments()
		{
			return listOfSubjectActivities.GetDocuments();
		}

		/// <summary>
		/// Задает коллекцию видов деятельности для отображения
		/// </summary>
		/// <param name="coll">Коллекция видов деятельности</param>
		public void SetDocuments(Mileren.MELREZA.Common.IDataClassCollection coll)
		{
			this.listOfSubjectActivities.SetDocuments(coll);
		}

		public override void LoadFromDataClass(Mileren.MELREZA.Common.IDataClass dc)
		{
            // Each key is optional; when present its value must be of the cast type or the cast
            // throws. Both are applied before base.LoadFromDataClass runs.
            if(dc["SHOW_ALL_KINDS"] != null)
			    this.listOfSubjectActivities.ShowAll = (bool)dc["SHOW_ALL_KINDS"];
			if(dc["ALLOWED_ACTIONS"] != null)
				this.listOfSubjectActivities.AllowedActions = (AllowedActions)dc["ALLOWED_ACTIONS"];
			
			base.LoadFromDataClass (dc);
		}
	
        protected override object GetControlValue(Control control)
        {
            // Only the activity list is read as a collection; every other control falls back to
            // the base conversion.
            if (control is ListOfSubjectActivities)
            {
                return ((ListOfSubjectActivities)control).GetDocuments();
            }
            else
            {
                return base.GetControlValue(control);
            }
        }

        protected override void SetControlValue(Control control, object value)
        {
            // The value is cast with as, so anything that is not an IDataClassCollection reaches
            // the list as null.
            if (control is ListOfSubjectActivities)
            {
                ((ListOfSubjectActivities)control).SetDocuments(value as IDataClassCollection);
            }
            else
            {
                base.SetControlValue(control, value);
            }
        }

        public override void SaveToDataClass(IDataClass dc)
        {
            // With a non-null data class only ACTIVITY_KINDS is written and the base save is not
            // called; the base is reached only with null.
            if (dc != null)
            {
                dc["ACTIVITY_KINDS"] = this.GetDocuments();
            }
            else
            {
                base.SaveToDataClass(dc);
            }
        }

		public bool ShowAll
        {
            // получить признак ShowAll
            get { return this.listOfSubjectActivities.ShowAll; }

            // установить признак ShowAll
            set { this.listOfSubjectActivities.ShowAll = value; }
        }

        protected override void ActualityDateChanged()
        {
            // Called by the base class on a date change; the list gets the same date, which may be
            // null as the designer sets it.
            this.listOfSubjectActivities.ActualityDate = this.ActualityDate;
        }

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.listOfSubjectActivities = new Mileren.Edr.Client.Controls.ListOfSubjectActivities();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = System.Drawing.Color.Honeydew;
            this.shapeRectCaption.Background = System.Drawing.Color.Honeydew;
            this.shapeRectCaption.BorderColor = System.Drawing.Color.SeaGreen;
            this.shapeRectCaption.Caption = "Види діяльності";
            this.shapeRectCaption.Size = new System.Drawing.Size(389, 274);
            // 
            // listOfSubjectActivities
            // 
            this.listOfSubjectActivities.ActualityDate = null;
            this.listOfSubjectActivities.AllowEdit = true;
            this.listOfSubjectActivities.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listOfSubjectActivities.BackColor = System.Drawing.Color.Honeydew;
            this.listOfSubjectActivities.ConstraintTag = null;
            this.listOfSubjectActivities.Location = new System.Drawing.Point(11, 49);
            this.listOfSubjectActivities.Name = "listOfSubjectActivities";
            this.listOfSubjectActivities.ShowAll = false;
            this.listOfSubjectActivities.Size = new System.Drawing.Size(368, 221);
            this.listOfSubjectActivities.TabIndex = 33;
            this.listOfSubjectActivities.Tag = "ACTIVITY_KINDS";
            // 
            // FrameBlankSubjectActivities
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.BackgroundFrame = System.Drawing.Color.Honeydew;
            this.BorderColorFrame = System.Drawing.Color.SeaGreen;
            this.CaptionFrame = "Види діяльності";
            this.Controls.Add(this.listOfSubjectActivities);
            this.Name = "FrameBlankSubjectActivities";
            this.Size = new System.Drawing.Size(389, 274);
            this.Controls.SetChildIndex(this.shapeRectCaption, 0);
            this.Controls.SetChildIndex(this.listOfSubjectActivities, 0);
            this.ResumeLayout(false);

		}
		#endregion

	}
}
