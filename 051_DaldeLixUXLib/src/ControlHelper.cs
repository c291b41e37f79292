/*
 * Places an image and its text inside a control, in coordinates relative to the control's top-left
 * corner. GetImagePos positions an image by its alignment, and GetImageBounds adds the image size
 * to that point. GetTextArea uses that image width to find the room left for text. GetTextBounds
 * then measures the control's Text and aligns it within a rectangle such as that area. The methods
 * hold no state.
 */
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib
{
    public static class ControlHelper
    {
        /// <summary>
        /// Each half is taken separately with integer division, so a 100x40 control and a 16x16
        /// image give MiddleCenter (50 - 8, 20 - 8) = (42, 12). TopLeft and any unmatched value
        /// return (0, 0), and an image larger than the control gives negative coordinates.
        /// </summary>
        public static Point GetImagePos(Control ctl, ContentAlignment imageAlign, Size imageSize)
        {
            switch (imageAlign)
            {
                case ContentAlignment.MiddleLeft:
                    return new Point(0, ctl.Height / 2 - imageSize.Height / 2);
                case ContentAlignment.BottomLeft:
                    return new Point(0, ctl.Height - imageSize.Height);
                case ContentAlignment.TopCenter:
                    return new Point(ctl.Width / 2 - imageSize.Width / 2, 0);
                case ContentAlignment.MiddleCenter:
                    return new Point(ctl.Width / 2 - imageSize.Width / 2, ctl.Height / 2 - imageSize.Height / 2);
                case ContentAlignment.BottomCenter:
                    return new Point(ctl.Width / 2 - imageSize.Width / 2, ctl.Height - imageSize.Height);
                case ContentAlignment.TopRight:
                    return new Point(ctl.Width - imageSize.Width, 0);
                case ContentAlignment.MiddleRight:
                    return new Point(ctl.Width - imageSize.Width, ctl.Height / 2 - imageSize.Height / 2);
                case ContentAlignment.BottomRight:
                    return new Point(ctl.Width - imageSize.Width, ctl.Height - imageSize.Height);
            }

            return new Point(0, 0);
        }

        public static Rectangle GetImageBounds(Control ctl, ContentAlignment imageAlign, Size imageSize)
        {
            Point pos = GetImagePos(ctl, imageAlign, imageSize);
            return new Rectangle(pos, imageSize);
        }

        /// <summary>
        /// Centred images leave the whole control for text, and right-side images trim their width
        /// from the right. Left-side ones, TopLeft included, shift the area right by that width;
        /// only the image width is used. For a 100x40 control and a 16-wide image, MiddleRight
        /// gives (0, 0, 83, 39) and MiddleLeft (16, 0, 83, 39), with the -1 keeping the right and
        /// bottom edges inside the control.
        /// </summary>
        public static Rectangle GetTextArea(Control ctl, ContentAlignment imageAlign, Size imageSize)
        {
            if (ctl.Text.Length == 0)
            {
                return Rectangle.Empty;
            }

            Rectangle imageBounds = GetImageBounds(ctl, imageAlign, imageSize);

            switch (imageAlign)
            {
                case ContentAlignment.TopCenter:
                case ContentAlignment.MiddleCenter:
                case ContentAlignment.BottomCenter:
                    return new Rectangle(0, 0, ctl.Width - 1, ctl.Height - 1);
                case ContentAlignment.TopRight:
                case ContentAlignment.MiddleRight:
                case ContentAlignment.BottomRight:
                    return new Rectangle(0, 0, ctl.Width - imageBounds.Width - 1, ctl.Height - 1);
                case ContentAlignment.TopLeft:
                case ContentAlignment.BottomLeft:
                case ContentAlignment.MiddleLeft:
                default:
                    return new Rectangle(imageBounds.Width, 0, ctl.Width - imageBounds.Width - 1, ctl.Height - 1);
            }
        }

        /// <summary>
        /// x and y are found relative to textBounds and then offset by its Left and Top, and the
        /// size is the measured text rounded to whole pixels. For textBounds (16, 0, 83, 39), text
        /// measuring 40x15, MiddleRight, xPad 4 and zero padding: x = 83 - 40 - 4 = 39 and y = (39
        /// - 15) / 2 = 12, giving (55, 12, 40, 15).
        /// </summary>
        public static Rectangle GetTextBounds(Control ctl, Graphics g, Rectangle textBounds, ContentAlignment textAlign, int xPad)
        {
            if (ctl.Text.Length == 0)
            {
                return new Rectangle(textBounds.Left, textBounds.Top, 0, 0);
            }

            // Without a Graphics the method calls itself with one made from the control, so the
            // measuring below always has one to use.
            if (g == null)
            {
                // A Graphics created here is disposed once the text is measured and placed.
                using (g = ctl.CreateGraphics())
                {
                    return GetTextBounds(ctl, g, textBounds, textAlign, xPad);
                }
            }

            Size size = Size.Round(g.MeasureString(ctl.Text, ctl.Font));
            int x = 0;
            int y = 0;

            switch (textAlign)
            {
                case ContentAlignment.TopLeft:
                    x = ctl.Padding.Left + xPad;
                    y = ctl.Padding.Top;
                    break;
                case ContentAlignment.MiddleLeft:
                    x = ctl.Padding.Left + xPad;
                    y = (textBounds.Height - size.Height) / 2;
                    break;
                case ContentAlignment.BottomLeft:
                    x = ctl.Padding.Left + xPad;
                    y = textBounds.Height - size.Height - ctl.Padding.Bottom;
                    break;
                case ContentAlignment.TopCenter:
                    x = (textBounds.Width - size.Width) / 2;
                    y = ctl.Padding.Top;
                    break;
                case ContentAlignment.MiddleCenter:
                    x = (textBounds.Width - size.Width) / 2 + ctl.Padding.Left;
                    y = (textBounds.Height - size.Height) / 2;
                    break;
                case ContentAlignment.BottomCenter:
                    x = (textBounds.Width - size.Width) / 2;
                    y = textBounds.Height - size.Height - ctl.Padding.Bottom;
                    break;
                case ContentAlignment.TopRight:
                    x = textBounds.Width - size.Width - xPad - ctl.Padding.Right;
                    y = ctl.Padding.Top;
                    break;
                case ContentAlignment.MiddleRight:
                    x = textBounds.Width - size.Width - xPad - ctl.Padding.Right;
                    y = (textBounds.Height - size.Height) / 2;
                    break;
                case ContentAlignment.BottomRight:
                    x = textBounds.Width - size.Width - xPad - ctl.Padding.Right;
                    y = textBounds.Height - size.Height - ctl.Padding.Bottom;
                    break;
            }

            return new Rectangle(x + textBounds.Left, y + textBounds.Top, size.Width, size.Height);
        }
    }
}
