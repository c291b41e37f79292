/*
 * Marks an event's property or field and carries an Id that only this class can set.
 */
namespace DaldeLix.Common.Annotations
{
    using System;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class EventPropertyAttribute : Attribute
    {
        public string Id { get; private set; }
    }
}
