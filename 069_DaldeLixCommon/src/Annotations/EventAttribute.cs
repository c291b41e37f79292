/*
 * Marks a class as an event and stores its identifier as a lowercase GUID string. The event counts
 * as valid only once Moniker is also set.
 */
namespace DaldeLix.Common.Annotations
{
    using System;

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class EventAttribute : Attribute
    {
        public EventAttribute(string uniqueIdentifier)
        {
            // The Guid constructor throws FormatException for text that is not a GUID, so a bad
            // identifier fails when the attribute is built.
            Guid dummy = new Guid(uniqueIdentifier);
            Id = dummy.ToString().ToLower();
            ResourceType = null;
        }

        public string Id { get; private set; }
        public string Moniker { get; set; }
        public Type ResourceType { get; set; }

        public bool IsValid()
        {
            Guid id;
            // Id was built from a parsed Guid, so it always parses again; validity therefore
            // depends on Moniker being non-empty.
            if (Guid.TryParse(Id, out id) && !string.IsNullOrEmpty(Moniker))
            {
                return true;
            }

            return false;
        }
    }
}
