using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
    /// <summary>
    /// Border color style applied to a text box when it loses focus.
    /// </summary>
    public enum UXTextBoxBorderColorStyle
    {
        //
        // Summary:
        //     Border color will set to normal when user focus out of the text box.
        Normal,
        //
        // Summary:
        //     Border color will set to Success color when user focus out of the text box.
        Success,
        //
        // Summary:
        //     Border color will set to Warning color when user focus out of the text box.
        Warning,
        //
        // Summary:
        //     Border color will set to Error color when user focus out of the text box.
        Error
    }
}
