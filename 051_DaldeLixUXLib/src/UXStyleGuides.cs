/*
 * Holds the shared theme values as static readonly fields. A few private base colours are defined
 * first, and many public colours copy one of them, so changing a base colour moves every field set
 * from it. Light-theme and dark-theme values come in pairs per control. They sit beside the fonts,
 * paddings and sizes for the controls to read. All values are set once, when the class is first
 * used.
 */
namespace DaldeLix.UXLib
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// The colours, fonts and spacings of the Clarity theme that the UX controls share.
    /// </summary>
    public static class UXStyleGuides
    {
        /// <summary>
        /// Static initializers run in the order written, so these base colours must stay above
        /// every field that copies them. If moved below, those fields would read the default empty
        /// Color. FromArgb with three arguments gives full opacity.
        /// </summary>
        private static readonly Color Blue = Color.FromArgb(0, 0x85, 0xC3);
        private static readonly Color DarkBlue = Color.FromArgb(0, 0x5C, 0x8A);
        private static readonly Color TextGrey = Color.FromArgb(68, 68, 68);
        private static readonly Color LightGrey = Color.FromArgb(189, 189, 189);
        private static readonly Color DisabledGrey = Color.FromArgb(153, 153, 153);
        /// <summary>
        /// DarkBack holds the same value as TextGrey but is a separate field, so changing one
        /// leaves the other and its users unchanged.
        /// </summary>
        private static readonly Color DarkBack = Color.FromArgb(68, 68, 68);

        // Application layout
        public static readonly int AppLeftNavWidth = 220;
        /// <summary>
        /// Padding takes left, top, right and bottom in that order: 20 at the sides and 10 above
        /// and below here. The right panel padding below has no bottom padding.
        /// </summary>
        public static readonly Padding AppLeftNavPageBottomPanelPadding = new Padding(20, 10, 20, 10);
        public static readonly Padding AppLeftNavPageRightPanelPadding = new Padding(20, 10, 20, 0);

        // Controls in general
        public static readonly Font ControlFont = new Font("Segoe UI", 9F, FontStyle.Regular);
        public static readonly Color ControlTextColorDarkBg = Color.White;
        public static readonly Color ControlTextColorDisabled = DisabledGrey;

        // Gear menu
        public static readonly string FontFamilyGearMenuItem = "Segoe UI";
        /// <summary>
        /// The gear menu keeps family and size as separate values rather than a Font, so each user
        /// has to build its own Font from them.
        /// </summary>
        public static readonly float FontSizeGearMenuItem = 9F;
        public static readonly Color FontColorMenuPluginHeader = TextGrey;

        // Left navigation
        public static readonly Color LeftNavNormalBackColor = Color.FromArgb(238, 238, 238);
        public static readonly Color LeftNavSelectedBackColor = Color.White;
        public static readonly Color LeftNavDividerColor = LightGrey;
        public static readonly Padding LeftNavItemPadding = new Padding(0);
        /// <summary>
        /// Sub items are indented 24 pixels on the left against 12 for main items, with 6 pixels
        /// above and below instead of 8. The wizard paddings repeat these values but are separate
        /// fields.
        /// </summary>
        public static readonly Padding LeftNavMainItemPadding = new Padding(12, 8, 8, 8);
        public static readonly Padding LeftNavSubItemPadding = new Padding(24, 6, 8, 6);
        public static readonly Padding LeftNavWizardMainItemPadding = new Padding(12, 8, 8, 8);
        public static readonly Padding LeftNavWizardSubItemPadding = new Padding(24, 6, 8, 6);
        /// <summary>
        /// These Font objects are single instances created once and shared by every reader, so
        /// disposing one in any place affects all the others. Sizes are in points, this
        /// constructor's default unit. If a family is missing, the constructor substitutes another
        /// one rather than failing.
        /// </summary>
        public static readonly Font LeftNavMainItemHeaderFont = new Font("Segoe UI", 10F, FontStyle.Regular);
        public static readonly Font LeftNavMainItemDescriptionFont = new Font("Segoe UI", 8F, FontStyle.Regular);
        public static readonly Font LeftNavSubItemNormalFont = new Font("Segoe UI", 9F, FontStyle.Regular);
        /// <summary>
        /// Normal and selected sub items differ only in weight, regular against bold; the selected
        /// one also turns blue.
        /// </summary>
        public static readonly Font LeftNavSubItemSelectedFont = new Font("Segoe UI", 9F, FontStyle.Bold);
        public static readonly Color LeftNavMainItemHeaderTextColor = TextGrey;
        public static readonly Color LeftNavMainItemDescriptionTextColor = DisabledGrey;
        public static readonly Color LeftNavSubItemNormalTextColor = TextGrey;
        public static readonly Color LeftNavSubItemSelectedTextColor = Blue;

        // Combo box
        public static readonly Color ComboBoxLightUIBackGroundColor = Color.White;
        public static readonly Color ComboBoxLightUIBorderColor = LightGrey;
        public static readonly Color ComboBoxLightUIDisabledBackGroundColor = Color.FromArgb(242, 242, 242);
        public static readonly Color ComboBoxLightUIDisabledBorderColor = Color.FromArgb(220, 220, 220);
        public static readonly Color ComboBoxLightUIDisabledTextColor = DisabledGrey;
        public static readonly Color ComboBoxLightUIFocusColor = Blue;
        public static readonly Color ComboBoxLightUINotSelectedBackgroundColor = Color.White;
        public static readonly Color ComboBoxLightUINotSelectedTextColor = TextGrey;
        public static readonly Color ComboBoxLightUISelectedBackgroundColor = Blue;
        public static readonly Color ComboBoxLightUISelectedTextColor = Color.White;
        public static readonly Color ComboBoxLightUIStrokeColor = TextGrey;
        public static readonly Color ComboBoxDarkUIBackGroundColor = DarkBack;
        public static readonly Color ComboBoxDarkUIBorderColor = DisabledGrey;
        /// <summary>
        /// The dark disabled background (85) is lighter than the normal dark background (68), so a
        /// disabled box stands out from an enabled one.
        /// </summary>
        public static readonly Color ComboBoxDarkUIDisabledBackGroundColor = Color.FromArgb(85, 85, 85);
        public static readonly Color ComboBoxDarkUIDisabledBorderColor = TextGrey;
        public static readonly Color ComboBoxDarkUIDisabledTextColor = DisabledGrey;
        public static readonly Color ComboBoxDarkUIFocusColor = Color.White;
        public static readonly Color ComboBoxDarkUINotSelectedBackgroundColor = DarkBack;
        public static readonly Color ComboBoxDarkUINotSelectedTextColor = Color.White;
        public static readonly Color ComboBoxDarkUISelectedBackgroundColor = Blue;
        public static readonly Color ComboBoxDarkUISelectedTextColor = Color.White;
        public static readonly Color ComboBoxDarkUIStrokeColor = Color.White;

        // Link label
        public static readonly Color LinkLabelLightUILinkColor = Blue;
        public static readonly Color LinkLabelLightUIActiveLinkColor = DarkBlue;
        public static readonly Color LinkLabelLightUIVisitedLinkColor = Blue;
        public static readonly Color LinkLabelLightUIDisabledLinkColor = DisabledGrey;
        /// <summary>
        /// Normal and visited links share one colour in each theme, so visited links look
        /// unchanged. The dark theme uses a lighter blue than Blue.
        /// </summary>
        public static readonly Color LinkLabelDarkUILinkColor = Color.FromArgb(102, 204, 255);
        public static readonly Color LinkLabelDarkUIActiveLinkColor = Color.White;
        public static readonly Color LinkLabelDarkUIVisitedLinkColor = Color.FromArgb(102, 204, 255);
        public static readonly Color LinkLabelDarkUIDisabledLinkColor = DisabledGrey;

        // Password strength bar
        public static readonly Color PasswordTextBoxStrengthColorNone = LightGrey;
        public static readonly Color PasswordTextBoxStrengthColorLow = Color.FromArgb(206, 17, 38);
        public static readonly Color PasswordTextBoxStrengthColorMedium = Color.FromArgb(242, 175, 0);
        public static readonly Color PasswordTextBoxStrengthColorHigh = Color.FromArgb(111, 166, 48);

        // Progress bar
        public static readonly Color ProgressBarLightUINormalBarColor = Blue;
        public static readonly Color ProgressBarLightUIDisabledBarColor = LightGrey;
        public static readonly Color ProgressBarDarkUINormalBarColor = Color.White;
        public static readonly Color ProgressBarDarkUIDisabledBarColor = DisabledGrey;

        // Slider
        public static readonly Color SliderLightUITextColorNormal = TextGrey;
        public static readonly Color SliderLightUITextColorDisabled = DisabledGrey;
        public static readonly Color SliderLightUITrackBarBackColor = LightGrey;
        public static readonly Color SliderLightUITrackBarForeColor = Blue;
        public static readonly Color SliderDarkUITextColorNormal = Color.White;
        public static readonly Color SliderDarkUITextColorDisabled = DisabledGrey;
        /// <summary>
        /// The dark track background equals the dark disabled text colour, DisabledGrey.
        /// </summary>
        public static readonly Color SliderDarkUITrackBarBackColor = DisabledGrey;
        public static readonly Color SliderDarkUITrackBarForeColor = Color.White;

        // Text box
        public static readonly Color TextBoxLightUINormalBorderColor = LightGrey;
        public static readonly Color TextBoxLightUIDisabledBorderColor = Color.FromArgb(220, 220, 220);
        public static readonly Color TextBoxDarkUINormalBorderColor = DisabledGrey;
        public static readonly Color TextBoxDarkUIDisabledBorderColor = TextGrey;

        // Scroll bars
        public static readonly int UXHScrollBarArrowHeight = 12;
        /// <summary>
        /// Being static readonly rather than const, these values cannot appear in attribute
        /// arguments or switch cases, and callers read them at run time.
        /// </summary>
        public static readonly int UXVScrollBarArrowWidth = 12;
    }
}
