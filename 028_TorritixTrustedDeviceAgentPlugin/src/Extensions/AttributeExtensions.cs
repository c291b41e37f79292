/*
 * Reflection helpers that read registry-override attributes from policy objects and their public
 * properties. GetRegistryOverridePropertyAttribute does the core work: it reads both property
 * attribute kinds from one property and checks that the attribute kind fits the property type.
 * FindPropertyByValueOrSubKeyName and IsCollectionOverride build on it. InvokeOverrideMethod reads
 * a class-level RegistryOverrideGroupAttribute and calls the public parameterless method it names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Torritix.TrustedDevice.PolicyManager.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.PolicyProxy.Extensions
{
    /// <summary>
    /// Object attribute extension methods
    /// </summary>
    public static class AttributeExtensions
    {
        /// <summary>
        /// Get an instance of an attribute from an object
        /// </summary>
        public static T GetAttributeFromObject<T>(this IPolicyObject obj) where T : class
        {
            // Reads attributes with inherit set to true, so attributes from base classes count. It
            // returns the first match cast to T, or null when there is none.
            return (obj ?? throw new ArgumentNullException(nameof(obj))).GetType().GetCustomAttributes(typeof(T), true)?.FirstOrDefault() as T;
        }

        /// <summary>
        /// Check if attribute is present in object
        /// </summary>
        public static bool HasAttribute<T>(this IPolicyObject obj) where T : class
        {
            // True when GetAttributeFromObject finds at least one attribute of type T on the
            // object's type or its bases.
            return (obj ?? throw new ArgumentNullException(nameof(obj))).GetAttributeFromObject<T>() != null;
        }

        /// <summary> 
        /// Invoke object method
        /// </summary>
        public static void InvokeOverrideMethod(this IPolicyObject obj)
        {
            var attrib = obj.GetAttributeFromObject<RegistryOverrideGroupAttribute>();
            // When the class has no group attribute or the method name is blank, nothing runs and
            // no error is raised.
            if (attrib == null || string.IsNullOrWhiteSpace(attrib.OverrideMethod))
            {
                return;
            }

            // Only a public method taking no parameters matches; overloads with parameters are
            // ignored.
            var method = obj.GetType().GetMethod(attrib.OverrideMethod, Array.Empty<Type>());
            if (method == null)
            {
                // A named method that cannot be found is treated as a programming error and throws
                // instead of being skipped.
                throw new InvalidProgramException($"object {obj.GetType().Name} does not implement {attrib.OverrideMethod}");
            }

            // Exceptions thrown inside the invoked method reach the caller wrapped in a
            // TargetInvocationException.
            method.Invoke(obj, Array.Empty<object>());
        }

        /// <summary>
        /// Get an attribute from a property in an object
        /// </summary>
        public static T GetPropertyAttributeFromObject<T>(this IPolicyObject obj, string propertyName) where T : class
        {
            // A property that does not exist throws KeyNotFoundException, while an existing
            // property without the attribute returns null.
            var property = (obj ?? throw new ArgumentNullException(nameof(obj))).GetType().GetProperty(propertyName ?? throw new ArgumentNullException(nameof(propertyName)))
                ?? throw new KeyNotFoundException($"Could not find property {propertyName} in {obj.GetType().Name}");
            return property.GetCustomAttribute(typeof(T), true) as T;
        }

        /// <summary>
        /// Search for an override name and return the first property if found
        /// </summary>
        public static (Attribute, PropertyInfo) FindPropertyByValueOrSubKeyName(this IPolicyObject obj, string valueName)
        {
            _ = valueName ?? throw new ArgumentNullException(nameof(valueName));

            // A null obj gives null here, and that is reported as an ArgumentNullException for
            // obj.
            var properties = (obj)?.GetType()?.GetProperties();
            if (properties == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            foreach (var prop in properties)
            {
                // Throws InvalidProgramException for a misconfigured property, which ends the
                // whole search.
                var att = obj.GetRegistryOverridePropertyAttribute(prop.Name);
                if (att is RegistryOverridePropertyAttribute opAtt)
                {
                    // A scalar attribute matches on whichever name is set while the other is
                    // blank, ignoring case. Example: SubKeyName empty and ValueName "Timeout"
                    // matches "timeout". When both names are set, neither test can match.
                    if ((string.IsNullOrWhiteSpace(
                             opAtt.SubKeyName) && opAtt.ValueName.Equals(valueName, StringComparison.InvariantCultureIgnoreCase)) ||
                        (string.IsNullOrWhiteSpace(opAtt.ValueName) && opAtt.SubKeyName.Equals(valueName, StringComparison.InvariantCultureIgnoreCase)))
                    {
                        return (opAtt, prop);
                    }
                }

                if (att is RegistryOverrideArrayPropertyAttribute opArrayAtt)
                {
                    // An array attribute matches when any one of its four non-blank names equals
                    // valueName, ignoring case. The first matching property in reflection order
                    // wins.
                    if ((!string.IsNullOrWhiteSpace(opArrayAtt.ValueName) &&
                         opArrayAtt.ValueName.Equals(valueName, StringComparison.InvariantCultureIgnoreCase)) ||
                        (!string.IsNullOrWhiteSpace(opArrayAtt.SubKey) && opArrayAtt.SubKey.Equals(valueName, StringComparison.InvariantCultureIgnoreCase)) ||
                        (!string.IsNullOrWhiteSpace(opArrayAtt.AddKey) && opArrayAtt.AddKey.Equals(valueName, StringComparison.InvariantCultureIgnoreCase)) ||
                        (!string.IsNullOrWhiteSpace(opArrayAtt.RemoveKey) && opArrayAtt.RemoveKey.Equals(valueName, StringComparison.InvariantCultureIgnoreCase)))
                    {      
                        return (opArrayAtt, prop);
                    }
                }
            }

            // No match returns a pair of nulls rather than throwing.
            return (null, null);
        }
        
         /// <summary>
        /// Check if property has RegistryOverrideArrayPropertyAttribute
        /// </summary>
        public static bool IsCollectionOverride(this IPolicyObject obj, string propName)
        {
            // The type must be exactly RegistryOverrideArrayPropertyAttribute, so a subclass would
            // not count. With no attribute, typeof(object) stands in and the result is false.
            return (obj.GetRegistryOverridePropertyAttribute(propName)?.GetType() ?? typeof(object))
                .Equals(typeof(RegistryOverrideArrayPropertyAttribute));
        }
        
        /// <summary>
        /// Get an attribute from a property in an object
        /// </summary>
        public static Attribute GetRegistryOverridePropertyAttribute(this IPolicyObject obj, string propName)
        {
            if (obj == null)
            {
                throw new ArgumentNullException(nameof(obj));
            }

            // A missing property leaves prop null, both lookups give null, and the method returns
            // null.
            var prop = obj.GetType().GetProperty(propName ?? throw new ArgumentNullException(nameof(propName)));

            var opAtt = (prop?.GetCustomAttributes(typeof(RegistryOverridePropertyAttribute), true)?.FirstOrDefault()) as RegistryOverridePropertyAttribute;
            var opArrayAtt = (prop?.GetCustomAttributes(typeof(RegistryOverrideArrayPropertyAttribute), true)?.FirstOrDefault()) as RegistryOverrideArrayPropertyAttribute;

            // A property may carry only one kind of override attribute.
            if (opAtt != null && opArrayAtt != null)
            {
                throw new InvalidProgramException($"Policy object {obj.GetType().Name}.{prop.Name} has too many regsitry override attributes");
            }

            if (opAtt != null)
            {
                // The scalar attribute is rejected on arrays and on types that implement an
                // interface named ICollection. Generic-only ICollection<T> has a different
                // interface name and does not count here.
                if (prop.PropertyType.IsArray || prop.PropertyType.GetInterface("ICollection") != null)
                {
                    throw new InvalidProgramException($"Policy object {obj.GetType().Name}.{prop.Name} has {opAtt.GetType().Name}");
                }
            }
            
            if (opArrayAtt != null)
            {
                // The array attribute needs an array or a type with an ICollection interface.
                if (!prop.PropertyType.IsArray && prop.PropertyType.GetInterface("ICollection") == null)
                {
                    throw new InvalidProgramException($"Policy object {obj.GetType().Name}.{prop.Name} has {opArrayAtt.GetType().Name}");
                }
            }

            // At most one of the two attributes is non-null here; the result is that one, or null.
            return (Attribute)opAtt ?? opArrayAtt;

        }
    }
}
