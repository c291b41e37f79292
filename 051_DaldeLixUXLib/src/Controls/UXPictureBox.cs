/*
 * Adds to PictureBox an AutomationId property, starting as an empty string, that automation tests
 * can use to identify the control.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls;

public class UXPictureBox : PictureBox
{
    public UXPictureBox()
    {
        AutomationId = string.Empty;
    }

    [Bindable(true)]
    [Category("Data")]
    [Description("Sets the user-defined data used for automation testing purposes.")]
    [DefaultValue("")]
    [Localizable(false)]
    [TypeConverter(typeof(StringConverter))]
    public object AutomationId
    {
        get;
        set;
    }
}
