/*
 * Looks up one element of an evaluated value, by key, position or member name, and returns the
 * environment's Undefined object instead of throwing when nothing matches. Evaluate tries each
 * kind of lookup in a fixed order: non-generic dictionaries, string-keyed generic dictionaries,
 * lists, strings, then public properties and fields by name, and last an "Item" indexer found
 * through reflection. A later branch runs only when no earlier one has returned. The slice node
 * reuses Object as the sliced value and Index as the start bound.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents an index/attribute access expression node
    /// </summary>
    internal class IndexNode : ExpressionNode
    {
        /// <summary>
        /// Initializes a new instance of the IndexNode class
        /// </summary>
        /// <param name="obj">The object to index</param>
        /// <param name="index">The index expression</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public IndexNode(ExpressionNode obj, ExpressionNode index, int line, int column)
            : base(line, column)
        {
            // Both operands are required. The slice node passes a null literal when its start
            // bound is missing, so Index itself is never null.
            Object = obj ?? throw new ArgumentNullException(nameof(obj));
            Index = index ?? throw new ArgumentNullException(nameof(index));
        }

        /// <summary>
        /// Gets the object to index
        /// </summary>
        public ExpressionNode Object { get; }

        /// <summary>
        /// Gets the index expression
        /// </summary>
        public ExpressionNode Index { get; }

        /// <summary>
        /// Evaluates the index expression
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>The indexed value</returns>
        public override object Evaluate(RenderContext context)
        {
            // Both operands are evaluated before any checks, object first, even when the object
            // then turns out to be null.
            var obj = Object.Evaluate(context);
            var index = Index.Evaluate(context);

            // A null object gives Undefined rather than an exception.
            if (obj == null)
                return context.Environment.Undefined;

            // Handle dictionary/map access (including IDictionary for .NET dictionaries)
            if (obj is System.Collections.IDictionary dict)
            {
                // The null check on the index runs first, so Contains is never called with a null
                // key. A key that is not present gives Undefined.
                if (index != null && dict.Contains(index))
                    return dict[index];
                return context.Environment.Undefined;
            }

            // Handle IDictionary<string, object> (for VariablesDictionary)
            if (obj is System.Collections.Generic.IDictionary<string, object> genericDict)
            {
                // Only string keys are looked up here. A non-string index on such a dictionary
                // falls through to the list, property and indexer branches below.
                if (index is string keyStr)
                {
                    // Direct lookup with the string key
                    if (genericDict.TryGetValue(keyStr, out var value))
                    {
                        return value;
                    }
                    // Key not found - return undefined
                    return context.Environment.Undefined;
                }
            }

            // Handle array/string access
            if (obj is IList list)
            {
                // Positions may arrive as int, long or a whole-valued double. Negative values
                // count from the end: with Count 3, -1 becomes 2, while -4 becomes -1, fails the
                // range check and gives Undefined.
                if (index is int intIndex)
                {
                    if (intIndex < 0)
                        intIndex = list.Count + intIndex;
                    if (intIndex >= 0 && intIndex < list.Count)
                        return list[intIndex];
                }
                else if (index is long longIndex)
                {
                    var convertedIndex = (int)longIndex;
                    if (convertedIndex < 0)
                        convertedIndex = list.Count + convertedIndex;
                    if (convertedIndex >= 0 && convertedIndex < list.Count)
                        return list[convertedIndex];
                }
                else if (index is double doubleIndex && doubleIndex == Math.Truncate(doubleIndex))
                {
                    var convertedIndex = (int)doubleIndex;
                    if (convertedIndex < 0)
                        convertedIndex = list.Count + convertedIndex;
                    if (convertedIndex >= 0 && convertedIndex < list.Count)
                        return list[convertedIndex];
                }
                // Any other index type ends here with Undefined, as do a fractional double such as
                // 1.5 and any position outside the list.
                return context.Environment.Undefined;
            }

            // Handle string indexing
            if (obj is string str)
            {
                // This follows the same rules as list indexing but returns a one-character string.
                // For example, "abc" indexed with -1 gives "c".
                if (index is int intIndex)
                {
                    if (intIndex < 0)
                        intIndex = str.Length + intIndex;
                    if (intIndex >= 0 && intIndex < str.Length)
                        return str[intIndex].ToString();
                }
                else if (index is long longIndex)
                {
                    var convertedIndex = (int)longIndex;
                    if (convertedIndex < 0)
                        convertedIndex = str.Length + convertedIndex;
                    if (convertedIndex >= 0 && convertedIndex < str.Length)
                        return str[convertedIndex].ToString();
                }
                else if (index is double doubleIndex && doubleIndex == Math.Truncate(doubleIndex))
                {
                    var convertedIndex = (int)doubleIndex;
                    if (convertedIndex < 0)
                        convertedIndex = str.Length + convertedIndex;
                    if (convertedIndex >= 0 && convertedIndex < str.Length)
                        return str[convertedIndex].ToString();
                }
                // A string never falls through to member lookup, so a name such as "Length" on a
                // string gives Undefined.
                return context.Environment.Undefined;
            }

            // Handle object property access
            if (index is string propertyName)
            {
                // Member lookup is reached only with a string index, on an object that matched
                // none of the collection branches above.
                var type = obj.GetType();
                // Use case-insensitive property lookup for Jinja compatibility
                context.Environment.Configuration.Log?.Debug($"IndexNode: type: {type}, looking for property: {propertyName}");
                // The IgnoreCase flag lets "name" find a property called "Name".
                var property = type.GetProperty(propertyName,
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);

                // If exact case-insensitive match not found, try to find property by transforming names
                // This handles cases where Jinja template uses snake_case but .NET properties use PascalCase
                if (property == null && context.Environment.Configuration.VariableRenamer != null)
                {
                    // This is the fallback when no direct match exists. Each public instance
                    // property name is passed through the configured renamer and compared
                    // case-insensitively with the requested name. The first match in GetProperties
                    // order wins.
                    var properties = type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance);
                    foreach (var prop in properties)
                    {
                        // Check if the property name, when transformed, matches the lookup name
                        var transformedName = context.Environment.Configuration.VariableRenamer.Rename(prop.Name);
                        if (string.Equals(transformedName, propertyName, StringComparison.OrdinalIgnoreCase))
                        {
                            property = prop;
                            break;
                        }
                    }
                }

                // A property without a getter is passed over, and the lookup moves on to fields.
                if (property != null && property.CanRead)
                {
                    try
                    {
                        var value = property.GetValue(obj);
                        context.Environment.Configuration.Log?.Debug($"IndexNode: property.GetValue: {value}");
                        // The value is passed through the context's renaming conversion before it
                        // is returned. An exception from the getter is logged and turned into
                        // Undefined.
                        return context.ConvertObjectWithRenaming(value);
                    }
                    catch (Exception ex)
                    {
                        context.Environment.Configuration.Log?.Debug($"IndexNode: property access error: {ex.Message}");
                        return context.Environment.Undefined;
                    }
                }

                // Try field access with case-insensitive lookup
                var field = type.GetField(propertyName,
                    System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
                // Fields are tried only when no readable property was found. They match
                // case-insensitively, but the renamer is not applied to them.
                if (field != null)
                {
                    try
                    {
                        var value = field.GetValue(obj);
                        context.Environment.Configuration.Log?.Debug($"IndexNode: field.GetValue: {value}");
                        return context.ConvertObjectWithRenaming(value);
                    }
                    catch (Exception ex)
                    {
                        context.Environment.Configuration.Log?.Debug($"IndexNode: field access error: {ex.Message}");
                        return context.Environment.Undefined;
                    }
                }
            }

            // Handle indexers
            var indexer = obj.GetType().GetProperty("Item", new[] { index?.GetType() ?? typeof(object) });
            // The indexer is searched with the runtime type of the index as its single parameter
            // type, or object when the index is null. This branch also handles a non-string index
            // on an object that has no collection shape.
            if (indexer != null)
            {
                try
                {
                    context.Environment.Configuration.Log?.Debug($"IndexNode: indexer.GetValue: {indexer.GetValue(obj, new object[] { index })}");
                    return indexer.GetValue(obj, new object[] { index });
                }
                catch (Exception ex)
                {
                    context.Environment.Configuration.Log?.Debug($"IndexNode: indexer error: {ex.Message}");
                    // An exception thrown inside the indexer, for example a missing key, is logged
                    // and becomes Undefined.
                    return context.Environment.Undefined;
                }
            }

            // None of the lookups matched, so the result is Undefined.
            return context.Environment.Undefined;
        }
    }
}
