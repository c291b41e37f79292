/*
 * Builds the table of built-in template filters that GetAll hands out, each one a DelegateFilter
 * wrapping a lambda that receives the render context, the positional arguments and the keyword
 * arguments. In every filter args[0] is the value being filtered, and later positional or keyword
 * entries are its parameters. The lambdas share a set of private helpers at the bottom of the
 * class. IsTruthy decides truthiness, ToNumber coerces values to double, and CompareValues orders
 * mixed values. GetPropertyCaseInsensitive and GetAttributeValue read members from dictionaries or
 * objects. Filters whose output must not be HTML-escaped again (escape, safe, tojson) wrap their
 * string in MarkupSafe.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Helpers;
using System.IO;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Filters
{
    internal static partial class BuiltInFilters
    {
        // Returns a dictionary of built-in filters
        public static Dictionary<string, IFilter> GetAll()
        {
            // A case-insensitive key comparer lets a template write "Upper" or "UPPER" and reach
            // the same filter; assigning a name twice keeps only the last entry. Every call to
            // GetAll builds a new dictionary with new filter objects.
            var filters = new Dictionary<string, IFilter>(StringComparer.OrdinalIgnoreCase);

            // String filters
            filters["upper"] = new DelegateFilter((context, args, kwargs) =>
                args[0]?.ToString()?.ToUpper() ?? "",
                false, true
            );

            // A null input gives an empty string instead of any textual null marker.
            filters["string"] = new DelegateFilter((context, args, kwargs) =>
                args[0]?.ToString() ?? "",
                false, true
            );

            // ToLower and ToUpper follow the current culture, so letters with culture-specific
            // case mappings can change differently depending on where the process runs.
            filters["lower"] = new DelegateFilter((context, args, kwargs) =>
                args[0]?.ToString()?.ToLower() ?? "",
                false, true
            );

            // Only the first character is upper-cased and all the rest forced to lower case:
            // "hELLO wORLD" becomes "Hello world".
            filters["capitalize"] = new DelegateFilter((context, args, kwargs) =>
            {
                string val = args[0]?.ToString() ?? "";
                // The length check keeps val[0] from throwing on an empty string; for a
                // one-character string val[1..] is empty, so "a" becomes "A".
                return val.Length <= 0 ? "" : char.ToUpper(val[0]) + val[1..].ToLower();
            }, false, true);

            // TextInfo.ToTitleCase leaves words that are entirely upper case untouched, so "ABC
            // def" becomes "ABC Def" while "hello world" becomes "Hello World".
            filters["title"] = new DelegateFilter((context, args, kwargs) =>
            {
                string val = args[0]?.ToString() ?? "";
                return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(val);
            }, false, true);

            // Removes whitespace from both ends; no argument naming other characters to strip is
            // read.
            filters["trim"] = new DelegateFilter((context, args, kwargs) =>
                args[0]?.ToString()?.Trim() ?? "",
                false, true
            );

            // Only the lambda is passed here, so the other constructor options take their default
            // values.
            filters["striptags"] = new DelegateFilter((context, args, kwargs) =>
            {
                string val = args[0]?.ToString() ?? "";
                // TagsRegex removes each shortest run from '<' to the next '>', so "<b>hi</b>"
                // gives "hi"; since '.' does not match a newline, a tag split across lines is left
                // in place.
                return TagsRegex().Replace(val, "");
            });

            // The escaped text is wrapped in MarkupSafe and the filter is flagged isSafe, so the
            // entities it produced are not escaped a second time on output.
            filters["escape"] = new DelegateFilter((context, args, kwargs) =>
            {
                // Basic HTML entity escaping
                return new MarkupSafe(HtmlEncode(args[0]?.ToString() ?? ""));
            }, isSafe: true);

            // No transformation happens here; the input's text is only wrapped in MarkupSafe so
            // later output stages leave it as is.
            filters["safe"] = new DelegateFilter((context, args, kwargs) =>
            {
                // Mark string as safe for output (no HTML escaping)
                return new MarkupSafe(args[0]?.ToString() ?? "");
            }, isSafe: true);

            // The type checks run from most to least specific: strings first (their character
            // count), then ICollection, whose Count needs no enumeration, then any other
            // IEnumerable, which is walked to the end. Numbers and plain objects give 0, so 42 |
            // length is 0.
            filters["length"] = new DelegateFilter((context, args, kwargs) =>
            {
                object input = args[0];

                if (input == null) return 0;

                // Handle string length
                if (input is string str)
                    return str.Length;

                // Handle collections that implement ICollection
                if (input is ICollection collection)
                    return collection.Count;

                // Handle enumerable collections
                if (input is IEnumerable enumerable)
                    return enumerable.Cast<object>().Count();

                // For other types that can't be counted, return 0
                return 0;
            });

            // List filters
            filters["default"] = new DelegateFilter((context, args, kwargs) =>
            {
                // The value to test is args[0]; the replacement is args[1], or an empty string
                // when the template gave none.
                object value = args[0];
                object defaultValue = args.Length > 1 ? args[1] : "";

                bool boolean = false;
                // The boolean flag turns on only when the keyword value is the bool true itself; a
                // string such as "true" or the number 1 leaves it off.
                if (kwargs.TryGetValue("boolean", out var boolVal) && boolVal is true)
                {
                    boolean = (bool)boolVal;
                }

                // Null and Undefined are replaced whatever the boolean flag says.
                if (value is null || value is Undefined)
                    return defaultValue;

                // With boolean=true, values IsTruthy rejects are replaced too: false, "", empty
                // collections and int or double zero. So 0 | default(5, boolean=true) gives 5,
                // while without the flag it gives 0.
                if (boolean && !IsTruthy(value))
                    return defaultValue;

                // Any other value passes through unchanged, keeping its type.
                return value;
            });

            // Turns any input into a new List<object> so later filters can index and count it.
            filters["list"] = new DelegateFilter((context, args, kwargs) =>
            {
                // Null and Undefined give an empty list rather than an error.
                if (args[0] == null || args[0] is Undefined)
                {
                    return new List<object>();
                }

                // A string is checked before the IEnumerable branch so each character becomes a
                // one-character string: "ab" gives ["a", "b"], not char values.
                if (args[0] is string str)
                {
                    return str.Select(c => (object)c.ToString()).ToList();
                }

                if (args[0] is IEnumerable enumerable)
                {
                    // Any other sequence is copied into a new list; a dictionary yields its
                    // entries, one object per key.
                    return enumerable.Cast<object>().ToList();
                }

                // A scalar becomes a one-element list, so 5 | list gives [5].
                return new List<object> { args[0] };
            }, false, true);

            // Produces a list of KeyValuePair objects carrying names and values, taken from
            // dictionaries, JSON objects or the public properties of a plain object.
            filters["items"] = new DelegateFilter((context, args, kwargs) =>
            {
                // Null and Undefined give an empty list.
                if (args[0] == null || args[0] is Undefined)
                {
                    return new List<object>();
                }

                // Dictionary<string, object>
                if (args[0] is IDictionary<string, object> dict)
                {
                    // The generic string-keyed dictionary is tried before the non-generic
                    // IDictionary so its keys are used as strings directly.
                    var result = new List<object>();
                    foreach (var kvp in dict)
                    {
                        result.Add(new KeyValuePair(kvp.Key, kvp.Value));
                    }
                    return result;
                }

                // IDictionary (non-generic)
                if (args[0] is IDictionary idict)
                {
                    // Non-generic dictionaries may have non-string keys, so each key is turned
                    // into text and a null key becomes "".
                    var result = new List<object>();
                    foreach (DictionaryEntry entry in idict)
                    {
                        result.Add(new KeyValuePair(entry.Key?.ToString() ?? "", entry.Value));
                    }
                    return result;
                }

                // JObject from Newtonsoft.Json
                if (args[0] is JObject jobj)
                {
                    // A JObject yields one pair per JSON property, in document order; the values
                    // stay JToken instances and are not turned into .NET primitives.
                    var result = new List<object>();
                    foreach (var prop in jobj.Properties())
                    {
                        result.Add(new KeyValuePair(prop.Name, prop.Value));
                    }
                    return result;
                }

                // For .NET objects - get properties via reflection
                var type = args[0]?.GetType();
                // For any other object, reflection supplies the name-value pairs.
                if (type != null)
                {
                    // GetProperties returns the public properties of the runtime type, so an
                    // object with Name and Age gives two pairs, one for each readable property.
                    var properties = type.GetProperties();
                    var result = new List<object>();
                    foreach (var prop in properties)
                    {
                        if (prop.CanRead)
                        {
                            result.Add(new KeyValuePair(prop.Name, prop.GetValue(args[0])));
                        }
                    }
                    return result;
                }

                return new List<object>();
            }, false, true);

            // Picks one element at random from a string or sequence, and returns other values as
            // they are.
            filters["random"] = new DelegateFilter((context, args, kwargs) =>
            {
                // Null and Undefined give null instead of Undefined.
                if (args[0] == null || args[0] is Undefined)
                    return null;

                // A new Random is created on each call, so no generator state is shared between
                // calls or threads.
                Random rand = new Random();

                // A non-empty string yields one of its characters as a string. An empty string is
                // still IEnumerable, finds no items below and is returned as "".
                if (args[0] is string str && str.Length > 0)
                {
                    return str[rand.Next(str.Length)].ToString();
                }

                if (args[0] is IEnumerable enumerable)
                {
                    // The sequence is copied into a list so it can be indexed; an empty sequence
                    // skips the pick and falls to the return below.
                    var list = enumerable.Cast<object>().ToList();
                    if (list.Count > 0)
                    {
                        return list[rand.Next(list.Count)];
                    }
                }

                return args[0]; // Return the input as-is for single values
            }, false, true);

            // Joins the items of a sequence into one string, using args[1] as the separator.
            filters["join"] = new DelegateFilter((context, args, kwargs) =>
            {
                // Missing input, null and Undefined all give an empty string.
                if (args.Length < 1 || args[0] == null || args[0] is Undefined)
                    return "";

                // If input is a string, return it as is
                if (args[0] is string str)
                    return str;

                // Get separator
                string separator = args.Length > 1 ? args[1]?.ToString() ?? "" : "";

                // Handle enumerable collection
                if (args[0] is IEnumerable enumerable)
                {
                    var items = new List<string>();

                    foreach (var item in enumerable)
                    {
                        if (item == null)
                        {
                            items.Add("");
                            continue;
                        }

                        // For key/value items that provide their own Join method
                        if (separator != null && item is KeyValuePair kvp)
                        {
                            // Reflection looks up a public method named Join on the pair's runtime
                            // type; if one exists, its result for this separator is used as the
                            // item's text.
                            var toStringMethod = kvp.GetType().GetMethod("Join");
                            if (toStringMethod != null)
                            {
                                // A null result from that method is added as an empty string so
                                // the item keeps its slot in the output.
                                items.Add((string)toStringMethod.Invoke(kvp, new object[] { separator }) ?? "");
                                continue;
                            }
                        }

                        // Other items use ToString, so numbers show in their default .NET text
                        // form.
                        items.Add(item.ToString() ?? "");
                    }

                    // Null items count as empty entries: [1, null, "a"] joined with "," gives
                    // "1,,a".
                    return string.Join(separator ?? "", items);
                }

                // A non-string value that is not a sequence, such as a number, gives "".
                return "";
            }, false, true);

            // Replaces occurrences of args[1] with args[2] in the text of args[0]; missing
            // arguments count as empty strings.
            filters["replace"] = new DelegateFilter((context, args, kwargs) =>
            {
                string val = args[0]?.ToString() ?? "";
                string oldValue = args.Length > 1 ? args[1]?.ToString() ?? "" : "";
                string newValue = args.Length > 2 ? args[2]?.ToString() ?? "" : "";

                // The count keyword is honoured only when it is an int; any other value, or none,
                // gives -1, meaning replace every occurrence.
                int count = kwargs.TryGetValue("count", out var c) && c is int countValue ? countValue : -1;

                if (count < 0)
                {
                    // String.Replace with string arguments matches ordinally, so case and culture
                    // do not affect the match.
                    return val.Replace(oldValue, newValue);
                }
                else
                {
                    string result = val;
                    // Each pass searches the string as already rewritten and replaces only the
                    // first occurrence found. For example, "aaa" with old "a", new "b" and count=2
                    // gives "baa" on the first pass and "bba" on the second. The Contains check
                    // ends the loop early once nothing is left to replace.
                    for (int i = 0; i < count && result.Contains(oldValue); i++)
                    {
                        int index = result.IndexOf(oldValue);
                        result = result[..index] + newValue + result[(index + oldValue.Length)..];
                    }
                    return result;
                }
            });

            // Serialises args[0] to JSON with Newtonsoft.Json and wraps the text in MarkupSafe so
            // it is emitted without HTML escaping.
            filters["tojson"] = new DelegateFilter((context, args, kwargs) =>
            {
                // A missing or null value gives the JSON literal null.
                if (args.Length == 0 || args[0] == null)
                {
                    return new MarkupSafe("null");
                }

                object value = args[0];
                int indent = 0;

                // Check for indent parameter
                if (kwargs.TryGetValue("indent", out var indentKw))
                {
                    // The indent keyword takes precedence over a positional indent; an int is used
                    // as is, anything else is parsed from its text, and text that does not parse
                    // leaves indent at 0.
                    if (indentKw is int intIndent)
                    {
                        indent = intIndent;
                    }
                    else if (int.TryParse(indentKw?.ToString(), out int parsedIndent))
                    {
                        indent = parsedIndent;
                    }
                }
                else if (args.Length > 1)
                {
                    // The positional form is read only when no indent keyword was given.
                    if (args[1] is int intVal)
                    {
                        indent = intVal;
                    }
                    else if (args[1] is double doubleVal)
                    {
                        // A double indent is truncated toward zero, so 2.9 gives an indent of 2.
                        indent = (int)doubleVal;
                    }
                    else if (int.TryParse(args[1]?.ToString(), out int parsedArg))
                    {
                        indent = parsedArg;
                    }
                }

                // Serialisation errors are caught below, for example a reference loop, which
                // Newtonsoft.Json reports by throwing by default; the filter then returns the
                // value's ToString text instead of failing the render.
                try
                {
                    string jsonString;
                    // Only a positive indent gives multi-line output; 0 and negative values both
                    // take the compact path.
                    if (indent > 0)
                    {
                        // Use Newtonsoft.Json for indentation support
                        var settings = new JsonSerializerSettings
                        {
                            Formatting = Newtonsoft.Json.Formatting.Indented
                        };

                        // Apply variable renamer if available
                        if (context.Environment.Configuration.VariableRenamer != null)
                        {
                            // When the configuration supplies a VariableRenamer, a
                            // RenamerConverter built from it is registered so the serializer uses
                            // it for this output.
                            settings.Converters = new[] {
                                new Helpers.RenamerConverter(context.Environment.Configuration.VariableRenamer)
                            };
                        }

                        var sb = new StringBuilder();
                        // A JsonTextWriter is used so the indent width and character can be set;
                        // the serializer settings alone have no indent width.
                        using (var sw = new StringWriter(sb))
                        using (var jw = new JsonTextWriter(sw))
                        {
                            jw.Formatting = Newtonsoft.Json.Formatting.Indented;
                            // Indentation counts IndentChar repetitions per nesting level, so
                            // indent=2 puts two spaces in front of each level.
                            jw.Indentation = indent;
                            jw.IndentChar = ' ';

                            // The serializer is built from the same settings so the renaming
                            // converter, when present, also applies on the indented path.
                            var serializer = JsonSerializer.Create(settings);
                            serializer.Serialize(jw, value);
                        }

                        // Both writers are disposed by the using blocks, which flushes all text
                        // into sb before it is read here.
                        jsonString = sb.ToString();
                    }
                    else
                    {
                        // Use standard serialization
                        if (context.Environment.Configuration.VariableRenamer != null)
                        {
                            // Formatting.None keeps the compact output on one line while the
                            // renaming converter is still applied.
                            var settings = new JsonSerializerSettings
                            {
                                Converters = new[] {
                                    new Helpers.RenamerConverter(context.Environment.Configuration.VariableRenamer)
                                },
                                Formatting = Newtonsoft.Json.Formatting.None
                            };
                            // These settings carry the converter only when a renamer exists;
                            // otherwise the call below uses Newtonsoft's defaults.
                            jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(value, settings);
                        }
                        else
                        {
                            jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(value);
                        }
                    }

                    // Compact output takes the separators of Python's json.dumps, ", " and ": ",
                    // as the templates expect ({"a": 1}).
                    return new MarkupSafe(indent > 0 ? jsonString : WithPythonSeparators(jsonString));
                }
                catch (Exception)
                {
                    // Fallback to basic string for non-serializable objects
                    return new MarkupSafe(value?.ToString() ?? "");
                }
            }, isSafe: true);

            // Math filters
            filters["abs"] = new DelegateFilter((context, args, kwargs) =>
            {
                object value = args[0];

                // Only int, double, float and long are handled; any other type, including decimal
                // and numeric strings, is returned unchanged.
                if (value is int intVal)
                    return Math.Abs(intVal);

                if (value is double doubleVal)
                    return Math.Abs(doubleVal);

                if (value is float floatVal)
                    return Math.Abs(floatVal);

                if (value is long longVal)
                    return Math.Abs(longVal);

                return value;
            });

            filters["round"] = new DelegateFilter((context, args, kwargs) =>
            {
                // ToNumber coerces the input, so a numeric string such as "2.345" is rounded,
                // while null or text that does not parse counts as 0.
                double val = ToNumber(args[0]);
                // A fractional precision argument is truncated toward zero; with no argument the
                // value is rounded to a whole number but remains a double.
                int precision = args.Length > 1 ? (int)ToNumber(args[1]) : 0;

                // The method keyword chooses the rounding mode; a null keyword value becomes null
                // and falls to the default branch like any unknown name.
                string method = kwargs.TryGetValue("method", out var m) ? m?.ToString() : "common";

                // The factor shifts the wanted digits in front of the decimal point: precision 2
                // gives 100, precision -1 gives 0.1.
                double factor = Math.Pow(10, precision);
                double result;

                switch (method?.ToLower())
                {
                    case "ceil":
                        // The value is scaled up, rounded up and scaled back: 2.341 at precision 2
                        // gives ceil(234.1) = 235, then 2.35.
                        result = Math.Ceiling(val * factor) / factor;
                        break;
                    case "floor":
                        // Same scaling as ceil but rounding down; at precision -1, 127 gives
                        // floor(12.7) = 12, then 120.
                        result = Math.Floor(val * factor) / factor;
                        break;
                    default: // "common" or any other value
                        // Math.Round uses banker's rounding by default, so 2.5 gives 2 and 3.5
                        // gives 4. Its digits argument must lie between 0 and 15 or it throws,
                        // whereas the ceil and floor branches accept any precision.
                        result = Math.Round(val, precision);
                        break;
                }

                // The result is a double in every case, even at precision 0.
                return result;
            });

            filters["int"] = new DelegateFilter((context, args, kwargs) =>
            {
                object value = args[0];
                // The fallback is the default keyword when given (of any type, returned
                // unchanged), otherwise 0.
                object defaultValue = kwargs.TryGetValue("default", out var def) ? def : 0;
                // The base keyword counts only when it is an int; otherwise base 10 is used.
                int base_value = kwargs.TryGetValue("base", out var b) && b is int _base ? _base : 10;

                try
                {
                    if (value is string strValue)
                    {
                        // Convert.ToInt32 with a base accepts only bases 2, 8, 10 and 16. For
                        // example "ff" with base 16 gives 255, while "1.5" or any other base
                        // throws and the default is returned.
                        return Convert.ToInt32(strValue, base_value);
                    }
                    // Non-strings are converted by Convert.ToInt32, which rounds doubles to the
                    // nearest even whole number (2.5 gives 2, 3.7 gives 4), turns true into 1 and
                    // null into 0.
                    return Convert.ToInt32(value);
                }
                catch
                {
                    // The bare catch turns every conversion failure, including overflow past the
                    // int range, into the default value.
                    return defaultValue;
                }
            });

            filters["float"] = new DelegateFilter((context, args, kwargs) =>
            {
                object value = args[0];
                // The fallback is the default keyword when given, otherwise 0.0.
                object defaultValue = kwargs.TryGetValue("default", out var def) ? def : 0.0;

                try
                {
                    return Convert.ToDouble(value);
                }
                catch
                {
                    return defaultValue;
                }
            });

            // Collection filters
            filters["first"] = new DelegateFilter((context, args, kwargs) =>
            {
                // Null and Undefined give Undefined instead of null, so template tests for
                // undefined still work on the result.
                if (args[0] == null || args[0] is Undefined)
                    return Undefined.Instance;

                // A non-empty string gives its first character as a string. An empty string
                // reaches the IEnumerable branch, finds no items and gives Undefined.
                if (args[0] is string str && str.Length > 0)
                    return str[0].ToString();

                if (args[0] is IEnumerable enumerable)
                {
                    // Only the first element is pulled from the enumerator, so a lazy sequence is
                    // not walked to its end.
                    var enumerator = enumerable.GetEnumerator();
                    if (enumerator.MoveNext())
                        return enumerator.Current;
                }

                return Undefined.Instance;
            }, false, true);

            filters["last"] = new DelegateFilter((context, args, kwargs) =>
            {
                // Each branch writes a debug trace when the configuration has a logger; the
                // null-conditional call skips building the message when there is none.
                context.Environment.Configuration.Log?.Debug($"last filter called with: {args[0]}");

                if (args[0] == null || args[0] is Undefined)
                {
                    context.Environment.Configuration.Log?.Debug("last filter: null or undefined input");
                    return Undefined.Instance;
                }

                if (args[0] is string str && str.Length > 0)
                {
                    context.Environment.Configuration.Log?.Debug($"last filter: string input, returning: {str[^1]}");
                    // The index from the end, ^1, takes the final character: "abc" gives "c".
                    return str[^1].ToString();
                }

                // An int array also implements IList and would be handled by the next branch; this
                // branch differs only in its log message.
                if (args[0] is int[] intArr)
                {
                    context.Environment.Configuration.Log?.Debug($"last filter: int array, length: {intArr.Length}");
                    if (intArr.Length > 0)
                    {
                        context.Environment.Configuration.Log?.Debug($"last filter: returning {intArr[intArr.Length - 1]}");
                        return intArr[intArr.Length - 1];
                    }
                }

                // IList gives direct access to the last element without enumerating; an empty list
                // falls through to the general loop, which then finds no items.
                if (args[0] is IList list)
                {
                    context.Environment.Configuration.Log?.Debug($"last filter: IList, count: {list.Count}");
                    if (list.Count > 0)
                    {
                        context.Environment.Configuration.Log?.Debug($"last filter: returning {list[list.Count - 1]}");
                        return list[list.Count - 1];
                    }
                }

                // Other sequences are walked to the end, keeping the most recent element; hasItems
                // tells an empty sequence apart from one whose last element is null.
                if (args[0] is IEnumerable enumerable)
                {
                    context.Environment.Configuration.Log?.Debug("last filter: IEnumerable input");
                    object last = null;
                    var enumerator = enumerable.GetEnumerator();
                    bool hasItems = false;

                    while (enumerator.MoveNext())
                    {
                        last = enumerator.Current;
                        hasItems = true;
                    }

                    if (hasItems)
                    {
                        context.Environment.Configuration.Log?.Debug($"last filter: returning {last}");
                        return last;
                    }
                }

                context.Environment.Configuration.Log?.Debug("last filter: no match, returning Undefined");
                // Every input that matched no branch or held no elements ends here with Undefined.
                return Undefined.Instance;
            }, false, true);

            filters["sort"] = new DelegateFilter((context, args, kwargs) =>
            {
                object input = args[0];
                // Each flag turns on only when its keyword is the bool true itself; case_sensitive
                // defaults to false, so comparisons ignore case unless asked.
                bool reverse = kwargs.TryGetValue("reverse", out var r) && r is true && (bool)r;
                bool caseSensitive = kwargs.TryGetValue("case_sensitive", out var cs) && cs is true && (bool)cs;
                // The attribute keyword is used as text when present, so items are compared by a
                // member value instead of by themselves.
                string attribute = kwargs.TryGetValue("attribute", out var attr) ? attr?.ToString() : null;

                if (input is IEnumerable enumerable)
                {
                    // Sorting a new list leaves the caller's sequence in its original order. A
                    // string is a sequence too, so "cba" | sort gives a list of the chars a, b and
                    // c.
                    var list = enumerable.Cast<object>().ToList();

                    // List.Sort is not a stable sort, so items whose keys compare equal may not
                    // keep their input order.
                    if (attribute != null)
                    {
                        // Dictionary keys and properties, as map looks them up; items lacking the
                        // attribute yield null and sort first through CompareValues.
                        list.Sort((a, b) => {
                            // GetAttributeValue is called for both items on every comparison, so
                            // the member lookup is repeated for each compare instead of being
                            // cached.
                            object aVal = GetAttributeValue(a, attribute);
                            object bVal = GetAttributeValue(b, attribute);
                            return CompareValues(aVal, bVal, caseSensitive);
                        });
                    }
                    else
                    {
                        list.Sort((a, b) => CompareValues(a, b, caseSensitive));
                    }

                    // Reversing after the ascending sort puts the largest values first and moves
                    // the nulls, which CompareValues orders lowest, to the end.
                    if (reverse)
                        list.Reverse();

                    return list;
                }

                // A value that is not a sequence is returned unchanged.
                return input;
            });

            filters["reverse"] = new DelegateFilter((context, args, kwargs) =>
            {
                object input = args[0];

                if (input is string str)
                {
                    // Reversal works on UTF-16 code units, so "abc" gives "cba".
                    return new string(str.ToCharArray().Reverse().ToArray());
                }

                if (input is IEnumerable enumerable)
                {
                    // Sequences come back as a new List<object> in reverse order; the input is
                    // left unchanged.
                    return enumerable.Cast<object>().Reverse().ToList();
                }

                return input;
            });

            filters["unique"] = new DelegateFilter((context, args, kwargs) =>
            {
                object input = args[0];
                // Without case_sensitive=true the set uses CaseInsensitiveObjectComparer to decide
                // which keys count as equal.
                bool caseSensitive = kwargs.TryGetValue("case_sensitive", out var cs) && cs is true && (bool)cs;
                string attribute = kwargs.TryGetValue("attribute", out var attr) ? attr?.ToString() : null;

                if (input is IEnumerable enumerable)
                {
                    // The HashSet records the keys already seen; it accepts one null, so null keys
                    // take part like any other value.
                    var seen = caseSensitive ?
                        new HashSet<object>() :
                        new HashSet<object>(new CaseInsensitiveObjectComparer());

                    var result = new List<object>();

                    foreach (var item in enumerable)
                    {
                        object keyValue = item;

                        // With an attribute, the key is read through GetProperty, which matches
                        // the public property name exactly in case and does not look inside
                        // dictionaries.
                        if (attribute != null && item != null)
                        {
                            // A missing property gives a null key, so every item lacking the
                            // attribute collapses onto that one null entry and only the first of
                            // them is kept.
                            keyValue = item.GetType().GetProperty(attribute)?.GetValue(item);
                        }

                        // HashSet.Add returns false for a key already present, so the first item
                        // with each key is kept and the input order is preserved.
                        if (seen.Add(keyValue))
                        {
                            result.Add(item);
                        }
                    }

                    return result;
                }

                return input;
            });

            filters["slice"] = new DelegateFilter((context, args, kwargs) =>
            {
                object input = args[0];
                // The number of slices defaults to 2; a fractional argument is truncated toward
                // zero.
                int slices = args.Length > 1 ? (int)ToNumber(args[1]) : 2;
                object filler = kwargs.TryGetValue("fill_with", out var f) ? f : null;

                if (input is IEnumerable enumerable)
                {
                    var list = enumerable.Cast<object>().ToList();
                    var result = new List<List<object>>();

                    // Every slice gets room for ceil(count / slices) items. For example, 7 items
                    // in 3 slices gives a size of 3, making [0..2], [3..5] and [6].
                    int sliceSize = (int)Math.Ceiling((double)list.Count / slices);

                    // The loop produces exactly slices lists even when the items run out first, so
                    // 4 items in 3 slices give [a, b], [c, d] and an empty third list.
                    for (int i = 0; i < slices; i++)
                    {
                        var slice = new List<object>();

                        // The upper bound is clamped to the list length so the final slice can be
                        // shorter than the others.
                        for (int j = i * sliceSize; j < Math.Min((i + 1) * sliceSize, list.Count); j++)
                        {
                            slice.Add(list[j]);
                        }

                        // Fill with filler if needed
                        if (filler != null)
                        {
                            // With fill_with, each slice is padded to the full slice size: in the
                            // 7-item example the last slice becomes [g, f, f].
                            while (slice.Count < sliceSize)
                            {
                                slice.Add(filler);
                            }
                        }

                        result.Add(slice);
                    }

                    return result;
                }

                return input;
            });

            // Attribute access filters
            filters["map"] = new DelegateFilter((context, args, kwargs) =>
            {
                // A null input gives an empty list.
                if (args[0] == null)
                    return new List<object>();

                string attributeName = null;

                // The attribute keyword takes precedence over a positional second argument.
                if (kwargs.TryGetValue("attribute", out var attr))
                {
                    attributeName = attr?.ToString();
                }
                else if (args.Length >= 2)
                {
                    attributeName = args[1]?.ToString();
                }

                // With no usable attribute name the result is empty rather than a list of nulls.
                if (string.IsNullOrEmpty(attributeName))
                    return new List<object>();

                // The names string, join, upper and lower apply that transformation to each item
                // instead of reading a member, so an item's own field with one of these names
                // cannot be read through map.
                bool isStringFilter = attributeName == "string";
                bool isJoinFilter = attributeName == "join";
                string separator = "";

                // For join, args[2] gives the text placed between each pair's key and value.
                if (isJoinFilter && args.Length > 2)
                {
                    separator = args[2]?.ToString() ?? "";
                }

                bool isUpperFilter = attributeName == "upper";
                bool isLowerFilter = attributeName == "lower";

                var resultList = new List<object>();

                if (args[0] is IEnumerable enumerable)
                {
                    foreach (var item in enumerable)
                    {
                        // Null items keep their position as null, so the output stays
                        // index-aligned with the input.
                        if (item == null)
                        {
                            resultList.Add(null);
                            continue;
                        }

                        // Each of these shortcuts uses the item's ToString, so a number 5 mapped
                        // with string gives "5".
                        if (isStringFilter)
                        {
                            resultList.Add(item.ToString());
                            continue;
                        }

                        if (isUpperFilter)
                        {
                            resultList.Add(item.ToString()?.ToUpper());
                            continue;
                        }

                        if (isLowerFilter)
                        {
                            resultList.Add(item.ToString()?.ToLower());
                            continue;
                        }

                        // The join shortcut applies only to KeyValuePair items: with separator
                        // "=", a pair of name and x gives "name=x". Other items carry on to an
                        // ordinary lookup of a member named join.
                        if (isJoinFilter && item is KeyValuePair kvp)
                        {
                            resultList.Add($"{kvp.Key}{separator}{kvp.Value}");
                            continue;
                        }

                        // Handle dictionary-like access with Dictionary<string, object>
                        if (item is Dictionary<string, object> dict)
                        {
                            // Keys are compared ignoring case and the first match in enumeration
                            // order is used, so a key "Name" answers attribute "name".
                            var matchingKey = dict.Keys.FirstOrDefault(key =>
                                key != null && string.Equals(key, attributeName, StringComparison.OrdinalIgnoreCase));
                            if (matchingKey != null)
                            {
                                resultList.Add(dict[matchingKey]);
                                continue;
                            }
                        }

                        // Handle dictionary-like access with IDictionary<string, object>
                        if (item is IDictionary<string, object> iDict)
                        {
                            // Covers other string-keyed dictionary types; a Dictionary<string,
                            // object> that missed above is scanned again here without a different
                            // outcome.
                            var matchingKey = iDict.Keys.FirstOrDefault(key =>
                                key != null && string.Equals(key, attributeName, StringComparison.OrdinalIgnoreCase));
                            if (matchingKey != null)
                            {
                                resultList.Add(iDict[matchingKey]);
                                continue;
                            }
                        }

                        // Try to access as property using reflection
                        var itemType = item.GetType();

                        // Special handling for JsonObject or JObject
                        if (itemType.Name == "JObject" || itemType.Name.Contains("JsonObject"))
                        {

                            // JSON objects are recognised by type name and read through their
                            // string indexer named Item; any error thrown here is swallowed and
                            // the property search below is tried.
                            try
                            {
                                // Try to access property directly through indexer
                                var indexerProp = itemType.GetProperty("Item", new[] { typeof(string) });
                                // A type without a one-string indexer skips straight to the
                                // property search.
                                if (indexerProp != null)
                                {
                                    var value = indexerProp.GetValue(item, new[] { attributeName });
                                    // A null result, such as a missing key, also falls through to
                                    // the property search.
                                    if (value != null)
                                    {
                                        // For JProperty, we need to get its value
                                        var valueProp = value.GetType().GetProperty("Value");
                                        // When the returned object has a Value property, that
                                        // value is taken instead, so a wrapped primitive comes out
                                        // as its raw .NET value.
                                        if (valueProp != null)
                                        {
                                            value = valueProp.GetValue(value);
                                        }
                                        resultList.Add(value);
                                        continue;
                                    }
                                }
                            }
                            catch
                            {
                                // Fall back to standard property/method approaches
                            }
                        }

                        // First try to find a property on the object
                        var matchingProp = item.GetType().GetProperties().FirstOrDefault(prop =>
                            string.Equals(prop.Name, attributeName, StringComparison.OrdinalIgnoreCase) && prop.CanRead);
                        // A readable public property matched by case-insensitive name wins over
                        // methods: attribute "name" reads a property Name.
                        if (matchingProp != null)
                        {
                            resultList.Add(matchingProp.GetValue(item));
                            continue;
                        }

                        // Then try methods that might be getters
                        var matchingMethod = item.GetType().GetMethods().FirstOrDefault(method =>
                            string.Equals(method.Name, attributeName, StringComparison.OrdinalIgnoreCase) &&
                            method.GetParameters().Length == 0);
                        // Otherwise a public parameterless method of that name is called,
                        // inherited ones included, so attribute "tostring" calls each item's
                        // ToString.
                        if (matchingMethod != null)
                        {
                            resultList.Add(matchingMethod.Invoke(item, Array.Empty<object>()));
                            continue;
                        }

                        // Check if attribute can be used as array index
                        if (kwargs.TryGetValue("attribute", out var indexObj))
                        {
                            // An attribute keyword that is an int, or text that parses as one,
                            // indexes list-like items; out-of-range indexes fall through to the
                            // checks below.
                            if (item is IList list)
                            {
                                int index;
                                // An int keyword is used as the index directly; any other keyword
                                // value is parsed from its text instead.
                                if (indexObj is int intIdx)
                                {
                                    index = intIdx;
                                    // Try to get by index if valid
                                    if (index >= 0 && index < list.Count)
                                    {
                                        resultList.Add(list[index]);
                                        continue;
                                    }
                                }
                                else if (indexObj != null && int.TryParse(indexObj.ToString(), out index))
                                {
                                    // Try to get by parsed index if valid
                                    if (index >= 0 && index < list.Count)
                                    {
                                        resultList.Add(list[index]);
                                        continue;
                                    }
                                }
                            }
                        }

                        // Special handling for numeric attribute names (treat as array indices)
                        if (int.TryParse(attributeName, out int idx))
                        {
                            // Handle array index access
                            if (item is IList list && idx >= 0 && idx < list.Count)
                            {
                                // A numeric attribute name from either source indexes list items,
                                // so rows mapped with "1" give each row's second element.
                                resultList.Add(list[idx]);
                                continue;
                            }
                        }

                        // An item that matched nothing adds null instead of being dropped, keeping
                        // the output aligned with the input.
                        resultList.Add(null);
                    }
                }

                // Logging
                context.Environment.Configuration.Log?.Debug("Map filter result: " +
                    string.Join(", ", resultList?.Select(r => r != null ? r.ToString() : "null") ?? Array.Empty<string>()));

                // The log call above builds its joined text only when a logger exists, because the
                // null-conditional call skips evaluating its argument otherwise.
                return resultList;
            });

            filters["selectattr"] = new DelegateFilter((context, args, kwargs) =>
            {
                // Need at least sequence and attribute name
                if (args.Length < 2 || args[0] == null)
                    return new List<object>();

                // The attribute name comes from args[1]; with fewer than two arguments the filter
                // returns an empty list without testing anything.
                string attributeName = args[1]?.ToString();
                if (string.IsNullOrEmpty(attributeName))
                    return new List<object>();

                // The test name is args[2] and its operand args[3]; both are null when missing,
                // and a null test name means a plain truthiness check.
                string testName = args.Length > 2 ? args[2]?.ToString() : null; // e.g. "contains"
                object testValue = args.Length > 3 ? args[3] : null;           // e.g. "supports_tools" 

                // Handle sequence of objects or dictionaries
                if (args[0] is IEnumerable enumerable)
                {
                    // Items that pass are added once each, in input order.
                    var resultList = new List<object>();
                    foreach (var item in enumerable)
                    {
                        // Null items are skipped, not tested.
                        if (item == null)
                            continue;

                        // Extract the attribute value from the object
                        object attributeValue = null;

                        // For dictionaries, check if the contains test
                        if (testName?.ToLower() == "contains")
                        {
                            // The contains test needs the attribute value to be a sequence holding
                            // an element whose text equals the test value's text. For example, a
                            // "tags" entry holding "supports_tools" passes for selectattr("tags",
                            // "contains", "supports_tools").
                            bool foundMatch = false;

                            // Only Dictionary<string, object> keys are searched here, compared
                            // ignoring case; other dictionary types go only through the property
                            // lookup below.
                            if (item is Dictionary<string, object> dict)
                            {
                                foreach (var key in dict.Keys)
                                {
                                    if (key != null && string.Equals(key, attributeName, StringComparison.OrdinalIgnoreCase))
                                    {
                                        // Because a string is itself a sequence of chars, a string
                                        // attribute matches only a one-character test value: "abc"
                                        // contains "b", but not "bc".
                                        if (dict[key] is IEnumerable attrEnumerable)
                                        {
                                            foreach (var attrItem in attrEnumerable)
                                            {
                                                // Comparing ToString results lets an int 1 match a
                                                // test value of "1".
                                                if (attrItem?.ToString() == testValue?.ToString())
                                                {
                                                    resultList.Add(item);
                                                    foundMatch = true;
                                                    break;
                                                }
                                            }
                                        }
                                        if (foundMatch)
                                            break;
                                    }
                                }
                            }

                            // The property lookup runs only when the dictionary search found
                            // nothing, so a dictionary item is never added twice.
                            if (!foundMatch)
                            {
                                var prop = GetPropertyCaseInsensitive(item, attributeName);
                                // The break after a match keeps the item from being added once per
                                // matching element.
                                if (prop != null && prop.GetValue(item) is IEnumerable attrEnumerable)
                                {
                                    foreach (var attrItem in attrEnumerable)
                                    {
                                        if (attrItem?.ToString() == testValue?.ToString())
                                        {
                                            resultList.Add(item);
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Standard attribute selection (no test or other test types)
                            // Try to get the attribute value
                            if (item is Dictionary<object, object> genericItemDict)
                            {
                                // For Dictionary<object, object>, try to find a key that matches our attribute name
                                foreach (var key in genericItemDict.Keys)
                                {
                                    // Keys of an object-keyed dictionary are matched through their
                                    // text, ignoring case.
                                    if (key != null && string.Equals(key.ToString(), attributeName, StringComparison.OrdinalIgnoreCase))
                                    {
                                        attributeValue = genericItemDict[key];
                                        break;
                                    }
                                }
                            }
                            else if (item is Dictionary<string, object> stringItemDict)
                            {
                                // For Dictionary<string, object>, try direct access then case-insensitive search
                                if (stringItemDict.TryGetValue(attributeName, out var value))
                                {
                                    // TryGetValue uses the dictionary's own comparer; the
                                    // case-insensitive scan below runs only when that lookup
                                    // fails.
                                    attributeValue = value;
                                }
                                else
                                {
                                    // Try case-insensitive search
                                    foreach (var key in stringItemDict.Keys)
                                    {
                                        if (string.Equals(key, attributeName, StringComparison.OrdinalIgnoreCase))
                                        {
                                            attributeValue = stringItemDict[key];
                                            break;
                                        }
                                    }
                                }
                            }
                            else if (item is IDictionary iDict)
                            {
                                // For non-generic IDictionary, try to find a key that matches our attribute name
                                foreach (var key in iDict.Keys)
                                {
                                    // Other dictionary types are matched the same way through the
                                    // text of each key.
                                    if (key != null && string.Equals(key.ToString(), attributeName, StringComparison.OrdinalIgnoreCase))
                                    {
                                        attributeValue = iDict[key];
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // Try as object property
                                var prop = GetPropertyCaseInsensitive(item, attributeName);
                                // Plain objects are read through a public property, matched
                                // exactly in case first and then ignoring case.
                                if (prop != null && prop.CanRead)
                                {
                                    attributeValue = prop.GetValue(item);
                                }
                            }

                            // With no test, we just test for truthiness of the attribute value
                            if (testName == null)
                            {
                                // Without a test, items are kept when IsTruthy accepts their
                                // attribute: [{a: 0}, {a: 1}] | selectattr("a") keeps only the
                                // second. A missing attribute reads as null and is dropped.
                                if (IsTruthy(attributeValue))
                                {
                                    resultList.Add(item);
                                }
                            }
                            else
                            {
                                // Handle different test types
                                bool testResult;
                                // Test names are matched in lower case, so "EQ" and "eq" behave
                                // alike; each case also accepts symbolic and long spellings.
                                switch (testName.ToLower())
                                {
                                    case "eq" or "equalto" or "==":
                                        // ObjectEquals calls Equals and converts no numbers, so an
                                        // int 1 does not equal a double 1.0.
                                        testResult = ObjectEquals(attributeValue, testValue);
                                        break;
                                    case "ne" or "!=":
                                        testResult = !ObjectEquals(attributeValue, testValue);
                                        break;
                                    case "gt" or "greaterthan" or ">":
                                        // The ordering tests use CompareValues case-sensitively.
                                        // Numbers of mixed types compare as doubles, so 2 > 1.5
                                        // holds. A missing attribute reads as null and orders
                                        // below everything, so it passes lt and le.
                                        testResult = CompareValues(attributeValue, testValue, true) > 0;
                                        break;
                                    case "ge" or ">=":
                                        testResult = CompareValues(attributeValue, testValue, true) >= 0;
                                        break;
                                    case "lt" or "lessthan" or "<":
                                        testResult = CompareValues(attributeValue, testValue, true) < 0;
                                        break;
                                    case "le" or "<=":
                                        testResult = CompareValues(attributeValue, testValue, true) <= 0;
                                        break;
                                    case "in":
                                        // IsIn checks whether the test value holds the attribute
                                        // value.
                                        testResult = IsIn(attributeValue, testValue);
                                        break;
                                    case "defined":
                                        // Defined and undefined read only the attribute value and
                                        // ignore args[3].
                                        testResult = attributeValue != null && !(attributeValue is Undefined);
                                        break;
                                    case "undefined":
                                        testResult = attributeValue == null || attributeValue is Undefined;
                                        break;
                                    default:
                                        // An unknown test name selects nothing instead of
                                        // throwing.
                                        testResult = false;
                                        break;
                                }

                                if (testResult)
                                {
                                    resultList.Add(item);
                                }
                            }
                        }
                    }

                    // Log the result
                    context.Environment.Configuration.Log?.Debug("SelectAttr filter result: " +
                        string.Join(", ", resultList?.Select(r => r != null ? r.ToString() : "null") ?? Array.Empty<string>()));

                    // The result is a new list; the input sequence is not changed.
                    return resultList;
                }

                // Return empty list if not enumerable
                return new List<object>();
            });

            // Adds up the items as doubles, starting from the start keyword, which defaults to 0.
            filters["sum"] = new DelegateFilter((context, args, kwargs) =>
            {
                object input = args[0];
                // The start keyword goes through ToNumber, so "10" and 10 give the same total.
                double start = kwargs.TryGetValue("start", out var s) ? ToNumber(s) : 0;
                string attribute = kwargs.TryGetValue("attribute", out var attr) ? attr?.ToString() : null;

                if (input is IEnumerable enumerable)
                {
                    double sum = start;

                    foreach (var item in enumerable)
                    {
                        // With an attribute, each item's public property of that exact name is
                        // added; dictionaries and items without the property add nothing.
                        if (attribute != null && item != null)
                        {
                            // Errors while reading the attribute are swallowed, so one bad item
                            // leaves the rest of the sum intact.
                            try
                            {
                                var prop = item.GetType().GetProperty(attribute);
                                if (prop != null)
                                {
                                    sum += ToNumber(prop.GetValue(item));
                                }
                            }
                            catch
                            {
                                // Skip this item if attribute access fails
                            }
                        }
                        else
                        {
                            // Items without an attribute go through ToNumber: null adds 0 and
                            // numeric strings are parsed. A string input is summed per character,
                            // so "123" | sum gives 6.
                            sum += ToNumber(item);
                        }
                    }

                    // The total is a double even for int items: [1, 2, 3] gives 6.0.
                    return sum;
                }

                // A value that is not a sequence returns just the start value.
                return start;
            });

            // The same dictionary goes to AddChatTemplateFilters before being returned, so
            // anything added there shares the case-insensitive lookup.
            AddChatTemplateFilters(filters);
            return filters;
        }

        // Filter helper methods
        private static string HtmlEncode(string text)
        {
            // The ampersand is replaced first so that entities created by the later replacements
            // are not escaped again; "<a&b>" gives "&lt;a&amp;b&gt;".
            return text
                .Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;")
                .Replace("\"", "&quot;")
                .Replace("'", "&#39;");
        }

        /// <summary>
        /// Decides truthiness for default and selectattr. Checks run in order: null is false, bools
        /// are themselves, strings are true when non-empty, sequences are true when they yield an
        /// element (only the first is pulled), and doubles and ints are true when non-zero. Any
        /// other type counts as true, including a long or float zero.
        /// </summary>
        private static bool IsTruthy(object value)
        {
            if (value == null) return false;
            if (value is bool b) return b;
            if (value is string s) return !string.IsNullOrEmpty(s);
            if (value is IEnumerable e && !(e is string))
            {
                foreach (var _ in e)
                    return true;
                return false;
            }
            if (value is double d) return d != 0;
            if (value is int i) return i != 0;
            return true;
        }

        /// <summary>
        /// Coerces a value to double for round, slice and sum. Bools become 1 or 0; unknown types
        /// are parsed from their ToString text with the current culture's number format, and text
        /// that does not parse gives 0.
        /// </summary>
        private static double ToNumber(object value)
        {
            if (value == null) return 0;
            if (value is double d) return d;
            if (value is int i) return i;
            if (value is float f) return f;
            if (value is long l) return l;
            if (value is bool b) return b ? 1 : 0;

            if (double.TryParse(value.ToString(), out double result))
                return result;

            return 0;
        }

        /// <summary>
        /// Returns a negative, zero or positive result like IComparer, for use in sort and in
        /// selectattr's ordering tests; null orders below every other value.
        /// </summary>
        private static int CompareValues(object a, object b, bool caseSensitive)
        {
            if (a == null && b == null) return 0;
            if (a == null) return -1;
            if (b == null) return 1;

            // Try numeric comparison if both are numbers
            if (IsNumeric(a) && IsNumeric(b))
            {
                double aNum = ToNumber(a);
                double bNum = ToNumber(b);
                // Numbers of any mix of the types IsNumeric accepts are compared as doubles: an
                // int 2 against a double 10.5 gives -1.
                return aNum.CompareTo(bNum);
            }

            // Try string comparison if both are strings
            if (a is string aStr && b is string bStr)
            {
                // Ordinal comparison uses UTF-16 code values, so with case sensitivity "B" sorts
                // before "a"; without it "a" comes first.
                return string.Compare(aStr, bStr, caseSensitive ?
                    StringComparison.Ordinal :
                    StringComparison.OrdinalIgnoreCase);
            }

            // Try IComparable if both implement it
            if (a is IComparable aComparable && b.GetType() == a.GetType())
            {
                // Two values of the same type that implement IComparable, such as two DateTimes or
                // two chars, use their own ordering.
                return aComparable.CompareTo(b);
            }

            // Default to string comparison
            return string.Compare(a.ToString(), b.ToString(), caseSensitive ?
                StringComparison.Ordinal :
                StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Recognises the built-in integer and floating types plus decimal; bool and char do not
        /// count as numbers here.
        /// </summary>
        private static bool IsNumeric(object obj)
        {
            if (obj == null) return false;
            return obj is int || obj is double || obj is float || obj is long ||
                   obj is short || obj is byte || obj is uint || obj is ulong ||
                   obj is ushort || obj is sbyte || obj is decimal;
        }

        /// <summary>
        /// Finds a public property by name for selectattr and GetAttributeValue: an exact-case
        /// match first, then the first case-insensitive match in GetProperties order.
        /// </summary>
        private static PropertyInfo GetPropertyCaseInsensitive(object item, string propertyName)
        {
            if (item == null || string.IsNullOrEmpty(propertyName))
                return null;

            var type = item.GetType();

            // First try exact match
            var properties = type.GetProperties();
            // Type.GetProperty without binding flags matches the name exactly in case among public
            // properties.
            var exactProp = type.GetProperty(propertyName);
            if (exactProp != null)
                return exactProp;

            // Then try case-insensitive match
            foreach (var prop in properties)
            {
                // The scan runs only when no exact match exists.
                if (string.Equals(prop.Name, propertyName, StringComparison.OrdinalIgnoreCase))
                    return prop;
            }

            return null;
        }

        /// <summary>
        /// Reads a named member for sort: dictionary keys first, then public properties, then
        /// public parameterless methods, giving null when nothing matches.
        /// </summary>
        private static object GetAttributeValue(object item, string attributeName)
        {
            if (item == null || string.IsNullOrEmpty(attributeName))
                return null;

            // For dictionaries, handle both exact and case-insensitive lookup
            if (item is IDictionary<string, object> dict)
            {
                // Exact match
                if (dict.TryGetValue(attributeName, out var value))
                {
                    // The dictionary's own comparer is tried before the case-insensitive scan
                    // below.
                    return value;
                }

                // Case-insensitive match
                foreach (var key in dict.Keys)
                {
                    if (string.Equals(key, attributeName, StringComparison.OrdinalIgnoreCase))
                    {
                        return dict[key];
                    }
                }

                // A dictionary without the key gives null without trying the dictionary object's
                // own properties.
                return null;
            }

            // Handle non-generic IDictionary
            if (item is IDictionary idict)
            {
                // Try direct lookup first
                if (idict.Contains(attributeName))
                {
                    // Contains and the indexer use the dictionary's own key comparison before the
                    // text-based scan.
                    return idict[attributeName];
                }

                // Try case-insensitive matching
                foreach (var key in idict.Keys)
                {
                    // Non-string keys are matched through their text, ignoring case.
                    if (key != null && string.Equals(key.ToString(), attributeName, StringComparison.OrdinalIgnoreCase))
                    {
                        return idict[key];
                    }
                }

                // As for the generic case, a missing key ends the lookup with null.
                return null;
            }

            // Try to access as a property
            var prop = GetPropertyCaseInsensitive(item, attributeName);
            // Properties are matched through GetPropertyCaseInsensitive, so "name" finds Name.
            if (prop != null && prop.CanRead)
            {
                return prop.GetValue(item);
            }

            // Try to access as a method (for getter methods)
            var method = item.GetType().GetMethod(attributeName);
            // Unlike the property search, GetMethod matches the method name exactly in case, and
            // only a method without parameters is called.
            if (method != null && method.GetParameters().Length == 0)
            {
                return method.Invoke(item, Array.Empty<object>());
            }

            return null;
        }

        /// <summary>
        /// Two nulls count as equal, one null does not match anything, and otherwise Equals on the
        /// first value decides, with no type conversion.
        /// </summary>
        private static bool ObjectEquals(object a, object b)
        {
            if (a == null && b == null) return true;
            if (a == null || b == null) return false;
            return a.Equals(b);
        }

        /// <summary>
        /// Answers whether value appears in testValue; a null on either side gives false.
        /// </summary>
        private static bool IsIn(object value, object testValue)
        {
            if (value == null || testValue == null) return false;

            // The dictionary check comes first, so only keys are tested: "a" is in {"a": 1}, while
            // 1 is not.
            if (testValue is IDictionary dict)
                return dict.Contains(value);

            // Other sequences are scanned element by element using each element's Equals.
            if (testValue is IEnumerable enumerable)
            {
                foreach (var item in enumerable)
                {
                    // Only the test value is searched, so "in" asks whether the test value
                    // collection holds the attribute value. A string test value is enumerated as
                    // chars, so a string attribute never matches it.
                    if (item != null && item.Equals(value))
                        return true;
                }
            }

            // A test value that is neither a dictionary nor a sequence, such as a number, contains
            // nothing.
            return false;
        }

        /// <summary>
        /// Declared partial so the GeneratedRegex attribute can supply its body, which is why the
        /// class itself is partial. The lazy "&lt;.*?&gt;" pattern ends each match at the first
        /// '&gt;' after a '&lt;'.
        /// </summary>
        [GeneratedRegex("<.*?>")]
        private static partial Regex TagsRegex();
    }

}
