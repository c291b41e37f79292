/*
 * Holds one process-wide set of theme values (colors, fonts, bitmaps and sizes) for dialogs,
 * console modal headers, splash screens, toasters, password boxes and wizard pages. Instance
 * creates it once under a lock. The constructor picks a ClarityVersion from a registry value and
 * assigns it through Version, whose setter is the only place the properties are filled. Setting
 * Version later rebuilds the properties, first those shared by both versions and then those that
 * differ. Fonts come from UXFonts.Instance or are built directly, and bitmaps come from Resources.
 */
using DaldeLix.Common;
using System;
using System.Drawing;

namespace DaldeLix.UXLib
{
    public class UXClarity
    {
        public enum ClarityVersion
        {
            ClarityLite,
            Clarity4
        }

        /// <summary>
        /// Guards both lazy creation and the Version setter. The constructor runs inside Instance's
        /// lock and then takes this lock again through Version; C# locks are reentrant on the same
        /// thread, so this does not deadlock.
        /// </summary>
        private static readonly object instanceLock = new object();
        private static UXClarity instance;
        /// <summary>
        /// Clarity4 stays when the registry value is absent.
        /// </summary>
        private ClarityVersion version = ClarityVersion.Clarity4;

        private UXClarity()
        {
            // Only an existing value is read: true selects Clarity4 and false selects ClarityLite.
            if (RegistryHelper.RegValueExists("SOFTWARE\\Torritix\\Torritix Client Framework", "Clarity4"))
            {
                version = RegistryHelper.GetRegKeyBoolean("SOFTWARE\\Torritix\\Torritix Client Framework", "Clarity4", false) ? ClarityVersion.Clarity4 : ClarityVersion.ClarityLite;
            }

            // Assigning through the property runs the setter that fills every theme property.
            // Setting only the field would leave the fonts and bitmaps null and the colors
            // Color.Empty.
            Version = version;
        }

        public static UXClarity Instance
        {
            get
            {
                lock (instanceLock)
                {
                    // Created on first access only; later calls return the same object.
                    return instance ?? (instance = new UXClarity());
                }
            }
        }

        /// <summary>
        /// Every property below has a private setter and is assigned only inside the Version
        /// setter, so readers see the values for the version set last.
        /// </summary>
        public Color ConsoleModalHeaderTextColor { get; private set; }
        public Font ConsoleModalHeaderFont { get; private set; }

        public Color DialogBackColor { get; private set; }
        public Color DialogBorderColor { get; private set; }
        public int DialogButtonSpacing { get; private set; }
        public Color DialogHeaderTextColor { get; private set; }
        public Font DialogHeaderFont { get; private set; }
        public Color DialogPromptTextColor { get; private set; }
        public Font DialogPromptFont { get; private set; }
        public bool DialogShowBorders { get; private set; }

        public Bitmap DialogCritical { get; private set; }
        public Bitmap DialogInfo { get; private set; }
        public Bitmap DialogQuestion { get; private set; }
        public Bitmap DialogSuccess { get; private set; }
        public Bitmap DialogWarning { get; private set; }

        public Font SplashScreenTitleFont { get; private set; }
        public Color SplashScreenTitleColor { get; private set; }

        public Font SplashScreenStatusFont { get; private set; }
        public Color SplashScreenStatusColor { get; private set; }

        public Color ToasterBackColor { get; private set; }
        public Color ToasterBorderColor { get; private set; }
        public Color ToasterHeaderTextColor { get; private set; }
        public Color ToasterPromptTextColor { get; private set; }
        public Font ToasterHeaderFont { get; private set; }
        public Font ToasterPromptFont { get; private set; }

        public char PasswordTextBoxPasswordChar { get; private set; }
        public int PasswordTextBoxStrengthBarHeight { get; private set; }
        public Color PasswordTextBoxStrengthColorNone { get; private set; }
        public Color PasswordTextBoxStrengthColorLow { get; private set; }
        public Color PasswordTextBoxStrengthColorMedium { get; private set; }
        public Color PasswordTextBoxStrengthColorHigh { get; private set; }

        public Color WizardPageBackColor { get; private set; }
        public Image WizardPageHeaderIcon { get; private set; }
        public Size WizardPageMinimumSize { get; private set; }
        public Color WizardPageLeftNavBackColor { get; private set; }
        public int WizardPageLeftNavWidth { get; private set; }
        public Color WizardPageSeparatorBackColor { get; private set; }

