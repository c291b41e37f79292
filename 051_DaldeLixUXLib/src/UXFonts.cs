using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security;
using System.Threading;

namespace DaldeLix.UXLib
{
    /// <summary>
    /// This singleton class implements as utility to attempt to use licensed
    /// "Museo for Torritix" fonts, loaded from the embedded resources.  If the licensed fonts
    /// are not available, it uses 'Arial'.  It also defines several convenience overrides
    /// for common operations.
    /// </summary>
    public sealed class UXFonts : IDisposable
    {
        /// <summary>
        /// The font collection is static and shared by every caller; each new instance loads the
        /// fonts into a new one.
        /// </summary>
        private static PrivateFontCollection fontCollection;
        private static readonly object instanceLock = new object();
        private static readonly List<IntPtr> fontMemory = new List<IntPtr>();
        private static UXFonts instance;

        /// <summary>
        /// Loads the embedded regular and bold faces of both families into a new collection, on
        /// first use of Instance.
        /// </summary>
        private UXFonts()
        {
            fontCollection = new PrivateFontCollection();
            InstallFont(Resources.fontMuseoForTorritix_Regular);
            InstallFont(Resources.fontMuseoSansForTorritix_Regular);
            InstallFont(Resources.fontMuseoForTorritix_Bold);
            InstallFont(Resources.fontMuseoSansForTorritix_Bold);
        }

        public static UXFonts Instance
        {
            get
            {
                lock (instanceLock)
                {
                    return instance ?? (instance = new UXFonts());
                }
            }
        }

        /// <summary>
        /// Disposes the shared collection; the next use of Instance creates a new instance.
        /// </summary>
        public void Dispose()
        {
            if (fontCollection != null)
            {
                fontCollection.Dispose();
            }
            lock (instanceLock)
            {
                foreach (IntPtr memFont in fontMemory)
                {
                    Marshal.FreeCoTaskMem(memFont);
                }
                fontMemory.Clear();
                instance = null;
            }
        }

        /// <summary>
        /// Returns a specific Museo For Torritix font if one is available, Arial otherwise.
        /// </summary>
        /// <param name="g">Graphics object that will be used.</param>
        /// <param name="emSize">The font size, using standard designer "points".</param>
        /// <returns>The specified font, or Arial.</returns>
        public Font GetMuseoForTorritixFont(Graphics g, float emSize)
        {
            // Converts the size to account for screen DPI. At 144 DPI, 12 * 96 / 144 gives 8, the
            // size passed on.
            return GetMuseoForTorritixFont((emSize * 96) / g.DpiY);
        }

        /// <summary>
        /// Returns a specific Museo For Torritix font if one is available, Arial otherwise.
        /// </summary>
        /// <param name="emSize">The font size, in the given unit.  Standard dpi is 96, so you
        /// might want to use GetMuseoForTorritixFont(Graphics g, float emSize) instead.</param>
        /// <param name="style">The style of the font (bold, italics, etc)</param>
        /// <param name="unit">The unit of the font size; points by default.</param>
        /// <returns></returns>
        public Font GetMuseoForTorritixFont(float emSize, FontStyle style = FontStyle.Regular, GraphicsUnit unit = GraphicsUnit.Point)
        {
            return GetFont("Museo For Torritix", emSize, style, unit);
        }

        /// <summary>
        /// Returns a specific Museo Sans For Torritix font if one is available, Arial otherwise.
        /// </summary>
        /// <param name="g">Graphics object that will be used.</param>
        /// <param name="emSize">The font size, using standard designer "points".</param>
        /// <returns>The specified font, or Arial.</returns>
        public Font GetMuseoSansForTorritixFont(Graphics g, float emSize)
        {
            return GetMuseoSansForTorritixFont((emSize * 96) / g.DpiY);
        }

        /// <summary>
        /// Returns a specific Museo Sans For Torritix font if one is available, Arial otherwise.
        /// </summary>
        /// <param name="emSize">The font size, in the given unit.  Standard dpi is 96, so you
        /// might want to use GetMuseoSansForTorritixFont(Graphics g, float emSize) instead.</param>
        /// <param name="style">The style of the font (bold, italics, etc)</param>
        /// <param name="unit">The unit of the font size; points by default.</param>
        /// <returns></returns>
        public Font GetMuseoSansForTorritixFont(float emSize, FontStyle style = FontStyle.Regular, GraphicsUnit unit = GraphicsUnit.Point)
        {
            return GetFont("Museo Sans For Torritix", emSize, style, unit);
        }

        private static Font GetFont(string fontFamily, float emSize, FontStyle style, GraphicsUnit unit)
        {
            CultureInfo culture = Thread.CurrentThread.CurrentUICulture;
            // Japanese, Korean and Chinese UI cultures always get a system font with the needed
            // glyphs, whatever family was asked for.
            if (culture.TwoLetterISOLanguageName == "ja")
            {
                return new Font("MS UI Gothic", emSize, style, unit);
            }
            else if (culture.TwoLetterISOLanguageName == "ko")
            {
                return new Font("Malgun Gothic", emSize, style, unit);
            }
            else if (culture.TwoLetterISOLanguageName == "zh")
            {
                return new Font("Microsoft YaHei", emSize, style, unit);
            }

            foreach (FontFamily ff in fontCollection.Families)
            {
                // The name comparison ignores case. If the embedded family failed to load, the
                // lookup falls through to Arial.
                if (String.Equals(ff.Name, fontFamily, StringComparison.CurrentCultureIgnoreCase))
                {
                    return new Font(ff, emSize, style, unit);
                }
            }

            // Arial is used when the named family is absent, so callers never receive null.
            return new Font("Arial", emSize, style, unit);
        }

        private static void InstallFont(byte[] font)
        {
            // We need the number of bytes in the font.
            try
            {
                // Allocate memory and copy the font resource to the newly allocated memory.
                IntPtr memFont = Marshal.AllocCoTaskMem(font.Length);
                // The font bytes are copied into unmanaged memory because both the GDI call and
                // AddMemoryFont take a pointer.
                Marshal.Copy(font, 0, memFont, font.Length);

                // Pass the font to the font collection and keep the memory we allocated
                uint cFonts;
                // Registering the font with GDI as well makes it usable by GDI text rendering, not
                // only by GDI+. The returned handle is not kept.
                SafeNativeMethods.AddFontMemResourceEx(memFont, (uint)font.Length, IntPtr.Zero, out cFonts);
                fontCollection.AddMemoryFont(memFont, font.Length);
                // The memory must stay valid while the collection uses it; it is freed in Dispose.
                lock (instanceLock)
                {
                    fontMemory.Add(memFont);
                }
            }
            catch (Exception)
            {
            }
        }

        private static class SafeNativeMethods
        {
            [DllImport("gdi32.dll")]
            internal static extern IntPtr AddFontMemResourceEx(IntPtr pbFont, uint cbFont, IntPtr pdv, out uint pcFonts);
        }
    }
}
