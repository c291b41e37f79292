/*
 * Marks a state property or field with a weight kept within 0 to 1. Id has a protected setter, so
 * only derived attributes can assign it.
 */
namespace DaldeLix.Common.Annotations
{
    using System;
    using System.ComponentModel.DataAnnotations;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class StatePropertyAttribute : Attribute
    {
        private double weight;

        public string Id { get; protected set; }

        [Range(0.0, 1.0)]
        public double Weight
        {
            get
            {
                return weight;
            }
            set
            {
                // The bounds are inclusive: 0 and 1 are accepted, -0.01 throws and the old weight
                // stays.
                if (value < 0 || value > 1)
                {
                    throw new ArgumentOutOfRangeException("value");
                }

                weight = value;
            }
        }

    }
}
