/*
 * Checks the painted progress bar and the shared fonts. Two paints of a new bar must step its
 * private frame index backImageIdx, read by reflection, to 2. The font source must still hand out
 * fonts after being disposed. PaintedBar exists only to call the protected OnPaint over its client
 * area.
 */
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using DaldeLix.UXLib;
using DaldeLix.UXLib.Controls;

namespace Security.Tests.Net48.UX
{
    /// <summary>
    /// 051's progress bar: each paint while enabled draws the next frame of its background animation; its shared fonts.
    /// </summary>
    [Collection("WinForms")]
    public sealed class UXProgressBarTests
    {
        [Fact]
        public void ABarOfTheDefaultSchemeAnimatesItsBackgroundOnEachPaint()
        {
            using (var bar = new PaintedBar { Width = 200, Height = 10 })
            using (var bitmap = new Bitmap(200, 10))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                bar.Paint(graphics);
                bar.Paint(graphics);

                // One step is expected per paint from a new bar. If the field is renamed, GetField
                // returns null and the GetValue call throws NullReferenceException.
                Assert.Equal(2, typeof(UXProgressBar).GetField("backImageIdx", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(bar));
            }
        }

        [Fact]
        public void FontsAreStillGivenAfterTheSharedFontsWereDisposed()
        {
            UXFonts.Instance.Dispose();

            using (var font = UXFonts.Instance.GetMuseoSansForTorritixFont(9f))
            {
                Assert.Equal(9f, font.Size);
            }
        }

        private sealed class PaintedBar : UXProgressBar
        {
            public void Paint(Graphics graphics) => OnPaint(new PaintEventArgs(graphics, ClientRectangle));
        }
    }
}
