/*
 * Draws grid cells as push buttons that show an image and react to the mouse. The cell keeps hover
 * and pressed flags, which its mouse handlers set and clear. Each handler then invalidates the
 * cell so that Paint redraws it in the matching button state. Paint uses the cell's formatted
 * value when it is an Image. Otherwise it falls back to the owning column's Image, so one column
 * image can serve every row.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Drawing;
using System.Drawing.Design;

namespace Mileren.Edr.Client.Controls
{
    #region DataGridViewButtonCell implementation
    public class DataGridViewImageButtonCell : DataGridViewButtonCell
    {

        /// <summary>
        /// When false, Paint draws the Disabled state regardless of mouse state; the constructor
        /// starts it as true.
        /// </summary>
        private bool enabled;
        /// <summary>
        /// Indicates whether or not the button border should be painted.
        /// </summary>
        private bool showbuttonborder;
        /// <summary>
        /// Indicates whether a hot PushButtonState should be drawn on the cell button.
        /// </summary>
        private bool hover;
        /// <summary>
        /// Indicates whether a pressed PushButtonState should be drawn on the cell button.
        /// </summary>
        private bool pressed;

        /// <summary>
        /// When false, Paint skips the button face and draws only the image, or nothing beyond
        /// background and border when there is no image.
        /// </summary>
        public bool ShowButtonBorder
        {
            get { return showbuttonborder; }
            set
            {
                showbuttonborder = value;
            }
        }

        public bool Enabled
        {
            get { return enabled; }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// Copies the two public settings onto the base clone, so rows created from a template cell
        /// keep its enabled and border settings.
        /// </summary>
        public override object Clone()
        {
            DataGridViewImageButtonCell cell = (DataGridViewImageButtonCell)base.Clone();
            cell.Enabled = Enabled;
            cell.ShowButtonBorder = ShowButtonBorder;
            return cell;
        }

        /// <summary>
        /// Returning object means the formatted value need not be a string, which lets an Image
        /// cell value reach Paint as formattedValue.
        /// </summary>
        public override Type FormattedValueType
        {
            get
            {
                return typeof(object);
            }
        }

        public DataGridViewImageButtonCell()
            : base()
        {
            this.enabled = true;
            this.showbuttonborder = true;
        }

        /// <summary>
        /// Invalidating after the flag change makes the grid call Paint again, which then picks the
        /// Hot state.
        /// </summary>
        protected override void OnMouseEnter(int rowIndex)
        {
            this.hover = true;
            base.OnMouseEnter(rowIndex);
            this.DataGridView.InvalidateCell(this);
        }


        /// <summary>
        /// Clears pressed as well as hover, so a button pressed and then dragged off is not left
        /// drawn as pressed.
        /// </summary>
        protected override void OnMouseLeave(int rowIndex)
        {
            this.hover = false;
            this.pressed = false;
            base.OnMouseLeave(rowIndex);
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// Sets hover too, so after the mouse is released over the cell the button returns to Hot
        /// rather than Normal.
        /// </summary>
        protected override void OnMouseDown(DataGridViewCellMouseEventArgs e)
        {
            this.pressed = true;
            this.hover = true;
            base.OnMouseDown(e);
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// Only pressed is cleared here; hover stays set because the pointer is still over the cell
        /// until OnMouseLeave.
        /// </summary>
        protected override void OnMouseUp(DataGridViewCellMouseEventArgs e)
        {
            this.pressed = false;
            base.OnMouseUp(e);
            this.DataGridView.InvalidateCell(this);
        }

        protected override void Paint(
            Graphics graphics,
            Rectangle clipBounds,
            Rectangle cellBounds,
            int rowIndex,
            DataGridViewElementStates elementState,
            object value,
            object formattedValue,
            string errorText,
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle,
            DataGridViewPaintParts paintParts)
        {

            // Row index -1 is a header row, so the base class paints it and no button is drawn
            // there.
            if (rowIndex == -1)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, elementState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
                return;
            }
            // Paint the cell background.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor);
                graphics.FillRectangle(cellBackground, cellBounds);
                cellBackground.Dispose();
            }

            // Paint the cell borders.
            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                // The border is painted before the button so that the button area computed next
                // sits inside it.
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }
            // Calculate the area in which to draw the button.
            Rectangle buttonArea = cellBounds;
            // Moves the origin past the left and top border widths and reduces the size by the
            // widths BorderWidths reports, so the button does not cover the border.
            Rectangle buttonAdjustment = this.BorderWidths(advancedBorderStyle);

            buttonArea.X += buttonAdjustment.X;
            buttonArea.Y += buttonAdjustment.Y;
            buttonArea.Height -= buttonAdjustment.Height;
            buttonArea.Width -= buttonAdjustment.Width;

            // Calculate the bounds at which to paint the work image.
            Rectangle actualImageBounds = buttonArea;
            // Centres a fixed 16x16 image with a one-pixel shift; e.g. a 40x24 area at (0,0) gives
            // X = (40-16)/2+1 = 13 and Y = (24-16)/2+1 = 5.
            actualImageBounds.Width = 16;
            actualImageBounds.Height = 16;
            actualImageBounds.X += ((buttonArea.Width - actualImageBounds.Width) / 2) + 1;
            actualImageBounds.Y += ((buttonArea.Height - actualImageBounds.Height) / 2) + 1;

            Image buttonImage=formattedValue as Image;
            if (buttonImage == null)
                buttonImage = ((DataGridViewImageButtonColumn)OwningColumn).Image;
            // Draw the image clicked, unclicked, or normal, depending on the 
            // currently indicated state.
            PushButtonState state = PushButtonState.Normal;


            // Priority is Disabled, then Pressed, then Hot, then Normal.
            if (!Enabled)
            {
                state = PushButtonState.Disabled;
            }
            else
                if (pressed)
                {
                    state = PushButtonState.Pressed;
                }
                else
                    if (hover)
                    {
                        state = PushButtonState.Hot;
                    }
            if (ShowButtonBorder)
            {
                if (buttonImage != null)
                {
                    // The cell's Selected state is passed as the renderer's focused flag, so
                    // selected cells draw a focus cue on the button.
                    ButtonRenderer.DrawButton(graphics, buttonArea, buttonImage, actualImageBounds,
                        (elementState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected, state);
                }
                else
                    ButtonRenderer.DrawButton(graphics, buttonArea, state);
            }
            else if (buttonImage != null)
                graphics.DrawImage(buttonImage, actualImageBounds);
        }
    }
    #endregion DataGridViewButtonCell

    #region DataGridViewColumn implementation
    /// <summary>
    /// Column whose Image property supplies the default picture for cells that hold no Image value.
    /// </summary>
    public class DataGridViewImageButtonColumn : DataGridViewColumn
    {
        private Image image;
        public DataGridViewImageButtonColumn()
            : base(new DataGridViewImageButtonCell())
        {
        }

        public Image Image
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        /// <summary>
        /// Carries the Image reference over to the cloned column, so the copy keeps the same
        /// fallback picture.
        /// </summary>
        public override object Clone()
        {
            DataGridViewImageButtonColumn column = (DataGridViewImageButtonColumn)base.Clone();
            column.Image = Image;
            return column;
        }

        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // Rejects null and any other cell type with an ArgumentException stating that only
                // DataGridViewImageButtonCell is allowed, so Paint can always rely on its
                // image-button behaviour.
                if (value == null ||
                     !(value is DataGridViewImageButtonCell))
                {
                    throw new ArgumentException("Для шаблона разрешены только ячейки DataGridViewImageButtonCell");
                }

                base.CellTemplate = value;
            }
        }
    }
    #endregion DataGridViewColumn
}
