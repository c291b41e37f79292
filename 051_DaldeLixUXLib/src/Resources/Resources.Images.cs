/*
 * Builds each image of the library in code when its getter is read, using System.Drawing. Each
 * Bitmap property passes a size, a text and a theme flag to one of five private painters (Blank,
 * Glyph, Symbol, Circle, Toggle). The painter allocates a new Bitmap, draws on it through a
 * Graphics that it disposes, and returns it. Nothing is cached, so every read allocates and draws
 * again, and two reads of the same property give two different objects that only the caller holds.
 * The font properties return null instead of bytes. Within a family, themes differ only in the
 * colour a painter picks from its darkUI flag.
 */
namespace DaldeLix.UXLib
{
    using System.Drawing;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// The images and fonts of the UX library as plain placeholders drawn at run time: the original artwork is
    /// not here, and the licensed "Museo for Torritix" fonts are not shipped, so the font getters return null and
    /// UXFonts falls back to Arial.
    /// </summary>
    internal static partial class Resources
    {
        /// <summary>
        /// Each of the four font getters returns null rather than font data, so any reader has to
        /// treat null as no embedded font.
        /// </summary>
        internal static byte[] fontMuseoForTorritix_Regular => null;

        internal static byte[] fontMuseoForTorritix_Bold => null;

        internal static byte[] fontMuseoSansForTorritix_Regular => null;

        internal static byte[] fontMuseoSansForTorritix_Bold => null;

