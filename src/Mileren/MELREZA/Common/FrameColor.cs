/*
 * Frame with a coloured, captioned border: the constructor adds a ShapeRectCaption docked to fill
 * the frame, and the designer-visible properties in the _EDR category forward to it. Caption and
 * visibility are also kept in fields here, while the two colours are read and written on the
 * ShapeRectCaption itself.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Mileren.MELREZA.Common
{
	public class FrameColor: FrameBase
	{
		private string captionFrame;
        private IContainer components;
        protected ShapeRectCaption shapeRectCaption;

		public FrameColor()
		{
			InitializeComponent();
		}

        /// <summary>
        /// Starts true to match the ShapeRectCaption, which is added visible.
        /// </summary>
        private bool visibleColorFrame = true;

        /// <summary>
        /// Скрыть или отобразить рамку
        /// </summary>
        [  Browsable(true),
        	DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
	        DefaultValue(true),
	        Category("_EDR")]
		public bool VisibleColorFrame
		{
			get
			{
				return visibleColorFrame;
			}
			set
			{
                visibleColorFrame = value;
                shapeRectCaption.Visible = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Задание заголовка рамки
		/// </summary>
        [Category("_EDR"),
         Browsable(true)
        ]
		public string CaptionFrame
		{
			get
			{
				// Returns null until first set, even though the ShapeRectCaption caption starts as
				// an empty string.
				return captionFrame;
			}
			set
			{
				this.captionFrame = value;
                shapeRectCaption.Caption = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Задание цвета фона рамки
		/// </summary>
        [Browsable(true),
         Category("_EDR")]
		public Color BackgroundFrame
		{
			get
			{
                // No field of its own: the value lives on shapeRectCaption, which exists once the
                // constructor has run.
                return shapeRectCaption.BackColor;
			}
			set
			{
                shapeRectCaption.BackColor = value;
				Invalidate();
			}
		}

		/// <summary>
		/// Задание цвета границы рамки
		/// </summary>
		[Category("_EDR"),
         Browsable(true)
        ]
        public Color BorderColorFrame
		{
			get
			{
                return shapeRectCaption.BorderColor;
			}
			set
			{
                shapeRectCaption.BorderColor = value;
           	}
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
		#region Code, автоматически созданный конструктором компонентов

        private void InitializeComponent()
        {
            this.shapeRectCaption = new ShapeRectCaption();
            this.SuspendLayout();
            // 
            // shapeRectCaption
            // 
            this.shapeRectCaption.BackColor = SystemColors.ButtonFace;
            this.shapeRectCaption.Background = SystemColors.ButtonFace;
            this.shapeRectCaption.BorderColor = SystemColors.ControlText;
            this.shapeRectCaption.Caption = "";
            this.shapeRectCaption.Dock = DockStyle.Fill;
            this.shapeRectCaption.Location = new Point(0, 0);
            this.shapeRectCaption.Name = "shapeRectCaption";
            this.shapeRectCaption.Padding = new Padding(1);
            this.shapeRectCaption.Size = new Size(549, 372);
            this.shapeRectCaption.TabIndex = 999999;
            this.shapeRectCaption.TabStop = false;
            // 
            // FrameColor
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.Controls.Add(this.shapeRectCaption);
            this.Name = "FrameColor";
            this.ResumeLayout(false);
        }
		#endregion
	}
}
