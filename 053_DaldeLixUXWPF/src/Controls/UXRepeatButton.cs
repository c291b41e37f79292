/*
 * Subclasses RepeatButton with no added behavior, giving it a distinct type.
 */
using System.Windows;
using System.Windows.Controls.Primitives;

namespace DaldeLix.UX.WPF.Controls
{
    public class UXRepeatButton : RepeatButton
    {
        public UXRepeatButton()
        {
        }
    }
}
