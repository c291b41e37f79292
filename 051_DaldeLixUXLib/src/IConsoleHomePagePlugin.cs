using System.Windows.Forms;

namespace DaldeLix.UXLib
{
    /// <summary>Home page plugins provide a 'home page' in the main console - maintaining a list of ordered UI controls for the home page.
    /// </summary>
    public interface IConsoleHomePagePlugin : IConsolePagePlugin
    {
        /// <summary>
        /// Adds the control.
        /// </summary>
        /// <param name="ctl">Control to add.</param>
        /// <param name="position">Position to add the control.</param>
        void AddControl( System.Windows.Forms.Control ctl, int position );

        /// <summary>
        /// Find a control by text.
        /// </summary>
        /// <param name="text">Text to search for.</param>
        /// <returns>Destination control, if found.</returns>
        System.Windows.Forms.Control FindControl( string text );

        /// <summary>
        /// Finds a control at a position.
        /// </summary>
        /// <param name="position">Position of the control to find.</param>
        /// <returns>Destination control, if found at that position.</returns>
        System.Windows.Forms.Control FindControlAtPosition( int position );

        /// <summary>
        /// Sets the header text.
        /// </summary>
        /// <value>The header text.</value>
        string HeaderText { set; }

        /// <summary>
        /// Removes a control.
        /// </summary>
        /// <param name="ctl">Control to remove.</param>
        void RemoveControl( System.Windows.Forms.Control ctl );
    }
}
