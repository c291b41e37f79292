/*
 * Marks a policy property or field. It stores a GUID identifier in lowercase hyphenated form, a
 * view filter limited to declared ViewFilter members, a weight held within 0 to 1 and an optional
 * display group.
 */
namespace DaldeLix.Common.Annotations
{
    using System;
    using System.ComponentModel.DataAnnotations;

    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class PolicyPropertyAttribute : Attribute
    {
        private ViewFilter viewfilter;
        private double weight;

        public PolicyPropertyAttribute(string policyUuid)
        {
            // Null and blank text are checked separately, so null gives ArgumentNullException
            // while "" or "  " gives ArgumentException.
            if (policyUuid == null)
            {
                throw new ArgumentNullException("policyUuid", "Policy property Uuid cannot be null.");
            }

            if (string.IsNullOrWhiteSpace(policyUuid))
            {
                throw new ArgumentException("Policy property Uuid cannot be empty.", "policyUuid");
            }

            // Text that passes both checks but is not a GUID makes the Guid constructor throw
            // FormatException.
            Guid dummy = new Guid(policyUuid);
            Id = dummy.ToString().ToLower();
            Defaults();
        }

        private void Defaults()
        {
            // Defaults are assigned through the property setters, so they pass the same validation
            // that callers' values do.
            this.Filter = ViewFilter.Advanced;
            this.Weight = 0.0;
        }

        public string Id { get; private set; }

        public ViewFilter Filter 
        {
            get { return viewfilter; }
            set
            {
                if (Enum.IsDefined(typeof(ViewFilter), value))
                {
                    viewfilter = value;
                }
                else
                {
                    throw new System.ComponentModel.InvalidEnumArgumentException();
                }
            }
        }

        /// <summary>
        /// The Range attribute only informs validators; the setter enforces the same inclusive
        /// bounds itself, so 0 and 1 are stored while -0.1 or 1.01 throw.
        /// </summary>
        [Range(0.0, 1.0)]
        public double Weight 
        { 
            get { return weight; }
            set 
            {
                if (value < 0 || value > 1)
                {
                    throw new ArgumentOutOfRangeException();
                }
            
                this.weight = value;
            }
        }

        public string DisplayGroupId { get; set; }
    }
}
