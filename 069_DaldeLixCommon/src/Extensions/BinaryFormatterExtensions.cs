/*
 * Limits what a BinaryFormatter may deserialize by installing a binder that accepts only a fixed
 * set of types. The extension methods build the binder from one type or a collection and assign it
 * to the formatter. The formatter then calls BindToType for each type named in the stream, and any
 * type outside the set makes it throw ArgumentException. The binder must be set before Deserialize
 * runs.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace DaldeLix.Common.Extensions
{
    [Obsolete("Binary Formatter is marked as obsolete in NET8")]
    internal static class BinaryFormatterExtensions
    {
        internal static void SetExpectedType(this BinaryFormatter bf, Type type)
        {
            // Assigning replaces any earlier binder, so repeated calls do not add up; pass several
            // types through SetExpectedTypes instead.
            bf.Binder = new BinaryFormatterExpectedTypeDeserializationBinder(type);
        }

        internal static void SetExpectedTypes(this BinaryFormatter bf, ICollection<Type> types)
        {
            bf.Binder = new BinaryFormatterExpectedTypeDeserializationBinder(types);
        }

        #region internal classes

        private sealed class BinaryFormatterExpectedTypeDeserializationBinder : SerializationBinder
        {
            /// <summary>
            /// A HashSet, so duplicate types in the input collapse into one entry.
            /// </summary>
            private readonly HashSet<Type> _expectedTypes = new HashSet<Type>();

            internal BinaryFormatterExpectedTypeDeserializationBinder(Type type)
            {
                if (type == null)
                {
                    throw new ArgumentNullException(nameof(type), $"{nameof(type)} is null");
                }

                _expectedTypes.Add(type);
            }

            internal BinaryFormatterExpectedTypeDeserializationBinder(ICollection<Type> types)
            {
                if (types == null)
                {
                    throw new ArgumentNullException(nameof(types), $"{nameof(types)} is null");
                }

                // Every element is checked before any is added: {typeof(A), null} throws
                // ArgumentNullException, and an empty collection throws ArgumentException.
                bool atLeastOne = false;

                foreach (var type in types)
                {
                    if (type == null)
                    {
                        throw new ArgumentNullException(nameof(types), $"type within {nameof(types)} is null");
                    }

                    atLeastOne = true;
                }

                if (!atLeastOne)
                {
                    throw new ArgumentException($"{nameof(types)} cannot be empty", nameof(types));
                }

                _expectedTypes.UnionWith(types);
            }

            public override Type BindToType(string assemblyName, string typeName)
            {
                // Builds an assembly-qualified name; if the type cannot be resolved this yields
                // null, which is never in the set, so the check below throws.
                Type type = Type.GetType(typeName + ", " + assemblyName);

                // Only exact matches pass. Derived types and the types of nested members are
                // rejected unless they are listed as well.
                if (!_expectedTypes.Contains(type))
                {
                    throw new ArgumentException("Unexpected type", nameof(typeName));
                }

                return type;
            }
        }
        #endregion
    }
}