        /// <summary>
        /// Hover, normal and press pass identical arguments, so they draw identical images and a
        /// button changing state shows no visible change. The DarkUI flag only turns the '&lt;'
        /// white instead of dim grey. The same holds for every group below whose names differ only
        /// by Hover, Normal, Press, Pressed or Disabled.
        /// </summary>
        internal static Bitmap BackButtonDarkUIHover => Glyph(32, 32, "<", true);
        internal static Bitmap BackButtonDarkUINormal => Glyph(32, 32, "<", true);
        internal static Bitmap BackButtonDarkUIPress => Glyph(32, 32, "<", true);
        internal static Bitmap BackButtonHover => Glyph(32, 32, "<", false);
        internal static Bitmap BackButtonNormal => Glyph(32, 32, "<", false);
        internal static Bitmap BackButtonPress => Glyph(32, 32, "<", false);
        /// <summary>
        /// Each dialog icon comes in two sizes from the same painter, 32 pixels and 20 pixels. The
        /// letter is scaled to half the size, so it is 16 pixels tall in the large icon and 10 in
        /// the small one.
        /// </summary>
        internal static Bitmap DialogCritical => Symbol(32, Color.Firebrick, "X");
        internal static Bitmap DialogCritical20x20 => Symbol(20, Color.Firebrick, "X");
        internal static Bitmap DialogInfo => Symbol(32, Color.RoyalBlue, "i");
        internal static Bitmap DialogInformational20x20 => Symbol(20, Color.RoyalBlue, "i");
        internal static Bitmap DialogQuestion => Symbol(32, Color.RoyalBlue, "?");
        internal static Bitmap DialogQuestion20x20 => Symbol(20, Color.RoyalBlue, "?");
        internal static Bitmap DialogSuccess => Symbol(32, Color.ForestGreen, "v");
        internal static Bitmap DialogSuccess20x20 => Symbol(20, Color.ForestGreen, "v");
        internal static Bitmap DialogWarning => Symbol(32, Color.DarkOrange, "!");
        internal static Bitmap DialogWarning20x20 => Symbol(20, Color.DarkOrange, "!");
        /// <summary>
        /// The show-password eye is the same 16x16 'o' in every state, so only the theme flag
        /// changes it, to white on dark and dim grey on light.
        /// </summary>
        internal static Bitmap InputBoxShowDisabledDarkUI => Glyph(16, 16, "o", true);
        internal static Bitmap InputBoxShowDisabledLightUI => Glyph(16, 16, "o", false);
        internal static Bitmap InputBoxShowHoverDarkUI => Glyph(16, 16, "o", true);
        internal static Bitmap InputBoxShowHoverLightUI => Glyph(16, 16, "o", false);
        internal static Bitmap InputBoxShowNormalDarkUI => Glyph(16, 16, "o", true);
        internal static Bitmap InputBoxShowNormalLightUI => Glyph(16, 16, "o", false);
        internal static Bitmap InputBoxShowPressDarkUI => Glyph(16, 16, "o", true);
        internal static Bitmap InputBoxShowPressLightUI => Glyph(16, 16, "o", false);
        internal static Bitmap ModalIconWizard => Symbol(32, Color.SteelBlue, "W");
        /// <summary>
        /// Closed pins draw a vertical bar and open pins a dash. All six pass false, so they are
        /// always dim grey whatever theme the console uses.
        /// </summary>
        internal static Bitmap NavigationPinClosedHover => Glyph(16, 16, "|", false);
        internal static Bitmap NavigationPinClosedNormal => Glyph(16, 16, "|", false);
        internal static Bitmap NavigationPinClosedPress => Glyph(16, 16, "|", false);
        internal static Bitmap NavigationPinOpenHover => Glyph(16, 16, "-", false);
        internal static Bitmap NavigationPinOpenNormal => Glyph(16, 16, "-", false);
        internal static Bitmap NavigationPinOpenPress => Glyph(16, 16, "-", false);
        /// <summary>
        /// Every progress-loader frame, numbered or not, is an empty transparent 32x32 bitmap in
        /// both themes. Cycling through the nine frames therefore shows nothing moving.
        /// </summary>
        internal static Bitmap ProgressLoaderDarkUIDisabled => Blank(32, 32);
        internal static Bitmap ProgressLoaderDarkUINormal => Blank(32, 32);
        internal static Bitmap ProgressLoaderDarkUI_01 => Blank(32, 32);
        internal static Bitmap ProgressLoaderDarkUI_02 => Blank(32, 32);
        internal static Bitmap ProgressLoaderDarkUI_03 => Blank(32, 32);
        internal static Bitmap ProgressLoaderDarkUI_04 => Blank(32, 32);
        internal static Bitmap ProgressLoaderDarkUI_05 => Blank(32, 32);
        internal static Bitmap ProgressLoaderDarkUI_06 => Blank(32, 32);
        internal static Bitmap ProgressLoaderDarkUI_07 => Blank(32, 32);
        internal static Bitmap ProgressLoaderDarkUI_08 => Blank(32, 32);
        internal static Bitmap ProgressLoaderDarkUI_09 => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUIDisabled => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUINormal => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUI_01 => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUI_02 => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUI_03 => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUI_04 => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUI_05 => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUI_06 => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUI_07 => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUI_08 => Blank(32, 32);
        internal static Bitmap ProgressLoaderLightUI_09 => Blank(32, 32);
        /// <summary>
        /// For a radio image, filled adds the inner dot and darkUI picks white over blue. Disabled,
        /// hover, normal and pressed give the same image for the same pair of flags.
        /// </summary>
        internal static Bitmap RadioDarkUIDisabledFilled => Circle(16, true, true);
        internal static Bitmap RadioDarkUIDisabledUnfilled => Circle(16, false, true);
        internal static Bitmap RadioDarkUIHoverFilled => Circle(16, true, true);
        internal static Bitmap RadioDarkUIHoverUnfilled => Circle(16, false, true);
        internal static Bitmap RadioDarkUINormalFilled => Circle(16, true, true);
        internal static Bitmap RadioDarkUINormalUnfilled => Circle(16, false, true);
        internal static Bitmap RadioDarkUIPressedFilled => Circle(16, true, true);
        internal static Bitmap RadioDarkUIPressedUnfilled => Circle(16, false, true);
        internal static Bitmap RadioLightUIDisabledFilled => Circle(16, true, false);
        internal static Bitmap RadioLightUIDisabledUnfilled => Circle(16, false, false);
        internal static Bitmap RadioLightUIHoverFilled => Circle(16, true, false);
        internal static Bitmap RadioLightUIHoverUnfilled => Circle(16, false, false);
        internal static Bitmap RadioLightUINormalFilled => Circle(16, true, false);
        internal static Bitmap RadioLightUINormalUnfilled => Circle(16, false, false);
        internal static Bitmap RadioLightUIPressedFilled => Circle(16, true, false);
        internal static Bitmap RadioLightUIPressedUnfilled => Circle(16, false, false);
        internal static Bitmap ShowPassword => Glyph(16, 16, "o", false);
        /// <summary>
        /// Slider grips reuse the circle painter at 12 pixels, always filled, so the ring holds a
        /// 5x5 dot starting at (3,3).
        /// </summary>
        internal static Bitmap SliderGripperHoverDarkUI => Circle(12, true, true);
        internal static Bitmap SliderGripperHoverLightUI => Circle(12, true, false);
        internal static Bitmap SliderGripperNormalDarkUI => Circle(12, true, true);
        internal static Bitmap SliderGripperNormalLightUI => Circle(12, true, false);
        internal static Bitmap SliderGripperPressDarkUI => Circle(12, true, true);
        internal static Bitmap SliderGripperPressLightUI => Circle(12, true, false);
        /// <summary>
        /// The splash screen is an empty transparent bitmap of fixed size 480x320.
        /// </summary>
        internal static Bitmap SplashScreen => Blank(480, 320);
        /// <summary>
        /// The wizard status marks pass false, so they are dim grey whatever the console's theme.
        /// The main and sub complete marks are the same image.
        /// </summary>
        internal static Bitmap StatusWizardArrow => Glyph(16, 16, ">", false);
        internal static Bitmap StatusWizardCompleteMain => Glyph(16, 16, "v", false);
        internal static Bitmap StatusWizardCompleteSub => Glyph(16, 16, "v", false);
        internal static Bitmap StatusWizardEdit => Glyph(16, 16, "*", false);
        /// <summary>
        /// Toggles vary only by on/off and theme. The disabled, hover, normal and pressed names
        /// give the same image for the same flags.
        /// </summary>
        internal static Bitmap ToggleDarkUIDisabledOff => Toggle(false, true);
        internal static Bitmap ToggleDarkUIDisabledOn => Toggle(true, true);
        internal static Bitmap ToggleDarkUIHoverOff => Toggle(false, true);
        internal static Bitmap ToggleDarkUIHoverOn => Toggle(true, true);
        internal static Bitmap ToggleDarkUINormalOff => Toggle(false, true);
        internal static Bitmap ToggleDarkUINormalOn => Toggle(true, true);
        internal static Bitmap ToggleDarkUIPressedOff => Toggle(false, true);
        internal static Bitmap ToggleDarkUIPressedOn => Toggle(true, true);
        internal static Bitmap ToggleLightUIDisabledOff => Toggle(false, false);
        internal static Bitmap ToggleLightUIDisabledOn => Toggle(true, false);
        internal static Bitmap ToggleLightUIHoverOff => Toggle(false, false);
        internal static Bitmap ToggleLightUIHoverOn => Toggle(true, false);
        internal static Bitmap ToggleLightUINormalOff => Toggle(false, false);
        internal static Bitmap ToggleLightUINormalOn => Toggle(true, false);
        internal static Bitmap ToggleLightUIPressedOff => Toggle(false, false);
        internal static Bitmap ToggleLightUIPressedOn => Toggle(true, false);
        /// <summary>
        /// The logo is an empty transparent 120x32 bitmap.
        /// </summary>
        internal static Bitmap Torritix_Logo_Wht => Blank(120, 32);
        /// <summary>
        /// Each window control button has three sets. DarkUI draws the symbol white, while LightUI
        /// and the unprefixed names both draw it dim grey and are identical.
        /// </summary>
        internal static Bitmap WindowControlCloseDarkUIHover => Glyph(24, 24, "X", true);
        internal static Bitmap WindowControlCloseDarkUINormal => Glyph(24, 24, "X", true);
        internal static Bitmap WindowControlCloseDarkUIPress => Glyph(24, 24, "X", true);
        internal static Bitmap WindowControlCloseHover => Glyph(24, 24, "X", false);
        internal static Bitmap WindowControlCloseLightUIHover => Glyph(24, 24, "X", false);
        internal static Bitmap WindowControlCloseLightUINormal => Glyph(24, 24, "X", false);
        internal static Bitmap WindowControlCloseLightUIPress => Glyph(24, 24, "X", false);
        internal static Bitmap WindowControlCloseNormal => Glyph(24, 24, "X", false);
        internal static Bitmap WindowControlClosePress => Glyph(24, 24, "X", false);
        /// <summary>
        /// The dividers are one pixel wide, so only the part of the centred '|' that falls in that
        /// single column is kept. The unprefixed divider equals the LightUI one.
        /// </summary>
        internal static Bitmap WindowControlDivider => Glyph(1, 24, "|", false);
        internal static Bitmap WindowControlDividerDarkUI => Glyph(1, 24, "|", true);
        internal static Bitmap WindowControlDividerLightUI => Glyph(1, 24, "|", false);
        internal static Bitmap WindowControlHelpDarkUIHover => Glyph(24, 24, "?", true);
        internal static Bitmap WindowControlHelpDarkUINormal => Glyph(24, 24, "?", true);
        internal static Bitmap WindowControlHelpDarkUIPress => Glyph(24, 24, "?", true);
        internal static Bitmap WindowControlHelpHover => Glyph(24, 24, "?", false);
        internal static Bitmap WindowControlHelpLightUIHover => Glyph(24, 24, "?", false);
        internal static Bitmap WindowControlHelpLightUINormal => Glyph(24, 24, "?", false);
        internal static Bitmap WindowControlHelpLightUIPress => Glyph(24, 24, "?", false);
        internal static Bitmap WindowControlHelpNormal => Glyph(24, 24, "?", false);
        internal static Bitmap WindowControlHelpPress => Glyph(24, 24, "?", false);
        /// <summary>
        /// Maximize draws '[ ]' with a space, while restore below draws '[]' without one; that
        /// space is the only difference between the two symbols.
        /// </summary>
        internal static Bitmap WindowControlMaximizeDarkUIHover => Glyph(24, 24, "[ ]", true);
        internal static Bitmap WindowControlMaximizeDarkUINormal => Glyph(24, 24, "[ ]", true);
        internal static Bitmap WindowControlMaximizeDarkUIPress => Glyph(24, 24, "[ ]", true);
        internal static Bitmap WindowControlMaximizeHover => Glyph(24, 24, "[ ]", false);
        internal static Bitmap WindowControlMaximizeLightUIHover => Glyph(24, 24, "[ ]", false);
        internal static Bitmap WindowControlMaximizeLightUINormal => Glyph(24, 24, "[ ]", false);
        internal static Bitmap WindowControlMaximizeLightUIPress => Glyph(24, 24, "[ ]", false);
        internal static Bitmap WindowControlMaximizeNormal => Glyph(24, 24, "[ ]", false);
        internal static Bitmap WindowControlMaximizePress => Glyph(24, 24, "[ ]", false);
        internal static Bitmap WindowControlMinimizeDarkUIHover => Glyph(24, 24, "_", true);
        internal static Bitmap WindowControlMinimizeDarkUINormal => Glyph(24, 24, "_", true);
        internal static Bitmap WindowControlMinimizeDarkUIPress => Glyph(24, 24, "_", true);
        internal static Bitmap WindowControlMinimizeHover => Glyph(24, 24, "_", false);
        internal static Bitmap WindowControlMinimizeLightUIHover => Glyph(24, 24, "_", false);
        internal static Bitmap WindowControlMinimizeLightUINormal => Glyph(24, 24, "_", false);
        internal static Bitmap WindowControlMinimizeLightUIPress => Glyph(24, 24, "_", false);
        internal static Bitmap WindowControlMinimizeNormal => Glyph(24, 24, "_", false);
        internal static Bitmap WindowControlMinimizePress => Glyph(24, 24, "_", false);
        internal static Bitmap WindowControlRestoreDarkUIHover => Glyph(24, 24, "[]", true);
        internal static Bitmap WindowControlRestoreDarkUINormal => Glyph(24, 24, "[]", true);
        internal static Bitmap WindowControlRestoreDarkUIPress => Glyph(24, 24, "[]", true);
        internal static Bitmap WindowControlRestoreHover => Glyph(24, 24, "[]", false);
        internal static Bitmap WindowControlRestoreLightUIHover => Glyph(24, 24, "[]", false);
        internal static Bitmap WindowControlRestoreLightUINormal => Glyph(24, 24, "[]", false);
        internal static Bitmap WindowControlRestoreLightUIPress => Glyph(24, 24, "[]", false);
        internal static Bitmap WindowControlRestoreNormal => Glyph(24, 24, "[]", false);
        internal static Bitmap WindowControlRestorePress => Glyph(24, 24, "[]", false);
        internal static Bitmap WindowControlSettingsDarkUIHover => Glyph(24, 24, "=", true);
        internal static Bitmap WindowControlSettingsDarkUINormal => Glyph(24, 24, "=", true);
        internal static Bitmap WindowControlSettingsDarkUIPress => Glyph(24, 24, "=", true);
        internal static Bitmap WindowControlSettingsHover => Glyph(24, 24, "=", false);
        internal static Bitmap WindowControlSettingsLightUIHover => Glyph(24, 24, "=", false);
        internal static Bitmap WindowControlSettingsLightUINormal => Glyph(24, 24, "=", false);
        internal static Bitmap WindowControlSettingsLightUIPress => Glyph(24, 24, "=", false);
        internal static Bitmap WindowControlSettingsNormal => Glyph(24, 24, "=", false);
        internal static Bitmap WindowControlSettingsPress => Glyph(24, 24, "=", false);
        /// <summary>
        /// The user control has only a Normal image for each theme, with no hover or press variant.
        /// </summary>
        internal static Bitmap WindowControlUserDarkUINormal => Glyph(24, 24, "@", true);
        internal static Bitmap WindowControlUserNormal => Glyph(24, 24, "@", false);

