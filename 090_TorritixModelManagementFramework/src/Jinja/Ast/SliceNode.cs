using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a slice expression node (e.g., array[start:end:step])
    /// </summary>
    internal partial class SliceNode : IndexNode
    {
        /// <summary>
        /// A missing start is kept as a null literal, which takes the default bound.
        /// </summary>
        public SliceNode(ExpressionNode obj, ExpressionNode? start, ExpressionNode? end, ExpressionNode? step, int line, int column)
            : base(obj, start ?? new LiteralNode(null, line, column), line, column)
        {
            End = end;
            Step = step;
        }

        /// <summary>
        /// Gets the end expression (if specified)
        /// </summary>
        public ExpressionNode End { get; }

        /// <summary>
        /// Gets the step expression (if specified)
        /// </summary>
        public ExpressionNode Step { get; }

        /// <summary>
        /// Evaluates the slice expression
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>The sliced value</returns>
        public override object Evaluate(RenderContext context)
        {
            // A null object returns undefined before the bounds are evaluated, so their side
            // effects are skipped.
            var obj = Object.Evaluate(context);

            if (obj == null)
                return context.Environment.Undefined;

            var start = Index.Evaluate(context);
            var end = End?.Evaluate(context);
            var step = Step?.Evaluate(context);

            // Convert indices to integers
            var startInt = ConvertToInt(start);
            var endInt = ConvertToInt(end);
            // A missing step defaults to 1, while a missing start or end stays null and takes a
            // default based on the step's direction.
            var stepInt = ConvertToInt(step) ?? 1;

            // A step of zero would never advance the loop index, so it is rejected with an
            // exception.
            if (stepInt == 0)
                throw new ArgumentException("Slice step cannot be zero");

            // Handle string slicing
            if (obj is string str)
            {
                return SliceString(str, startInt, endInt, stepInt);
            }

            // Handle array/list slicing
            if (obj is IList list)
            {
                return SliceList(list, startInt, endInt, stepInt);
            }

            // Handle enumerable slicing
            if (obj is System.Collections.IEnumerable enumerable)
            {
                // Other enumerables are materialised in full first, so an infinite sequence would
                // never finish.
                var items = enumerable.Cast<object>().ToList();
                return SliceList(items, startInt, endInt, stepInt);
            }

            return context.Environment.Undefined;
        }

        /// <summary>
        /// Slices a string based on start, end, and step parameters
        /// </summary>
        /// <param name="str">The string to slice</param>
        /// <param name="start">The start index</param>
        /// <param name="end">The end index</param>
        /// <param name="step">The step size</param>
        /// <returns>The sliced string</returns>
        private static string SliceString(string str, int? start, int? end, int step)
        {
            var length = str.Length;
            // A negative step walks backwards, so by default it starts at the last index and stops
            // before index -1.
            var normalizedStart = NormalizeIndex(start, length, step > 0 ? 0 : length - 1);
            // The stop value -1 is only used when no end is given. Any given end is clamped by
            // NormalizeIndex to the range 0 to length.
            var normalizedEnd = NormalizeIndex(end, length, step > 0 ? length : -1);

            var result = new System.Text.StringBuilder();

            if (step > 0)
            {
                for (int i = normalizedStart; i < normalizedEnd; i += step)
                {
                    // The bounds check guards a start clamped to length, which is past the last
                    // element.
                    if (i >= 0 && i < length)
                        result.Append(str[i]);
                }
            }
            else
            {
                // For "abcde" with a step of -2, this takes i = 4, 2, 0 and returns "eca".
                for (int i = normalizedStart; i > normalizedEnd; i += step)
                {
                    if (i >= 0 && i < length)
                        result.Append(str[i]);
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// Slices a list based on start, end, and step parameters
        /// </summary>
        /// <param name="list">The list to slice</param>
        /// <param name="start">The start index</param>
        /// <param name="end">The end index</param>
        /// <param name="step">The step size</param>
        /// <returns>The sliced list</returns>
        private static List<object> SliceList(IList list, int? start, int? end, int step)
        {
            var length = list.Count;
            // For a list of 5 items, [1:-1] becomes start 1 and end 4, giving the elements at
            // indices 1, 2 and 3.
            var normalizedStart = NormalizeIndex(start, length, step > 0 ? 0 : length - 1);
            var normalizedEnd = NormalizeIndex(end, length, step > 0 ? length : -1);

            var result = new List<object>();

            if (step > 0)
            {
                for (int i = normalizedStart; i < normalizedEnd; i += step)
                {
                    if (i >= 0 && i < length)
                        result.Add(list[i]);
                }
            }
            else
            {
                for (int i = normalizedStart; i > normalizedEnd; i += step)
                {
                    if (i >= 0 && i < length)
                        result.Add(list[i]);
                }
            }

            return result;
        }

        /// <summary>
        /// Normalizes an index value, handling negative indices and bounds checking
        /// </summary>
        /// <param name="index">The index to normalize</param>
        /// <param name="length">The length of the collection</param>
        /// <param name="defaultValue">The default value if index is null</param>
        /// <returns>The normalized index</returns>
        private static int NormalizeIndex(int? index, int length, int defaultValue)
        {
            if (index == null)
                return defaultValue;

            int normalized = index.Value;
            if (normalized < 0)
                normalized += length;

            // Results are clamped to the range 0 to length, so an out-of-range bound never throws.
            // For example, -10 on a list of length 3 becomes 0.
            return Math.Max(0, Math.Min(normalized, length));
        }

        /// <summary>
        /// Converts a value to an integer
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>The integer value (or null if not convertible)</returns>
        private static int? ConvertToInt(object value)
        {
            if (value == null)
                return null;

            if (value is int i)
                return i;

            if (value is double d)
                return (int)d;

            // Other types are converted by parsing their text, so the string "3" works. Text that
            // cannot be parsed returns null, which means the default bound is used.
            if (int.TryParse(value.ToString(), out int result))
                return result;

            return null;
        }
    }
}
