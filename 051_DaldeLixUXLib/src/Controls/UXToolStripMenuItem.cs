/*
 * A menu item that adds an AutomationId value for automation tests. Every constructor forwards to
 * the matching ToolStripMenuItem constructor and then sets AutomationId to an empty string.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
  public class UXToolStripMenuItem : ToolStripMenuItem
  {
    public UXToolStripMenuItem() => this.AutomationId = string.Empty;

    public UXToolStripMenuItem(Image image)
      : base(image)
    {
      this.AutomationId = string.Empty;
    }

    public UXToolStripMenuItem(string text)
      : base(text)
    {
      this.AutomationId = string.Empty;
    }

    public UXToolStripMenuItem(string text, Image image)
      : base(text, image)
    {
      this.AutomationId = string.Empty;
    }

    public UXToolStripMenuItem(string text, Image image, EventHandler onClick)
      : base(text, image, onClick)
    {
      this.AutomationId = string.Empty;
    }

    public UXToolStripMenuItem(string text, Image image, EventHandler onClick, string name)
      : base(text, image, onClick, name)
    {
      this.AutomationId = string.Empty;
    }

    /// <summary>
    /// The value is typed as object but is edited in the designer as a string through
    /// StringConverter. The empty string set by each constructor matches DefaultValue, so an
    /// unchanged id is not serialized.
    /// </summary>
    [Bindable(true)]
    [Category("Data")]
    [Description("Sets the user-defined data used for automation testing purposes.")]
    [Localizable(false)]
    [TypeConverter(typeof (StringConverter))]
    [DefaultValue("")]
    public object AutomationId { get; set; }
  }
}
