/*
 * Tells whether a list of types holds one whose simple Name equals the given string,
 * case-sensitively and ignoring namespace; "String" matches typeof(string). An empty list gives
 * false, and a null list throws.
 */
using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.Sel.Interfaces
{
    public static class ListExtensions
    {
        public static bool Contains(this List<Type> list, string name)
        {
            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            bool doesContain = false;
            foreach (var item in list)
            {
                if (item.Name.Equals(name, StringComparison.InvariantCulture))
                {
                    doesContain = true;
                    break;
                }
            }
            return doesContain;
        }
    }
}
