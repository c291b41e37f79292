/*
 * Class attribute holding an array of types. One constructor takes an array, the other wraps a
 * single type in a one-element array, and both reject null.
 */
using System;

namespace DaldeLix.Common.Annotations
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class DependencyKnownTypesAttribute : Attribute
    {
        public Type[] DependencyKnownTypes { get; private set; }

        public DependencyKnownTypesAttribute(Type[] dependencyKnownTypes)
        {
            // The array is stored as given; its elements are not checked for null.
            DependencyKnownTypes = dependencyKnownTypes ?? throw new ArgumentNullException(nameof(dependencyKnownTypes));
        }

        public DependencyKnownTypesAttribute(Type dependencyKnownType)
        {
            if (dependencyKnownType == null)
            {
                throw new ArgumentNullException(nameof(dependencyKnownType));
            }

            DependencyKnownTypes = new Type[] { dependencyKnownType };
        }
    }
}
