using System;
using System.Reflection;

namespace DaldeLix.Common.Extensions
{
    /// <summary>
    /// Attribute lookup on fields.
    /// </summary>
    public static class FieldInfoExtension
    {
        /// <summary>
        /// Extension method on <see cref="System.Reflection.FieldInfo"/> that allows for memberInfo.GetAttribute&lt;type&gt; call.
        /// </summary>
        /// <typeparam name="T">The attribute type to look up</typeparam>
        /// <param name="fieldInfo"><see cref="System.Reflection.FieldInfo"/> on which extension method is defined.</param>
        /// <param name="forceCreate">Flag to indicate whether an object should be instantiated if none is found</param>
        /// <returns>The found or created attribute, or the default value</returns>
        /// <exception cref="System.NullReferenceException">Thrown when fieldInfo is null</exception>
        public static T GetAttribute<T>(this FieldInfo fieldInfo, bool forceCreate = false)
        {
            if (fieldInfo == null)
            {
                throw new NullReferenceException("fieldInfo object cannot be null");
            }

            T result = default;

            // The inherit flag is ignored for fields by reflection. More than one matching
            // attribute throws AmbiguousMatchException.
            Attribute attribute = fieldInfo.GetCustomAttribute(typeof(T), true);

            if (attribute == null)
            {
                if (forceCreate)
                {
                    // Requires T to have a public parameterless constructor. The created instance
                    // is not attached to the field.
                    result = (T)Activator.CreateInstance(typeof(T));
                }
            }
            else
            {
                result = (T)(object)attribute;
            }

            if (result != null)
            {
                // Attributes that declare a non-public Discover(FieldInfo) get a chance to fill in
                // defaults from the field, for example DescriptorAttribute resolving resource
                // keys.
                var discovery = result.GetType().GetMethod("Discover", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(FieldInfo) }, null);
                if (discovery != null)
                {
                    discovery.Invoke(result, new object[] { fieldInfo });
                }
            }

            return result;
        }
    }
}
