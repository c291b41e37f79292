using System;
using System.Windows.Forms;

namespace DaldeLix.UXLib
{
    /// <summary> Page plugins provide a 'content page' that draws into the main frame of the Console.
    /// </summary>
    public interface IConsolePagePlugin : IConsolePlugin
    {
        /// <summary>
        /// Header text shown for the page. The home page interface adds a setter on top of this
        /// read-only property.
        /// </summary>
        string HeaderText { get; }
    }
}
