/*
 * Marks a class or struct as a state. It stores a lowercase GUID identifier, a view filter that
 * must be a declared ViewFilter member and defaults to Advanced, and a weight kept within 0 to 1
 * that defaults to 0.
 */
namespace DaldeLix.Common.Annotations
{
    using System;
    using System.ComponentModel.DataAnnotations;

    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = false, Inherited = true)]
    public class StateAttribute : Attribute
    {
        private ViewFilter viewFilter;
        private double weight;

        public StateAttribute(string stateUuid)
        {
            // Null gives ArgumentNullException; empty or whitespace text such as " " gives
            // ArgumentException instead.
            if (stateUuid == null)
            {
                throw new ArgumentNullException("stateUuid", "State property Uuid cannot be null.");
            }

            if (string.IsNullOrWhiteSpace(stateUuid))
            {
                throw new ArgumentException("State property Uuid cannot be empty.", "stateUuid");
            }

            // Non-GUID text throws FormatException from the Guid constructor after the null and
            // blank checks.
            Guid uuid = new Guid(stateUuid);
            Id = uuid.ToString().ToLower();
            Defaults();
        }

        private void Defaults()
        {
            // The defaults go through the setters, so they are checked the same way as values set
            // later.
            Filter = ViewFilter.Advanced;
            this.Weight = 0.0;
        }

        public string Id { get; private set; }

        public ViewFilter Filter
        {
            get 
            {
                return viewFilter; 
            }
            set
            {
                // An undeclared value, such as one cast from an out-of-range integer, throws and
                // leaves the current filter unchanged.
                if (!Enum.IsDefined(typeof(ViewFilter), value))
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException();
                }

                viewFilter = value;
            }
        }

        [Range(0.0, 1.0)]
        public double Weight
        {
            get 
            {
                return weight; 
            }
            set 
            {
                // The bounds are inclusive: 0 and 1 are stored, 1.5 throws and the old weight
                // remains.
                if (value < 0 || value > 1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                weight = value;
            }
        }
    }
}
