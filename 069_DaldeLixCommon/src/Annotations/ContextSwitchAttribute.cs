/*
 * Marker attribute with no members, allowed once per class or method and not inherited by derived
 * classes.
 */
using System;

namespace DaldeLix.Common.Annotations
{
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = false, AllowMultiple = false)]
    public class ContextSwitchAttribute : Attribute
    {
    }
}
