/*
 * Button kinds. HyperLink is obsolete in favor of the UXLink control.
 */
using System;

namespace DaldeLix.UX.WPF.Controls
{
    public enum UXButtonType 
    {
        Primary,
        Secondary,
        Tertiary,

        [Obsolete("Use UXLink Control")]
        HyperLink
    }
}
