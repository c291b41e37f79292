using System;
using System.Reflection;

namespace DaldeLix.Common.Extensions
{
    /// <summary>
    /// Attribute lookup on properties.
    /// </summary>
    public static class PropertyInfoExtension
    {
        /// <summary>
        /// Extension method on <see cref="PropertyInfo"/> that allows for memberInfo.GetAttribute&lt;type&gt; call.
        /// </summary>
        /// <typeparam name="T">The attribute type to look up</typeparam>
        /// <param name="propertyInfo"><see cref="PropertyInfo"/> on which extension method is defined.</param>
        /// <param name="forceCreate">Flag to indicate whether an object should be instantiated if none is found</param>
        /// <returns>The found or created attribute, or the default value</returns>
        /// <exception cref="NullReferenceException">Thrown when propertyInfo is null</exception>
        public static T GetAttribute<T>(this PropertyInfo propertyInfo, bool forceCreate = false)
        {
            if (propertyInfo == null)
            {
                throw new NullReferenceException("propertyInfo object cannot be null");
            }

            T result = default;

            // The inherit flag has no effect for properties through this call. More than one
            // matching attribute throws AmbiguousMatchException.
            Attribute attribute = propertyInfo.GetCustomAttribute(typeof(T), true);

            if (attribute == null)
            {
                if (forceCreate)
                {
                    // Requires T to have a public parameterless constructor. The created instance
                    // is not attached to the property.
                    result = (T)Activator.CreateInstance(typeof(T));
                }
            }
            else
            {
                result = (T)(object)attribute;
            }

            if (result != null)
            {
                // Attributes with a non-public Discover(PropertyInfo) can fill in defaults, for
                // example resource keys, from the property they were read from.
                var discovery = result.GetType().GetMethod("Discover", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(PropertyInfo) }, null);
                if (discovery != null)
                {
                    discovery.Invoke(result, new object[] { propertyInfo });
                }
            }

            return result;
        }
    }
}
