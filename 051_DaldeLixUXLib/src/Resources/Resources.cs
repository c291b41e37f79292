using System.Drawing.Drawing2D;

namespace DaldeLix.UXLib.Resources
{
    /// <summary>
    /// Texts and images of the UX library, in their plainest working form: English texts and drawn symbols
    /// (issue 11 brings the full resources). The licensed fonts are not shipped: the font getters return null
    /// and UXFonts falls back to Arial.
    /// </summary>
    public static class Resources
    {
        public static string strMessageBoxButtonAbort => "Abort";
        public static string strMessageBoxButtonCancel => "Cancel";
        public static string strMessageBoxButtonIgnore => "Ignore";
        public static string strMessageBoxButtonNo => "No";
        public static string strMessageBoxButtonOK => "OK";
        public static string strMessageBoxButtonRetry => "Retry";
        public static string strMessageBoxButtonYes => "Yes";
        public static string strRebootDialogButtonDelay => "Remind me later";
        public static string strRebootDialogButtonRestart => "Restart now";
        public static string strRebootDialogButtonShutdown => "Shut down now";
        public static string strRebootDialogHeaderRestart => "Your computer needs to restart";
        public static string strRebootDialogHeaderShutdown => "Your computer needs to shut down";
        public static string strRebootDialogRestartNow => "Restarting now...";
        public static string strRebootDialogRestartStatusMsg => "Your computer will restart in {0} seconds.";
        public static string strRebootDialogShutdownNow => "Shutting down now...";
        public static string strRebootDialogShutdownStatusMsg => "Your computer will shut down in {0} seconds.";
        public static string strSystemLockDialogButtonLockNow => "Lock now";
        public static string strSystemLockDialogHeader => "Your computer will be locked";
        public static string strSystemLockDialogStatusMsg => "Your computer will be locked in {0} seconds.";

        public static byte[] fontMuseoForTorritix_Regular => null;
        public static byte[] fontMuseoForTorritix_Bold => null;
        public static byte[] fontMuseoSansForTorritix_Regular => null;
        public static byte[] fontMuseoSansForTorritix_Bold => null;

        public static Bitmap DialogCritical => Symbol(32, Color.Firebrick, "X");
        public static Bitmap DialogInfo => Symbol(32, Color.RoyalBlue, "i");
        public static Bitmap DialogQuestion => Symbol(32, Color.RoyalBlue, "?");
        public static Bitmap DialogSuccess => Symbol(32, Color.ForestGreen, "v");
        public static Bitmap DialogWarning => Symbol(32, Color.DarkOrange, "!");
        public static Bitmap DialogCritical20x20 => Symbol(20, Color.Firebrick, "X");
        public static Bitmap DialogInformational20x20 => Symbol(20, Color.RoyalBlue, "i");
        public static Bitmap DialogQuestion20x20 => Symbol(20, Color.RoyalBlue, "?");
        public static Bitmap DialogSuccess20x20 => Symbol(20, Color.ForestGreen, "v");
        public static Bitmap DialogWarning20x20 => Symbol(20, Color.DarkOrange, "!");
        public static Bitmap ModalIconWizard => Symbol(32, Color.SteelBlue, "W");

        /// <summary>
        /// A filled circle with a white character in it.
        /// </summary>
        private static Bitmap Symbol(int size, Color color, string text)
        {
            var bitmap = new Bitmap(size, size);
            using (var g = Graphics.FromImage(bitmap))
            using (var brush = new SolidBrush(color))
            using (var font = new Font(FontFamily.GenericSansSerif, size / 2f, FontStyle.Bold, GraphicsUnit.Pixel))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.FillEllipse(brush, 0, 0, size - 1, size - 1);
                var format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                g.DrawString(text, font, Brushes.White, new RectangleF(0, 0, size, size), format);
            }

            return bitmap;
        }
    }
}
