using System;
using System.Collections.Generic;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Filters
{
    /// <summary>
    /// A case-insensitive comparer for objects.
    /// </summary>
    internal class CaseInsensitiveObjectComparer : IEqualityComparer<object>
    {
        /// <summary>
        /// Determines whether two objects are equal.
        /// </summary>
        public bool Equals(object x, object y)
        {
            // Two nulls are equal and a null never equals a non-null, so the Equals call at the
            // end never runs on a null receiver.
            if (x == null && y == null)
                return true;
            
            if (x == null || y == null)
                return false;
            
            // Only string pairs ignore case; a string compared with a char or any other type goes
            // through the ordinary Equals below.
            if (x is string strX && y is string strY)
                return string.Equals(strX, strY, StringComparison.OrdinalIgnoreCase);
            
            return x.Equals(y);
        }

        /// <summary>
        /// Gets the hash code for the specified object.
        /// </summary>
        public int GetHashCode(object obj)
        {
            if (obj == null)
                return 0;
            
            // Strings are lowered so that values equal under OrdinalIgnoreCase land in the same
            // bucket, e.g. "ABC" and "abc" get the same hash.
            if (obj is string str)
                return str.ToLowerInvariant().GetHashCode();
            
            return obj.GetHashCode();
        }
    }
}
