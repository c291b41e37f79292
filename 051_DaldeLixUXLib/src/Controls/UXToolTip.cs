/*
 * A tooltip that word-wraps its text before handing it to the base ToolTip. SetToolTip remembers
 * the last control and its raw caption, so a later WordWrapLength change rewraps only that
 * control; earlier controls keep their old wrapping. This SetToolTip hides the base method rather
 * than overriding it, so calls made through a ToolTip reference get no wrapping.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

namespace DaldeLix.UXLib.Controls
{
  public class UXToolTip : ToolTip
  {
    private int wordWrapLength;
    private string caption;
    private Control control;

    public UXToolTip()
    {
      // AutoPopDelay is in milliseconds, so tooltips stay up for 15 seconds.
      this.AutoPopDelay = 15000;
      this.AutomationId = string.Empty;
      this.caption = string.Empty;
      this.wordWrapLength = 100;
    }

    [Bindable(true)]
    [Category("Data")]
    [Description("Sets the user-defined data used for automation testing purposes.")]
    [Localizable(false)]
    [TypeConverter(typeof (StringConverter))]
    [DefaultValue("")]
    public object AutomationId { get; set; }

    [Description("Sets the length of the text before word-wrapping occurs.")]
    [DefaultValue(100)]
    public int WordWrapLength
    {
      get => this.wordWrapLength;
      set
      {
        this.wordWrapLength = value;
        if (this.control == null)
          return;
        base.SetToolTip(this.control, UXToolTip.WrapText(this.caption, this.WordWrapLength));
      }
    }

    public new void SetToolTip(Control ctl, string toolTipText)
    {
      this.caption = toolTipText;
      this.control = ctl;
      base.SetToolTip(this.control, UXToolTip.WrapText(this.caption, this.WordWrapLength));
    }

    /// <summary>
    /// Splits text into lines of at most maxCharacters, each followed by a newline. A null text
    /// is returned as null.
    /// </summary>
    private static string WrapText(string text, int maxCharacters)
    {
      if (text == null)
        return null;
      List<string> stringList = new List<string>();
      string wrappedText;
      if (!text.Contains(" ") && !text.Contains("\n"))
      {
        // Text with no spaces or newlines is cut into fixed-size chunks: "abcdefg" with a limit of
        // 3 gives abc, def and g.
        for (int startIndex = 0; startIndex < text.Length; startIndex += maxCharacters)
          stringList.Add(text.Substring(startIndex, Math.Min(maxCharacters, text.Length - startIndex)));
      }
      else
      {
        foreach (string input in text.Split('\n'))
        {
          string[] strArray = input.Split(' ');
          string line = "";
          foreach (string word in strArray)
          {
            // The length check includes the trailing space already in line. With a limit of 10,
            // "aaaa bbbb cccc" gives "aaaa bbbb" and "cccc". A word longer than the limit is kept
            // whole.
            if ((line + word).Length > maxCharacters)
            {
              stringList.Add(line.Trim());
              line = "";
            }
            line += string.Format("{0} ", word);
          }
          // An empty source line still leaves a single space here, so blank lines are kept as
          // empty entries.
          if (line.Length > 0)
            stringList.Add(line.Trim());
        }
      }
      wrappedText = string.Empty;
      foreach (string wrappedLine in stringList)
        wrappedText = wrappedText + wrappedLine + "\n";
      return wrappedText;
    }
  }
}
