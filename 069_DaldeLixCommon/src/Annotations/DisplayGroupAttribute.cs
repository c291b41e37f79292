using DaldeLix.Common.Extensions;
using System;
using System.ComponentModel.DataAnnotations;

namespace DaldeLix.Common.Annotations
{
    /// <summary>
    /// Several groups can be declared on one class or struct. Each is identified by a normalized
    /// GUID.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct, AllowMultiple = true)]
    public class DisplayGroupAttribute : Attribute
    {
        /// <summary>
        /// Representative ID for Grouping
        /// </summary>
        public string Id { get; private set; }

        /// <summary>
        /// Representative name for Grouping, not to be internationalized
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Provides a more detailed description of the display group. Not to be internationalized
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Control the ordering of groups for Display, If not defined, uses Default
        /// </summary>
        [Range(Constants.WEIGHT_MIN, Constants.WEIGHT_MAX)]
        public double Weight
        {
            get => weight;
            set
            {
                // The range is inclusive, from 0.0 to 1.0. The Range attribute only annotates the
                // property, and this check is what actually enforces the limit.
                if (value < Constants.WEIGHT_MIN || value > Constants.WEIGHT_MAX)
                    throw new ArgumentOutOfRangeException(nameof(value));

                weight = value;
            }
        }
        private double weight;

        /// <summary>
        /// Constructs a new attribute instance that has a group ID
        /// </summary>
        /// <param name="ids">ID to assign to the group</param>
        /// <param name="name">Display name of the group, not to be internationalized</param>
        /// <exception cref="ArgumentException"></exception>
        /// <exception cref="ArgumentNullException"></exception>
        /// <exception cref="FormatException"></exception>
        /// <exception cref="OverflowException"></exception>
        public DisplayGroupAttribute(string ids, string name)
        {
            // Sets the weight through the checked setter before anything else. A named Weight
            // argument is applied after the constructor runs.
            Defaults();

            // Accepts any GUID format Guid can parse, and stores it lowercase and hyphenated so
            // that ids written in different formats compare equal.
            Guid g = new(ids);
            Id = g.ToString().ToLower();

            Name = name;
        }

        private void Defaults()
        {
            Weight = Constants.WEIGHT_DEFAULT;
        }
    }
}
