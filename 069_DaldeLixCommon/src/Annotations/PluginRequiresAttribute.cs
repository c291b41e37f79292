namespace DaldeLix.Common.Annotations
{
    using System;

    /// <summary>
    /// Names a plug-in (by its id) that this plug-in needs to work.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
    public class PluginRequiresAttribute : Attribute
    {
        public string Id { get; set; }
    }
}
