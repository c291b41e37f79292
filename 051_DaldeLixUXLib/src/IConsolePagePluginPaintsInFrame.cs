using System.Drawing;
using System.Windows.Forms;

namespace DaldeLix.UXLib
{
    /// <summary> Plugins that draw into the main frame of the console.
    /// </summary>
    public interface IConsolePagePluginPaintsInFrame
    {
        /// <summary>
        /// clientRect is the page's own area and parentRect is the host frame it is drawn into.
        /// </summary>
        void PaintInFrame( PaintEventArgs e, Rectangle clientRect, Rectangle parentRect );
    }
}
