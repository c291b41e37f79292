/*
 * Internal tag styles. Primary and Help are marked obsolete, so any use of them raises a build
 * warning.
 */
using System;

namespace DaldeLix.UX.WPF.Controls
{
    internal enum UXTagType
    {
        Default,
        [Obsolete("2018: Deprecated Control Style")]
        Primary,
        Info,
        Success,
        [Obsolete("2018: Deprecated Control Style")]
        Help,
        Warning,
        Critical
    }
}
