/*
 * Describes a plugin's publisher. Only Name must be non-empty for IsValid to pass; Website and
 * Support are optional.
 */
namespace DaldeLix.Common.Annotations
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class PublisherAttribute : Attribute
    {
        public string Name { get; set; }
        public string Website { get; set; }
        public string Support { get; set; }

        public bool IsValid()
        {
            return !string.IsNullOrEmpty(Name);
        }
    }
}