        /// <summary>
        /// new Bitmap(width, height) is 32-bit ARGB with every pixel zero, so Blank returns a fully
        /// transparent image. A width or height of zero or less makes the constructor throw.
        /// </summary>
        private static Bitmap Blank(int width, int height) => new Bitmap(width, height);

        /// <summary>
        /// A character centred in the image, white for the dark theme and grey for the light one.
        /// </summary>
        private static Bitmap Glyph(int width, int height, string text, bool darkUI)
        {
            // The bitmap is created outside the using blocks because it is the result. Only the
            // Graphics, font and brush are disposed, and the caller keeps the bitmap.
            var bitmap = new Bitmap(width, height);
            // The font is a fixed 10 pixels rather than scaled to the image, so a 16x16 and a
            // 24x24 glyph carry text of the same height.
            using (var g = Graphics.FromImage(bitmap))
            using (var font = new Font(FontFamily.GenericSansSerif, 10f, FontStyle.Bold, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(darkUI ? Color.White : Color.DimGray))
            {
                // Centring on both axes within the whole image puts a one-character or
                // several-character text in the middle of the bitmap.
                var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString(text, font, brush, new RectangleF(0, 0, width, height), format);
            }

            return bitmap;
        }

        /// <summary>
        /// A filled circle with a white character in it (the dialog icons).
        /// </summary>
        private static Bitmap Symbol(int size, Color color, string text)
        {
            var bitmap = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(color))
            using (var font = new Font(FontFamily.GenericSansSerif, size / 2f, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                // Antialiasing smooths the filled circle's edge. It applies to shapes, not to the
                // DrawString text, which is governed by the text rendering hint.
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The width and height are size - 1 so the ellipse spans pixels 0 to size - 1 and
                // stays inside the bitmap. With size 32 it runs from 0 to 31.
                g.FillEllipse(brush, 0, 0, size - 1, size - 1);
                var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                // Brushes.White is a shared framework brush that must not be disposed, which is
                // why it is not in a using block like the coloured brush.
                g.DrawString(text, font, Brushes.White, new RectangleF(0, 0, size, size), format);
            }

            return bitmap;
        }

        /// <summary>
        /// A circle, filled or as a ring (radio buttons, slider grips).
        /// </summary>
        private static Bitmap Circle(int size, bool filled, bool darkUI)
        {
            var bitmap = new Bitmap(size, size);
            // The dark theme draws white. The light theme uses the same blue as UXStyleGuides.Blue
            // and the on state of Toggle.
            var color = darkUI ? Color.White : Color.FromArgb(0, 0x85, 0xC3);
            using (var g = Graphics.FromImage(bitmap))
            using (var pen = new Pen(color))
            using (var brush = new SolidBrush(color))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The ring is drawn with a 1-pixel pen along a square of side size - 1. For size
                // 16 it runs from pixel 0 to 15, filling the bitmap exactly.
                g.DrawEllipse(pen, 0, 0, size - 1, size - 1);
                if (filled)
                {
                    // The dot is inset 3 pixels on each side. At size 16 it covers 3 to 12 (9
                    // pixels) and at size 12 it covers 3 to 8 (5 pixels), leaving a 2-pixel gap to
                    // the ring on both sides.
                    g.FillEllipse(brush, 3, 3, size - 7, size - 7);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// A toggle switch: blue with the knob on the right when on, grey with the knob on the left when off.
        /// </summary>
        private static Bitmap Toggle(bool on, bool darkUI)
        {
            // Every toggle is a fixed 40x20; only the on/off state and the theme change what is
            // drawn.
            var bitmap = new Bitmap(40, 20);
            using (var g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(on ? Color.FromArgb(0, 0x85, 0xC3) : (darkUI ? Color.Gray : Color.Silver)))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The track is a plain rectangle 39x19 from the origin, which leaves the last
                // column and row of the bitmap transparent.
                g.FillRectangle(brush, 0, 0, 39, 19);
                // The 15-pixel knob sits 2 pixels from the top. It starts at x=22 when on
                // (reaching 37) or at x=2 when off (reaching 17), so both positions keep a 2-pixel
                // margin inside the 39-pixel track.
                g.FillEllipse(Brushes.White, on ? 22 : 2, 2, 15, 15);
            }

            return bitmap;
        }
    }
}
