using System;
using System.Reflection;

namespace DaldeLix.Common.Extensions
{
    /// <summary>
    /// Attribute lookup and type resolution for arbitrary members.
    /// </summary>
    public static class MemberInfoExtension
    {
        /// <summary>
        /// Extension method on <see cref="PropertyInfo"/> that allows for memberInfo.GetAttribute&lt;type&gt; call.
        /// </summary>
        /// <typeparam name="T">The attribute type to look up</typeparam>
        /// <param name="memberInfo"><see cref="PropertyInfo"/> on which extension method is defined.</param>
        /// <param name="forceCreate">Flag to indicate whether an object should be instantiated if none is found</param>
        /// <returns>The found or created attribute, or the default value</returns>
        /// <exception cref="NullReferenceException">Thrown when memberInfo is null</exception>
        public static T GetAttribute<T>(this MemberInfo memberInfo, bool forceCreate = false)
        {
            if (memberInfo == null)
            {
                throw new NullReferenceException("memberInfo object cannot be null");
            }

            T result = default;

            // More than one matching attribute throws AmbiguousMatchException.
            Attribute attribute = memberInfo.GetCustomAttribute(typeof(T), true);

            if (attribute == null)
            {
                if (forceCreate)
                {
                    result = (T)Activator.CreateInstance(typeof(T));
                }
            }
            else
            {
                result = (T)(object)attribute;
            }

            if (result != null)
            {
                // Only a Discover(PropertyInfo) overload is looked up, so the invoke below
                // receives a PropertyInfo only when the member is a property.
                var discovery = result.GetType().GetMethod("Discover", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { typeof(PropertyInfo) }, null);
                if (discovery != null && memberInfo is PropertyInfo)
                {
                    discovery.Invoke(result, new object[] { memberInfo });
                }
            }

            return result;
        }

        /// <summary>
        /// Returns the handler type for events, the field type for fields, the return type for
        /// methods and the property type for properties. Constructors, nested types and others give
        /// null. A null member throws NullReferenceException.
        /// </summary>
        public static Type GetMemberType(this MemberInfo member)
        {
            switch (member.MemberType)
            {
                case MemberTypes.Event:
                    return ((EventInfo)member).EventHandlerType;
                case MemberTypes.Field:
                    return ((FieldInfo)member).FieldType;
                case MemberTypes.Method:
                    return ((MethodInfo)member).ReturnType;
                case MemberTypes.Property:
                    return ((PropertyInfo)member).PropertyType;
                default:
                    return null;
            }
        }
    }
}
