/*
 * Builds the table of named tests used by template expressions of the form "value is name(args)".
 * Each entry is a DelegateTest whose lambda reads the tested value from args[0] and any test
 * argument from args[1]. Three private helpers back the ordering and truthiness tests: Compare,
 * IsNumber and IsTruthy. GetAll builds a new dictionary and new delegates on every call, so
 * callers share nothing between separate results.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Text.RegularExpressions;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Tests
{
    /// <summary>
    /// Built-in test definitions for Jinja2 template testing.
    /// </summary>
    internal static class BuiltInTests
    {
        /// <summary>
        /// Gets all built-in tests as a dictionary.
        /// </summary>
        /// <returns>A dictionary of test names to implementations.</returns>
        public static Dictionary<string, ITest> GetAll()
        {
            // The ordinal ignore-case comparer makes "Defined" and "defined" find the same test.
            return new Dictionary<string, ITest>(StringComparer.OrdinalIgnoreCase)
            {
                // Null/None check
                ["none"] = new DelegateTest((context, args) => args[0] == null),
                ["null"] = new DelegateTest((context, args) => args[0] == null),

                // Defined check
                ["defined"] = new DelegateTest((context, args) => 
                    args[0] != null && !(args[0] is Runtime.Undefined)),

                // Type checks
                ["undefined"] = new DelegateTest((context, args) => args[0] is Runtime.Undefined),
                ["boolean"] = new DelegateTest((context, args) => args[0] is bool),
                ["integer"] = new DelegateTest((context, args) => 
                    args[0] is int || args[0] is long),
                ["float"] = new DelegateTest((context, args) => 
                    args[0] is float || args[0] is double),
                ["number"] = new DelegateTest((context, args) => 
                    args[0] is int || args[0] is long || args[0] is float || args[0] is double),
                ["string"] = new DelegateTest((context, args) => args[0] is string),
                ["sequence"] = new DelegateTest((context, args) => 
                    args[0] is IEnumerable && !(args[0] is string) && !(args[0] is IDictionary)),
                ["mapping"] = new DelegateTest((context, args) => 
                    args[0] is IDictionary || args[0] is ExpandoObject),
                ["iterable"] = new DelegateTest((context, args) => args[0] is IEnumerable),
                ["callable"] = new DelegateTest((context, args) => 
                    args[0] is Delegate || args[0] is IGlobalFunction),

                // Comparison
                ["eq"] = new DelegateTest((context, args) => 
                    args.Length >= 2 && Equals(args[0], args[1])),
                ["ne"] = new DelegateTest((context, args) => 
                    args.Length >= 2 && !Equals(args[0], args[1])),
                ["lt"] = new DelegateTest((context, args) => 
                    args.Length >= 2 && Compare(args[0], args[1]) < 0),
                ["le"] = new DelegateTest((context, args) => 
                    args.Length >= 2 && Compare(args[0], args[1]) <= 0),
                ["gt"] = new DelegateTest((context, args) => 
                    args.Length >= 2 && Compare(args[0], args[1]) > 0),
                ["ge"] = new DelegateTest((context, args) => 
                    args.Length >= 2 && Compare(args[0], args[1]) >= 0),

                // Even/Odd
                ["even"] = new DelegateTest((context, args) => 
                    args[0] is int i && i % 2 == 0 || args[0] is long l && l % 2 == 0),
                ["odd"] = new DelegateTest((context, args) => 
                    args[0] is int i && i % 2 != 0 || args[0] is long l && l % 2 != 0),

                // Case
                ["lower"] = new DelegateTest((context, args) => 
                    args[0] is string s && s.Equals(s.ToLower())),
                ["upper"] = new DelegateTest((context, args) => 
                    args[0] is string s && s.Equals(s.ToUpper())),

                // Contains
                ["in"] = new DelegateTest((context, args) => 
                {
                    // Binary tests return false when the argument is absent, instead of indexing
                    // past the array.
                    if (args.Length < 2) return false;
                    var value = args[0];
                    var collection = args[1];
                    // When both are strings this is a substring check, so "ell" is in "hello". A
                    // non-string value against a string falls through to the enumerable branch and
                    // is compared character by character.
                    if (collection is string s && value is string str)
                        return s.Contains(str);
                    // Dictionaries are tested by key, since they enumerate as key/value pairs.
                    if (collection is IDictionary dict)
                        return value != null && dict.Contains(value);
                    // Membership uses object.Equals on boxed values, so a boxed int 1 is not found
                    // in a list holding a long 1.
                    if (collection is IEnumerable e)
                    {
                        foreach (var item in e)
                        {
                            if (Equals(item, value)) return true;
                        }
                    }
                    return false;
                }),

                // Starts/Ends
                ["startswith"] = new DelegateTest((context, args) => 
                {
                    if (args.Length < 2) return false;
                    // Null on either side becomes an empty string, so a null value starts with an
                    // empty prefix.
                    var str = args[0]?.ToString() ?? "";
                    var prefix = args[1]?.ToString() ?? "";
                    // No StringComparison is passed, so the comparison follows the current
                    // culture's rules.
                    return str.StartsWith(prefix);
                }),
                ["endswith"] = new DelegateTest((context, args) => 
                {
                    if (args.Length < 2) return false;
                    var str = args[0]?.ToString() ?? "";
                    // As in startswith, null sides become empty strings.
                    var suffix = args[1]?.ToString() ?? "";
                    return str.EndsWith(suffix);
                }),

                // Regex
                ["match"] = new DelegateTest((context, args) => 
                {
                    if (args.Length < 2) return false;
                    var str = args[0]?.ToString() ?? "";
                    var pattern = args[1]?.ToString() ?? "";
                    // Regex exceptions such as a malformed pattern are caught and reported as
                    // false.
                    try
                    {
                        // IsMatch succeeds if the pattern matches anywhere in the string, not only
                        // at its start.
                        return Regex.IsMatch(str, pattern);
                    }
                    catch { return false; }
                }),
                ["search"] = new DelegateTest((context, args) => 
                {
                    if (args.Length < 2) return false;
                    var str = args[0]?.ToString() ?? "";
                    var pattern = args[1]?.ToString() ?? "";
                    try
                    {
                        // Uses the same unanchored IsMatch call as match, so both tests give the
                        // same result for the same input.
                        return Regex.IsMatch(str, pattern);
                    }
                    catch { return false; }
                }),

                // Divisible
                ["divisibleby"] = new DelegateTest((context, args) => 
                {
                    // The int pair is checked before the long pair, and a zero divisor gives false
                    // instead of throwing.
                    if (args.Length < 2) return false;
                    
                    // Handle integer division
                    if (args[0] is int i1 && args[1] is int i2)
                        return i2 != 0 && i1 % i2 == 0;
                    // Mixed int and long arguments skip both integer branches and use the double
                    // path below.
                    if (args[0] is long l1 && args[1] is long l2)
                        return l2 != 0 && l1 % l2 == 0;
                        
                    // Handle other numeric values as doubles
                    try
                    {
                        var d1 = Convert.ToDouble(args[0]);
                        var d2 = Convert.ToDouble(args[1]);
                        if (d2 == 0) return false;
                        // Double remainders can be inexact: 0.3 % 0.1 leaves a value near 0.1, so
                        // 0.3 is not divisible by 0.1.
                        var result = d1 % d2;
                        return result == 0;
                    }
                    catch
                    {
                        return false;
                    }
                }),

                // Escaped
                ["escaped"] = new DelegateTest((context, args) => args[0] is MarkupSafe),

                // True/False
                ["true"] = new DelegateTest((context, args) => 
                    args[0] is bool b && b == true),
                ["false"] = new DelegateTest((context, args) => 
                    args[0] is bool b && b == false),

                // Truthy/Falsy
                ["truthy"] = new DelegateTest((context, args) => IsTruthy(args[0])),
                ["falsy"] = new DelegateTest((context, args) => !IsTruthy(args[0])),

                // Sameas
                ["sameas"] = new DelegateTest((context, args) => 
                    args.Length >= 2 && ReferenceEquals(args[0], args[1])),
            };
        }

        /// <summary>
        /// Nulls sort first. Numbers of different types are compared by value. Any other
        /// IComparable value compared with a different type may throw ArgumentException, which
        /// is not caught here.
        /// </summary>
        private static int Compare(object? a, object? b)
        {
            // Worked order: null vs 5 returns -1, and 5 vs null returns 1.
            if (a == null && b == null) return 0;
            if (a == null) return -1;
            if (b == null) return 1;
            
            // Differing numeric types are widened to double: int 3 vs double 2.5 compares 3.0 with
            // 2.5 and returns 1.
            if (a.GetType() != b.GetType() && IsNumber(a) && IsNumber(b))
                return Convert.ToDouble(a).CompareTo(Convert.ToDouble(b));
            
            // Same-typed values, and IComparable values of unrelated types, go through CompareTo.
            if (a is IComparable ca)
                return ca.CompareTo(b);
                
            // Values that are not IComparable are ordered by their ToString text using ordinal
            // character codes.
            return string.Compare(a.ToString(), b.ToString(), StringComparison.Ordinal);
        }

        private static bool IsNumber(object v)
        {
            // Includes decimal, so Compare can order a decimal against an int by converting both
            // to double.
            return v is int || v is long || v is float || v is double || v is decimal;
        }

        private static bool IsTruthy(object? value)
        {
            // Null is falsy before any type checks run.
            if (value == null) return false;
            if (value is bool b) return b;
            // Only the empty string is falsy. Whitespace such as " " is truthy.
            if (value is string s) return !string.IsNullOrEmpty(s);
            // Strings are already handled above, so this branch covers lists, dictionaries and
            // other sequences.
            if (value is IEnumerable e && !(e is string))
            {
                // Stops at the first element, so a lazily produced sequence is only partly
                // enumerated; an empty collection yields false.
                foreach (var _ in e) return true;
                return false;
            }
            // Only double and int zero are falsy. A zero of another numeric type reaches the
            // default below.
            if (value is double d) return d != 0;
            if (value is int i) return i != 0;
            
            // Every value not matched above is truthy, including long, float and decimal zero.
            return true; // Objects are truthy by default
        }
    }

    /// <summary>
    /// A test defined by a delegate function.
    /// </summary>
    internal class DelegateTest : ITest
    {
        /// <summary>
        /// Receives the render context and the raw argument array, with the tested value first.
        /// </summary>
        private readonly Func<RenderContext, object?[], bool> _func;

        public DelegateTest(Func<RenderContext, object?[], bool> func)
        {
            // Rejecting null here means Test never invokes a missing delegate.
            _func = func ?? throw new ArgumentNullException(nameof(func));
        }

        public bool Test(RenderContext context, object?[] args)
        {
            // Passes the context and arguments through unchanged. Exceptions thrown by the lambda
            // reach the caller.
            return _func(context, args);
        }
    }
}
