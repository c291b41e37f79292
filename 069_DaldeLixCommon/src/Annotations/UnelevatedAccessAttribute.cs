/*
 * Data-free marker for classes, methods or events; Inherited is false, so derived classes do not
 * carry it.
 */
namespace DaldeLix.Common.Annotations
{
    using System;

    [AttributeUsage((AttributeTargets.Class | AttributeTargets.Method) | AttributeTargets.Event,
        Inherited = false, AllowMultiple = false)]
    public class UnelevatedAccessAttribute : Attribute
    {
    }
}
