using System;
using System.Reflection;

namespace DaldeLix.Common.Extensions
{
    /// <summary>
    /// Attribute lookup on types.
    /// </summary>
    public static class TypeExtension
    {
        /// <summary>
        /// Extension method on <see cref="System.Type"/> that allows for type.GetAttribute&lt;type&gt; call.
        /// </summary>
        /// <typeparam name="T">The attribute type to look up</typeparam>
        /// <param name="type"><see cref="System.Type"/> on which extension method is defined.</param>
        /// <param name="forceCreate">Flag to indicate whether an object should be instantiated if none is found</param>
        /// <returns>The found or created attribute, or the default value</returns>
        /// <exception cref="System.NullReferenceException">Thrown when type is null</exception>
        public static T GetAttribute<T>(this Type type, bool forceCreate = false)
        {
            if (type == null)
            {
                throw new NullReferenceException("type object is null");
            }

            T result = default;

            // inherit true walks base classes for inheritable attributes. More than one match
            // throws AmbiguousMatchException.
            var attribute = type.GetCustomAttribute(typeof(T), true);

            if (attribute == null)
            {
                if (forceCreate)
                {
                    // Requires T to have a public parameterless constructor.
                    result = (T)Activator.CreateInstance(typeof(T));
                }
            }
            else
            {
                result = (T)(object)attribute;
            }

            if (result != null)
            {
                // Attributes with a non-public Discover(Type) can fill in defaults from the type,
                // for example DescriptorAttribute naming its resource keys.
                var discovery = result.GetType().GetMethod("Discover", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(Type) }, null);
                if (discovery != null)
                {
                    discovery.Invoke(result, new object[] { type });
                }
            }

            return result;
        }
    }
}
