/*
 * A user control that draws a dashed one-pixel rectangle along its own edges. The pen is created
 * in the constructor, the Paint handler draws with it, and a resize or a change of colour makes
 * the control repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using System.Drawing.Drawing2D;

namespace Mileren.Edr.Client.Controls
{
  public class ShapeRectDash : UserControl
  {
    public Color PenColor
    {
      set
      {
        mPen.Color = value;
        this.Refresh();
      }

      get
      {
        return mPen.Color;
      }
    }

    private Pen mPen;
    private const int penWidth = 1;
    private IContainer components;

    public ShapeRectDash()
    {
      mPen = new Pen(SystemColors.ControlText, penWidth);
      mPen.DashStyle = DashStyle.Dash;
      InitializeComponent();
    }

    void Shape_Paint(object sender, PaintEventArgs e)
    {
      // A rectangle drawn with width W covers W+1 pixels, so one is subtracted to keep the right
      // and bottom edges visible; a 250×105 control draws from 0,0 to 249,104.
      e.Graphics.DrawRectangle(mPen, 0, 0, this.Width - 1, this.Height - 1);
    }

		void ShapeRectDash_Resize(object sender, EventArgs e)
		{
			this.Invalidate();
		}

    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.SuspendLayout();
      // 
      // ShapeRectDash
      // 
      this.AutoScaleDimensions = new SizeF(6F, 13F);
      this.AutoScaleMode = AutoScaleMode.Font;
      this.Name = "ShapeRectDash";
      this.Size = new Size(250, 105);
      this.Resize += new EventHandler(this.ShapeRectDash_Resize);
      this.Paint += new PaintEventHandler(this.Shape_Paint);
      this.ResumeLayout(false);
    }
  }
}
