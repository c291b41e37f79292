namespace DaldeLix.UXLib.Controls
{
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// This control represents a single wizard item within a UXLeftNav control.
    /// </summary>
    [ToolboxItem(false)]
    public class UXLeftNavWizardItemControl : UXLeftNavItemControl
    {
        #region Private Constants

        /// <summary>
        /// The amount to move the left image on the X plane.
        /// </summary>
        private const int leftNavWizardItemLeftImageXOffset = -4;

        /// <summary>
        /// The amount to move the left image on the Y plane.
        /// </summary>
        private const int leftNavWizardItemLeftImageYOffset = 4;

        /// <summary>
        /// The amount to move the right image on the Y plane.
        /// </summary>
        private const int leftNavWizardItemRightImageYOffset = 1;

        /// <summary>
        /// The gap in pixels before the description text.
        /// </summary>
        private const int leftNavGapBeforeDescription = 3;

        #endregion
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the UXLeftNavWizardItemControl class.
        /// </summary>
        public UXLeftNavWizardItemControl()
        {
            this.AutoSize = true;
            this.TabStop = false;
        }

        #endregion

        /// <summary>
        /// Gets a value if all of the wizard child items have been completed or not.
        /// </summary>
        private bool AllChildrenAreCompleted
        {
            get
            {
                // The parent is only a UXLeftNavWizardItem when this control is hosted as its
                // MainItem; any other host reads as not completed.
                UXLeftNavWizardItem parentItem = this.Parent as UXLeftNavWizardItem;

                if (parentItem != null)
                {
                    return parentItem.AllChildrenAreCompleted;
                }

                return false;
            }
        }

        /// <summary>
        /// Gets the color to use for the left nav text vased upon the wizard items state.
        /// </summary>
        private Color TextColor
        {
            get
            {
                // Selection wins over completion, so a selected completed item shows the selection
                // color and not the completed grey.
                if (this.Selected || this.IsAnyChildSelected)
                {
                    if (!this.IsSubItem)
                    {
                        return Color.White;
                    }
                    else
                    {
                        return Color.FromArgb(0, 133, 195);
                    }
                }
                else if (this.WizardItemStatus == UXLeftNavWizardItemStatus.Completed ||
                    (!this.IsSubItem && this.AllChildrenAreCompleted))
                {
                    // Dark grey marks a completed step, or a main item whose sub items are all
                    // completed.
                    return Color.FromArgb(102, 102, 102);
                }
                else
                {
                    // Light grey marks a step that is neither selected nor completed.
                    return Color.FromArgb(170, 170, 170);
                }
            }
        }

        /// <summary>
        /// Gets or sets the wizard item status.
        /// </summary>
        public UXLeftNavWizardItemStatus WizardItemStatus { get; set; }

        /// <summary>
        /// Gets the preferred size of the left nav control.
        /// </summary>
        /// <param name="proposedSize">The proposed size of the left nav control.</param>
        /// <returns>Returns the preferred size of the left nav control.</returns>
        public override Size GetPreferredSize(Size proposedSize)
        {
            // The proposed size is ignored; the width stays the current one and only the height
            // follows the text, so AutoSize never widens the control.
            return this.CalculateSize(this.Width);
        }

        /// <summary>
        /// Gets a value indicating whether the control displays focus rectangles.
        /// </summary>
        protected override bool ShowFocusCues
        {
            // With this false the focus rectangle at the end of OnPaint is never drawn.
            get { return false; }
        }

        /// <summary>
        /// Called to paint all user drawn elements in this control.
        /// </summary>
        /// <param name="eventArgs">
        /// Object containing the data necessary to paint the control.
        /// </param>
        protected override void OnPaint(PaintEventArgs eventArgs)
        {
            Padding padding = this.Padding;

            // Draw the background (clear) whatever is here already
            this.PaintBackground(eventArgs);

            // If we we are selected, we need to do a full background
            if ((this.Selected && !this.IsSubItem) || this.IsAnyChildSelected)
            {
                // The full fill uses the same blue as selected sub item text, so a selected sub
                // item gets no fill and shows blue text on the normal background instead.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(0, 133, 195)))
                {
                    eventArgs.Graphics.FillRectangle(brush, this.ClientRectangle);
                }
            }

            // Setup some variables we will need
            Rectangle textRectangle = Rectangle.Empty;
            Image leftImage = this.GetLeftImage();
            Image rightImage = this.GetRightImage();
            // Space for both images is reserved even when none is drawn, so text stays aligned
            // across items; the widths must match those in CalculateSize or the painted text wraps
            // differently from the measured height.
            int leftImageWidth = Resources.StatusWizardArrow.Width + 4;
            int rightImageWidth = Resources.StatusWizardCompleteMain.Width + 4;
            int top = padding.Top;

            // Draw the text that represents this node
            int textWidth = this.Width - (padding.Left + padding.Right + leftImageWidth + rightImageWidth);

            // Both the text and the description are confined to this area, so the wrap width is
            // the same for each.
            Rectangle drawArea = new Rectangle(padding.Left + leftImageWidth, top, textWidth, this.Height);

            if (!string.IsNullOrEmpty(this.Text))
            {
                // The font must match the one CalculateSize measures with, or bold selected text
                // can need more lines than the height allows.
                Font font = this.Selected ? this.SelectedFont : this.NormalFont;

                SizeF measureSize = eventArgs.Graphics.MeasureString(this.Text, font, drawArea.Width);
                textRectangle = new Rectangle(drawArea.Left, top, (int)measureSize.Width, (int)measureSize.Height);

                using (SolidBrush brush = new SolidBrush(this.TextColor))
                {
                    eventArgs.Graphics.DrawString(this.Text, font, brush, new RectangleF(drawArea.Left, drawArea.Top, drawArea.Width, (int)measureSize.Height));
                }

                // The images are drawn only when Text is not empty, so an item with only a
                // description shows no arrow or marker.
                if (leftImage != null)
                {
                    // Draw the left image if any
                    Rectangle leftImageRectangle = new Rectangle(padding.Left + leftNavWizardItemLeftImageXOffset, top + leftNavWizardItemLeftImageYOffset, leftImage.Width, leftImage.Height);
                    eventArgs.Graphics.DrawImage(leftImage, leftImageRectangle, 0, 0, leftImage.Width, leftImage.Height, GraphicsUnit.Pixel);
                }

                if (rightImage != null)
                {
                    // Draw the right image if any
                    Rectangle rightImageRectangle = new Rectangle(this.Width - padding.Right - rightImageWidth, top + leftNavWizardItemRightImageYOffset, rightImage.Width, rightImage.Height);
                    eventArgs.Graphics.DrawImage(rightImage, rightImageRectangle, 0, 0, rightImage.Width, rightImage.Height, GraphicsUnit.Pixel);
                }

                // Adjust the top to account for the actual text height + the gap before the subitem text
                top += (int)measureSize.Height + leftNavGapBeforeDescription;
            }

            // Draw the secondary text that goes with the item IE Description
            if (!string.IsNullOrEmpty(this.DescriptionText))
            {
                SizeF measureSize = eventArgs.Graphics.MeasureString(this.DescriptionText, this.DescriptionFont, drawArea.Width);

                using (SolidBrush brush = new SolidBrush(this.TextColor))
                {
                    eventArgs.Graphics.DrawString(this.DescriptionText, this.DescriptionFont, brush, new RectangleF(drawArea.Left, top, measureSize.Width, measureSize.Height));
                }
            }

            // Draw the focus rectangle
            if (this.Focused && this.ShowFocusCues && !textRectangle.IsEmpty)
            {
                ControlPaint.DrawFocusRectangle(eventArgs.Graphics, textRectangle);
            }
        }

        /// <summary>
        /// Handles the resizing of the wizard item control.
        /// </summary>
        /// <param name="eventArgs">Object that holds the event args for the OnResize event.</param>
        protected override void OnResize(System.EventArgs eventArgs)
        {
            // Always make sure we are sized correctly, this will also verify the width is correct if the
            // base OnResize set it to something else -- Trust me it calls OnResize within it's own override
            base.Size = this.CalculateSize(this.Width);
        }

        /// <summary>
        /// This method calculates the size of the wizard item given the proposed new width.
        /// </summary>
        /// <param name="newWidth">Proposed new width for the wizard item.</param>
        /// <returns>A size object representing the resized wizard item.</returns>
        private Size CalculateSize(int newWidth)
        {
            Padding padding = this.Padding;
            int top = padding.Top;

            // Setup some variables we will need
            int leftImageWidth = Resources.StatusWizardArrow.Width + 4;
            int rightImageWidth = Resources.StatusWizardCompleteMain.Width + 4;

            // Draw the text that represents this node
            int textWidth = newWidth - (padding.Left + padding.Right + leftImageWidth + rightImageWidth);

            // CreateGraphics needs a window handle, so calling this makes the control create one
            // if it has none yet.
            using (Graphics graphics = this.CreateGraphics())
            {
                // Draw the text that represents this node
                if (!string.IsNullOrEmpty(this.Text))
                {
                    Font font = this.Selected ? this.SelectedFont : this.NormalFont;
                    SizeF measureSize = graphics.MeasureString(this.Text, font, textWidth);

                    // Adjust the top to account for the actual text height + the gap before the subitem text
                    top += (int)measureSize.Height + leftNavGapBeforeDescription;
                }

                // Draw the secondary text that goes with the item IE Description
                if (!string.IsNullOrEmpty(this.DescriptionText))
                {
                    SizeF measureSize = graphics.MeasureString(this.DescriptionText, this.DescriptionFont, textWidth);

                    // Adjust the top to account for the actual descrption text height
                    top += (int)measureSize.Height;
                }

                // Always add in the bottom padding
                top += padding.Bottom;
            }

            // The height is the top padding, the text height and gap, the description height and
            // the bottom padding; with both strings empty it is just the two paddings.
            return new Size(newWidth, top);
        }

        #region Private Methods

        /// <summary>
        /// Gets the left image to draw if any.
        /// </summary>
        /// <returns>Image instance or null if not needed.</returns>
        private Image GetLeftImage()
        {
            // Only main items get the arrow, and only while they or one of their sub items are
            // selected.
            if (this.IsSubItem)
            {
                return null;
            }
            else if (this.Selected || this.IsAnyChildSelected)
            {
                return Resources.StatusWizardArrow;
            }

            return null;
        }

        /// <summary>
        /// Gets the right image to draw if any.
        /// </summary>
        /// <returns>Image instance or null if not needed.</returns>
        private Image GetRightImage()
        {
            // The edit marker on a selected sub item takes priority over its completed marker.
            if (this.IsSubItem && this.Selected)
            {
                return Resources.StatusWizardEdit;
            }
            else if (this.WizardItemStatus == UXLeftNavWizardItemStatus.Completed)
            {
                if (this.IsSubItem)
                {
                    return Resources.StatusWizardCompleteSub;
                }
                else
                {
                    return Resources.StatusWizardCompleteMain;
                }
            }
            else if (!this.IsSubItem && this.AllChildrenAreCompleted)
            {
                return Resources.StatusWizardCompleteMain;
            }

            return null;
        }

        /// <summary>
        /// Gets a value indicating if any child items are selected.
        /// </summary>
        private bool IsAnyChildSelected
        {
            get
            {
                // Defers to the owning wizard item, because the selection state of its sub items
                // is kept there and not on this control.
                UXLeftNavWizardItem parentItem = this.Parent as UXLeftNavWizardItem;

                if (parentItem != null)
                {
                    return parentItem.IsAnyChildSelected;
                }

                return false;
            }
        }

        #endregion 
    }
}
