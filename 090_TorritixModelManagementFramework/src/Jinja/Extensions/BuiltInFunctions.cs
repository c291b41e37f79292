using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Collections;
using System.Text.RegularExpressions;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Extensions
{
    /// <summary>
    /// Internal class that provides built-in global functions for the template engine.
    /// </summary>
    internal static class BuiltInFunctions
    {
        /// <summary>
        /// Returns a dictionary of all built-in global functions.
        /// </summary>
        /// <returns>Dictionary of built-in global functions.</returns>
        public static Dictionary<string, IGlobalFunction> GetAll()
        {
            // Lookup ignores case, so a template calling RANGE or Range reaches the same function.
            return new Dictionary<string, IGlobalFunction>(StringComparer.OrdinalIgnoreCase)
            {
                ["range"] = new DelegateFunction((context, args, kwargs) =>
                {
                    context.Environment.Configuration.Log?.Debug($"range function called with {args.Length} args and {kwargs.Count} kwargs");
                    
                    // Log all arguments for debugging
                    for (int i = 0; i < args.Length; i++)
                    {
                        context.Environment.Configuration.Log?.Debug($"range arg[{i}] = {args[i]} ({args[i]?.GetType().Name ?? "null"})");
                    }
                    foreach (var kvp in kwargs)
                    {
                        context.Environment.Configuration.Log?.Debug($"range kwarg {kvp.Key} = {kvp.Value}");
                    }
                    
                    // Process potential list arguments by getting the last value
                    // This handles the case of range(value + 1) | last, where 'last' extracts the last value
                    object[] processedArgs = new object[args.Length];
                    // A list or other sequence argument is reduced to its last item, e.g.
                    // range([2, 5]) behaves as range(5). An empty list falls through to the
                    // IEnumerable branch and becomes null, which ConvertToInt then turns into the
                    // default.
                    for (int i = 0; i < args.Length; i++)
                    {
                        // If the arg is a collection and might be a result of a filter chain
                        if (args[i] is IList list && list.Count > 0)
                        {
                            // Take the last value in the list which is likely what we want
                            processedArgs[i] = list[list.Count - 1];
                        }
                        else if (args[i] is IEnumerable enumerable && !(args[i] is string))
                        {
                            // Handle IEnumerable that's not a string (strings are also IEnumerable)
                            object lastValue = null;
                            // A non-list sequence is read to the end to reach its last item, so
                            // this consumes it.
                            foreach (var item in enumerable)
                            {
                                lastValue = item;
                            }
                            processedArgs[i] = lastValue;
                        }
                        else
                        {
                            processedArgs[i] = args[i];
                        }
                    }
                    
                    // Handle undefined values gracefully with defaults
                    object[] intArgs = processedArgs.Select(arg => 
                        arg is Undefined ? (object)0 : arg).ToArray();
                    
                    // Set defaults
                    int startVal = 0;
                    int stopVal = 0;
                    int stepVal = 1;
                    
                    // Handle different argument configurations
                    if (intArgs.Length == 1)
                    {
                        // range(stop)
                        stopVal = ConvertToInt(intArgs[0], 0);
                        context.Environment.Configuration.Log?.Debug($"range with 1 arg: stop={stopVal}");
                    }
                    else if (intArgs.Length >= 2)
                    {
                        // range(start, stop) or range(start, stop, step)
                        startVal = ConvertToInt(intArgs[0], 0);
                        stopVal = ConvertToInt(intArgs[1], 0);
                        context.Environment.Configuration.Log?.Debug($"range with multiple args: start={startVal}, stop={stopVal}");
                        
                        // A step keyword overrides the third positional value; any fourth or later
                        // positional value is ignored.
                        if (intArgs.Length >= 3 && !kwargs.ContainsKey("step"))
                        {
                            stepVal = ConvertToInt(intArgs[2], 1);
                            context.Environment.Configuration.Log?.Debug($"range using positional step: {stepVal}");
                        }
                    }
                    
                    // Handle keyword arguments
                    if (kwargs.TryGetValue("start", out object startKw))
                    {
                        // Keyword values are applied after the positional ones, so start=, stop=
                        // and step= win over positional values.
                        startVal = ConvertToInt(startKw, 0);
                        context.Environment.Configuration.Log?.Debug($"range using kwarg start: {startVal}");
                    }
                    
                    if (kwargs.TryGetValue("stop", out object stopKw))
                    {
                        stopVal = ConvertToInt(stopKw, 0);
                        context.Environment.Configuration.Log?.Debug($"range using kwarg stop: {stopVal}");
                    }
                    
                    if (kwargs.TryGetValue("step", out object stepKw))
                    {
                        stepVal = ConvertToInt(stepKw, 1);
                        context.Environment.Configuration.Log?.Debug($"range using kwarg step: {stepVal}");
                    }
                    
                    // Make sure step is never 0 to avoid infinite loops
                    if (stepVal == 0)
                    {
                        context.Environment.Configuration.Log?.Debug("range step is zero, defaulting to 1");
                        // A zero step would leave the loop index fixed, so it is replaced with 1,
                        // e.g. range(0, 3, 0) gives [0, 1, 2].
                        stepVal = 1;
                    }
                    
                    // Create array with correct values
                    List<int> result = new List<int>();
                    
                    // Generate range values based on step
                    if (stepVal > 0)
                    {
                        context.Environment.Configuration.Log?.Debug($"range positive step loop: start={startVal}, stop={stopVal}, step={stepVal}");
                        // Start at or beyond stop gives an empty list, e.g. range(5, 2) is [].
                        for (int i = startVal; i < stopVal; i += stepVal)
                        {
                            result.Add(i);
                        }
                    }
                    else if (stepVal < 0)
                    {
                        context.Environment.Configuration.Log?.Debug($"range negative step loop: start={startVal}, stop={stopVal}, step={stepVal}");
                        // The index counts down while it stays above stop, e.g. range(5, 0, -2)
                        // gives [5, 3, 1].
                        for (int i = startVal; i > stopVal; i += stepVal)
                        {
                            result.Add(i);
                        }
                    }
                    
                    context.Environment.Configuration.Log?.Debug($"range returning {result.Count} elements: [{string.Join(", ", result)}]");
                    return result;
                }),

                ["dict"] = new DelegateFunction((context, args, kwargs) =>
                {
                    var dict = new Dictionary<string, object>();
                    
                    // Process any positional arguments (key-value pairs)
                    if (args.Length >= 2)
                    {
                        // Arguments are read as key, value pairs; an odd trailing argument has no
                        // value and is dropped, e.g. dict("a", 1, "b") gives {a: 1}.
                        for (int i = 0; i < args.Length - 1; i += 2)
                        {
                            if (i + 1 < args.Length)
                            {
                                // A null key becomes the empty string, and a repeated key keeps
                                // its last value.
                                string key = args[i]?.ToString() ?? string.Empty;
                                dict[key] = args[i + 1];
                            }
                        }
                    }
                    
                    // Process keyword arguments
                    foreach (var kwarg in kwargs)
                    {
                        // Keyword arguments are applied after the positional pairs, so a keyword
                        // replaces a positional entry with the same key.
                        dict[kwarg.Key] = kwarg.Value;
                    }
                    
                    return new FormattableDictionary<string, object>(dict);
                }),

                ["list"] = new DelegateFunction((context, args, kwargs) =>
                {
                    if (args.Length == 0)
                    {
                        return new List<object>();
                    }
                    
                    // If the argument is a string, convert to a list of chars
                    if (args[0] is string str)
                    {
                        // Each character becomes its own one-character string, e.g. list("ab")
                        // gives ["a", "b"].
                        return str.Select(c => (object)c.ToString()).ToList();
                    }
                    
                    // If the argument is an enumerable, convert to a list
                    if (args[0] is IEnumerable enumerable)
                    {
                        // Only the first argument is used; the rest are ignored.
                        return enumerable.Cast<object>().ToList();
                    }
                    
                    // Otherwise, return a list with a single item
                    return new List<object> { args[0] };
                }),

                ["tuple"] = new DelegateFunction((context, args, kwargs) =>
                {
                    if (args.Length == 0)
                    {
                        return new object[0];
                    }
                    
                    // If the argument is an enumerable, convert to an array
                    if (args[0] is IEnumerable enumerable && !(args[0] is string))
                    {
                        // A string is not split here, unlike list, so tuple("ab") gives a one-item
                        // tuple holding "ab".
                        return enumerable.Cast<object>().ToArray();
                    }
                    
                    // Otherwise, return a tuple with a single item
                    return new object[] { args[0] };
                }),

                ["set"] = new DelegateFunction((context, args, kwargs) =>
                {
                    if (args.Length == 0)
                    {
                        return new HashSet<object>();
                    }
                    
                    // If the argument is an enumerable, convert to a set
                    if (args[0] is IEnumerable enumerable && !(args[0] is string))
                    {
                        // The set uses the default equality, so strings differing only in case
                        // stay as separate items.
                        return new HashSet<object>(enumerable.Cast<object>());
                    }
                    
                    // Otherwise, return a set with a single item
                    return new HashSet<object> { args[0] };
                }),

                ["namespace"] = new DelegateFunction((context, args, kwargs) =>
                {
                    // An ExpandoObject allows members to be added and reassigned later, for
                    // example when the template sets a new attribute.
                    var ns = new ExpandoObject();
                    var nsDict = (IDictionary<string, object>)ns;
                    
                    // Handle keyword arguments
                    foreach (var kwarg in kwargs)
                    {
                        nsDict[kwarg.Key] = kwarg.Value;
                    }
                    
                    return ns;
                }),

                ["cycler"] = new DelegateFunction((context, args, kwargs) =>
                {
                    var items = args.ToList();
                    if (items.Count == 0)
                    {
                        // A cycler with nothing to cycle over fails at creation time rather than
                        // on first use.
                        throw new ArgumentException("cycler requires at least one argument");
                    }
                    
                    return new Cycler(items);
                }),

                ["joiner"] = new DelegateFunction((context, args, kwargs) =>
                {
                    // A missing or null separator falls back to ", ".
                    string separator = args.Length > 0 ? args[0]?.ToString() ?? ", " : ", ";
                    return new Joiner(separator);
                }),

                ["lipsum"] = new DelegateFunction((context, args, kwargs) =>
                {
                    // Convert.ToInt32 throws on values it cannot convert, and that exception is
                    // not caught here.
                    int n = args.Length > 0 ? Convert.ToInt32(args[0]) : 5;
                    bool html = kwargs.TryGetValue("html", out var htmlValue) && 
                                htmlValue is bool htmlBool && htmlBool;
                    
                    // Min and max word counts per paragraph
                    int min = kwargs.TryGetValue("min", out var minValue) 
                        ? Convert.ToInt32(minValue) 
                        : 20;
                    
                    // If min is greater than max + 1, random.Next throws
                    // ArgumentOutOfRangeException.
                    int max = kwargs.TryGetValue("max", out var maxValue) 
                        ? Convert.ToInt32(maxValue) 
                        : 100;
                    
                    string[] words = "Lorem ipsum dolor sit amet, consectetur adipiscing elit, sed do eiusmod tempor incididunt ut labore et dolore magna aliqua. Ut enim ad minim veniam, quis nostrud exercitation ullamco laboris nisi ut aliquip ex ea commodo consequat. Duis aute irure dolor in reprehenderit in voluptate velit esse cillum dolore eu fugiat nulla pariatur. Excepteur sint occaecat cupidatat non proident, sunt in culpa qui officia deserunt mollit anim id est laborum."
                        .Split(' ');
                    
                    Random random = new Random();
                    List<string> paragraphs = new List<string>();
                    
                    for (int i = 0; i < n; i++)
                    {
                        // The upper bound of Next is exclusive, so max + 1 makes max itself
                        // reachable, e.g. min 20 and max 100 give 20 to 100 words.
                        int wordCount = random.Next(min, max + 1);
                        List<string> paragraphWords = new List<string>();
                        
                        for (int j = 0; j < wordCount; j++)
                        {
                            // Words repeat from the start of the text in order, so only the length
                            // of each paragraph varies.
                            paragraphWords.Add(words[j % words.Length]);
                        }
                        
                        string paragraph = string.Join(" ", paragraphWords);
                        if (i == 0)
                        {
                            // Only the first paragraph is capitalised. A word count of zero makes
                            // the paragraph empty, and then paragraph[0] throws.
                            paragraph = char.ToUpper(paragraph[0]) + paragraph.Substring(1);
                        }
                        paragraph += ".";
                        
                        paragraphs.Add(paragraph);
                    }
                    
                    string result = html 
                        ? string.Join("\n\n", paragraphs.Select(p => $"<p>{p}</p>"))
                        : string.Join("\n\n", paragraphs);
                    
                    // If HTML is true, return SafeString
                    if (html)
                    {
                        // The HTML form is wrapped as markup so that autoescaping leaves its
                        // paragraph tags alone.
                        return new MarkupSafe(result);
                    }
                    
                    return result;
                }),
                
                ["strftime_now"] = new DelegateFunction((context, args, kwargs) =>
                {
                    // Get the format string - defaults to ISO 8601 format
                    string formatStr = args.Length > 0 
                        ? args[0]?.ToString() 
                        : "%Y-%m-%d %H:%M:%S";
                    
                    // If format string is null or empty, use a reasonable default
                    if (string.IsNullOrEmpty(formatStr))
                    {
                        // An explicit null or empty format uses the same default as no argument at
                        // all.
                        formatStr = "%Y-%m-%d %H:%M:%S";
                    }
                    
                    // Check for timezone specification
                    string timezone = kwargs.TryGetValue("tz", out object tzValue)
                        ? tzValue?.ToString()
                        : null;
                    
                    // Get current time (with timezone if specified)
                    DateTime now = timezone != null 
                        ? GetTimeInTimezone(timezone) 
                        : DateTime.Now;
                    
                    // Format the date/time using the format string
                    try
                    {
                        // Convert Python strftime format to .NET acceptable format
                        // Note: This is a simplified conversion and won't cover all strftime formats
                        string netFormat = ConvertStrftimeToDateTimeFormat(formatStr);
                        // The converted pattern is formatted with the current culture, so month
                        // and day names and the AM/PM text follow that culture.
                        return now.ToString(netFormat);
                    }
                    catch (FormatException)
                    {
                        // If format conversion fails, log and use default format
                        context.Environment.Configuration.Log?.Debug($"strftime_now: Invalid format string '{formatStr}', using default");
                        // The fallback gives the same layout as the default strftime pattern.
                        return now.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                }),

                // Chat templates call raise_exception(message) to refuse input they do not accept,
                // e.g. roles that do not alternate. Rendering stops with that message.
                ["raise_exception"] = new DelegateFunction((context, args, kwargs) =>
                    throw new Exceptions.JinjaException(args.FirstOrDefault()?.ToString() ?? "raise_exception was called"))
            };
        }
        
        /// <summary>
        /// Helper method to convert values to integers with a default value for undefined values
        /// </summary>
        private static int ConvertToInt(object value, int defaultValue)
        {
            // Null and Undefined give the default that was passed in, so range(Undefined) is
            // treated as range(0).
            if (value == null || value is Undefined)
                return defaultValue;
                
            // Any conversion failure, such as an unparsable string, gives the default instead of
            // failing the render.
            try
            {
                if (value is int intValue)
                    return intValue;
                    
                // A double is truncated toward zero, e.g. 2.9 gives 2 and -2.9 gives -2.
                if (value is double doubleValue)
                    return (int)doubleValue;
                    
                if (value is bool boolValue)
                    return boolValue ? 1 : 0;
                
                return Convert.ToInt32(value);
            }
            catch
            {
                return defaultValue;
            }
        }
        
        /// <summary>
        /// Gets the current time in the specified timezone
        /// </summary>
        /// <param name="timezone">Timezone ID (e.g., "UTC", "America/New_York", "Europe/London")</param>
        /// <returns>Current DateTime in the specified timezone</returns>
        private static DateTime GetTimeInTimezone(string timezone)
        {
            try
            {
                // Try to get timezone by ID
                TimeZoneInfo tzInfo = TimeZoneInfo.FindSystemTimeZoneById(timezone);
                // The result is a wall-clock time whose Kind is not Local, so a later zzz format
                // does not describe the requested zone.
                return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tzInfo);
            }
            catch
            {
                // Fall back to common mappings if direct lookup fails
                string mappedTimezone = MapTimezone(timezone);
                // An unknown zone name silently gives the machine's local time rather than an
                // error.
                if (mappedTimezone != null)
                {
                    try
                    {
                        TimeZoneInfo tzInfo = TimeZoneInfo.FindSystemTimeZoneById(mappedTimezone);
                        return TimeZoneInfo.ConvertTimeFromUtc(DateTime.UtcNow, tzInfo);
                    }
                    catch
                    {
                        // If all else fails, return local time
                        return DateTime.Now;
                    }
                }
                
                // If no mapping exists, return local time
                return DateTime.Now;
            }
        }
        
        /// <summary>
        /// Maps common timezone identifiers to .NET timezone IDs
        /// </summary>
        private static string MapTimezone(string timezone)
        {
            // Common timezone mappings
            Dictionary<string, string> mappings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
            {
                ["UTC"] = "UTC",
                ["GMT"] = "GMT Standard Time",
                ["EST"] = "Eastern Standard Time",
                ["CST"] = "Central Standard Time",
                ["MST"] = "Mountain Standard Time",
                ["PST"] = "Pacific Standard Time",
                ["America/New_York"] = "Eastern Standard Time",
                ["America/Chicago"] = "Central Standard Time",
                ["America/Denver"] = "Mountain Standard Time",
                ["America/Los_Angeles"] = "Pacific Standard Time",
                ["Europe/London"] = "GMT Standard Time",
                ["Europe/Paris"] = "Romance Standard Time",
                ["Europe/Berlin"] = "W. Europe Standard Time",
                ["Asia/Tokyo"] = "Tokyo Standard Time",
                ["Australia/Sydney"] = "AUS Eastern Standard Time"
            };
            
            // A null timezone would throw here, but the only caller passes a non-null value.
            return mappings.TryGetValue(timezone, out string mapped) ? mapped : null;
        }
        
        /// <summary>
        /// Converts Python strftime format codes to .NET DateTime format codes
        /// </summary>
        private static string ConvertStrftimeToDateTimeFormat(string strftimeFormat)
        {
            // This is a simplified conversion that handles common cases
            Dictionary<string, string> conversions = new Dictionary<string, string>
            {
                // Year formats
                ["%Y"] = "yyyy", // 4-digit year (2023)
                ["%y"] = "yy",   // 2-digit year (23)
                
                // Month formats
                ["%m"] = "MM",   // zero-padded month (01-12)
                ["%B"] = "MMMM", // full month name (January)
                ["%b"] = "MMM",  // abbreviated month name (Jan)
                
                // Day formats
                ["%d"] = "dd",   // zero-padded day (01-31)
                
                // Hour formats
                ["%H"] = "HH",   // hour in 24h format (00-23)
                ["%I"] = "hh",   // hour in 12h format (01-12)
                
                // Minute and second formats
                ["%M"] = "mm",   // zero-padded minute (00-59)
                ["%S"] = "ss",   // zero-padded second (00-59)
                
                // AM/PM format
                ["%p"] = "tt",   // AM or PM
                
                // Weekday formats
                ["%A"] = "dddd", // full weekday name (Monday)
                ["%a"] = "ddd",  // abbreviated weekday name (Mon)
                ["%w"] = "",     // weekday as decimal (0-6) - no direct equivalent
                
                // Day of year
                ["%j"] = "",     // day of year (001-366) - no direct equivalent
                
                // Week number
                ["%U"] = "",     // week number with Sunday as first day (00-53) - no direct equivalent
                ["%W"] = "",     // week number with Monday as first day (00-53) - no direct equivalent
                
                // Common combinations
                ["%c"] = "F",    // locale's appropriate date and time representation
                ["%x"] = "d",    // locale's appropriate date representation
                ["%X"] = "T",    // locale's appropriate time representation
                
                // Timezone
                ["%Z"] = "zzz",  // time zone name
                ["%z"] = "zzz",  // time zone offset from UTC
                
                // Literal %
                ["%%"] = "%"     // literal % character
            };
            
            // The format is read left to right; each code is converted once and every other
            // character is escaped so .NET treats it as literal text.
            var builder = new System.Text.StringBuilder();
            for (int i = 0; i < strftimeFormat.Length; i++)
            {
                char c = strftimeFormat[i];
                if (c == '%' && i + 1 < strftimeFormat.Length)
                {
                    string code = strftimeFormat.Substring(i, 2);
                    if (conversions.TryGetValue(code, out string mapped) && !string.IsNullOrEmpty(mapped))
                    {
                        builder.Append(code == "%%" ? "\\%" : mapped);
                        i++;
                        continue;
                    }
                    char next = strftimeFormat[i + 1];
                    // Codes with no conversion, or mapped to an empty string, are unsupported.
                    if ((next >= 'a' && next <= 'z') || (next >= 'A' && next <= 'Z'))
                    {
                        throw new FormatException("Unsupported strftime format string: " + strftimeFormat);
                    }
                }
                builder.Append('\\').Append(c);
            }
            string result = builder.ToString();
            
            // Check if any format codes remain that we couldn't convert
            if (Regex.IsMatch(result, @"%[a-zA-Z]"))
            {
                // The caller catches this and falls back to the default layout.
                throw new FormatException("Unsupported strftime format string: " + strftimeFormat);
            }
            
            return result;
        }
    }
}