        /// <summary>
        /// Each set creates new Font objects, even when the version does not change; fonts handed
        /// out earlier are left as they are.
        /// </summary>
        public ClarityVersion Version
        {
            get { return version; }
            set
            {
                lock (instanceLock)
                {
                    version = value;

                    // Values from here to the switch are the same for both versions.
                    ConsoleModalHeaderTextColor = Color.FromArgb(68, 68, 68);
                    ConsoleModalHeaderFont = UXFonts.Instance.GetMuseoSansForTorritixFont(14f);
                    DialogHeaderFont = UXFonts.Instance.GetMuseoSansForTorritixFont(14f);

                    SplashScreenTitleColor = Color.FromArgb(255, 255, 255);
                    SplashScreenStatusFont = new Font("Segoe UI", 9f, FontStyle.Regular);
                    SplashScreenStatusColor = Color.FromArgb(255, 255, 255);

                    ToasterBackColor = Color.FromArgb(255, 255, 255);
                    ToasterBorderColor = Color.FromArgb(87, 88, 89);
                    ToasterHeaderTextColor = Color.FromArgb(102, 102, 102);
                    ToasterPromptTextColor = Color.FromArgb(102, 102, 102);
                    ToasterHeaderFont = UXFonts.Instance.GetMuseoSansForTorritixFont(9f, FontStyle.Bold);
                    ToasterPromptFont = UXFonts.Instance.GetMuseoSansForTorritixFont(9f);

                    // The four strength colors belong to the None, Low, Medium and High levels
                    // named by their properties, drawn on a bar whose height is set here.
                    PasswordTextBoxPasswordChar = '•';
                    PasswordTextBoxStrengthBarHeight = 5;
                    PasswordTextBoxStrengthColorNone = Color.FromArgb(153, 153, 153);
                    PasswordTextBoxStrengthColorLow = Color.FromArgb(237, 28, 36);
                    PasswordTextBoxStrengthColorMedium = Color.FromArgb(255, 242, 0);
                    PasswordTextBoxStrengthColorHigh = Color.FromArgb(122, 184, 0);

                    WizardPageBackColor = Color.White;
                    WizardPageHeaderIcon = Resources.ModalIconWizard;
                    WizardPageMinimumSize = new Size(620, 400);
                    WizardPageLeftNavBackColor = Color.White;
                    WizardPageLeftNavWidth = 190;
                    WizardPageSeparatorBackColor = Color.FromArgb(221, 221, 221);

                    // Both cases assign the same properties, so switching versions replaces every
                    // version-dependent value. A value outside the two enum members skips the
                    // switch and keeps whatever was set before, which on the first call means the
                    // defaults.
                    switch (version)
                    {
                        case ClarityVersion.ClarityLite:
                            // ClarityLite uses a dark dialog background, white header and prompt
                            // text, no borders, a Segoe UI prompt font and the unsuffixed dialog
                            // bitmaps.
                            SplashScreenTitleFont = UXFonts.Instance.GetMuseoForTorritixFont(16f);

                            DialogBackColor = Color.FromArgb(26, 27, 28);
                            DialogBorderColor = Color.FromArgb(68, 68, 68);
                            DialogHeaderTextColor = Color.White;
                            DialogPromptTextColor = Color.White;
                            DialogPromptFont = new Font("Segoe UI", 9f, FontStyle.Regular);
                            DialogShowBorders = false;
                            DialogButtonSpacing = 10;

                            DialogCritical = Resources.DialogCritical;
                            DialogInfo = Resources.DialogInfo;
                            DialogQuestion = Resources.DialogQuestion;
                            DialogSuccess = Resources.DialogSuccess;
                            DialogWarning = Resources.DialogWarning;
                            break;
                        case ClarityVersion.Clarity4:
                            // Clarity4 uses a white dialog background with borders shown, a
                            // UXFonts prompt font and the 20x20-named dialog bitmaps; its button
                            // spacing matches ClarityLite.
                            SplashScreenTitleFont = UXFonts.Instance.GetMuseoSansForTorritixFont(16f);

                            DialogBackColor = Color.White;
                            DialogBorderColor = Color.FromArgb(204, 204, 204);
                            DialogHeaderTextColor = Color.FromArgb(0, 125, 184);
                            DialogPromptTextColor = Color.FromArgb(119, 119, 119);
                            DialogPromptFont = UXFonts.Instance.GetMuseoSansForTorritixFont(9f);
                            DialogShowBorders = true;
                            DialogButtonSpacing = 10;

                            DialogCritical = Resources.DialogCritical20x20;
                            DialogInfo = Resources.DialogInformational20x20;
                            DialogQuestion = Resources.DialogQuestion20x20;
                            DialogSuccess = Resources.DialogSuccess20x20;
                            DialogWarning = Resources.DialogWarning20x20;
                            break;
                    }
                }
            }
        }
    }
}
