/*
 * Default button choices and icons for message boxes; Button1 and None are the zero defaults.
 */
using System.Windows.Forms;

namespace DaldeLix.UXLib.Dialogs
{
    #region Enums

    public enum UXDialogDefaultButton
    {
        Button1,
        Button2,
        Button3
    }
    
    public enum UXMessageBoxIcons
    {
        None,
        Critical,
        Info,
        Question,
        Warning,
        Success
    }

    #endregion
}
