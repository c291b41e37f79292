/*
 * Button layout, Flex or Block. The default is Flex.
 */
using System.Windows;

namespace DaldeLix.UX.WPF.Controls
{
    public enum UXButtonLayout
    {
        Flex,
        Block
    }
}
