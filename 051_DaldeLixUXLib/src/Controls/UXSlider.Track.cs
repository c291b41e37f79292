using System;

namespace DaldeLix.UXLib.Controls
{
    public partial class UXSlider
    {
        private const int TrackThickness = 4;

        /// <summary>
        /// The track bar: a 4-pixel line inset by trackBarPadding, shortened by the thumb size so the thumb stays
        /// inside the control at both ends, and centred across the thumb.
        /// </summary>
        private Rectangle GetTrackRect(Size imageSize)
        {
            if (Orientation == Orientation.Horizontal)
            {
                int top = trackBarPadding.Top + Math.Max(0, (imageSize.Height - TrackThickness) / 2);
                return new Rectangle(trackBarPadding.Left + imageSize.Width / 2, top, Math.Max(1, Width - trackBarPadding.Horizontal - imageSize.Width), TrackThickness);
            }

            int left = trackBarPadding.Left + Math.Max(0, (imageSize.Width - TrackThickness) / 2);
            return new Rectangle(left, trackBarPadding.Top + imageSize.Height / 2, TrackThickness, Math.Max(1, Height - trackBarPadding.Vertical - imageSize.Height));
        }
    }
}
