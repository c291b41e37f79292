/*
 * Lazily creates one shared instance under a lock. Its constructor sets DialogIcon to the icon
 * associated with the running executable's file, and DialogIcon has a public setter so callers can
 * replace it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib
{
    /// <summary>
    /// This singleton class defines common icons used across all applications.
    /// </summary>
    public sealed class UXIcons
    {
        private static readonly object instanceLock = new object();
        private static UXIcons instance;

        private UXIcons()
        {
            DialogIcon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
        }

        public static UXIcons Instance
        {
            get
            {
                lock (instanceLock)
                {
                    return instance ?? (instance = new UXIcons());
                }
            }
        }

        public Icon DialogIcon { get; set; }
    }
}
