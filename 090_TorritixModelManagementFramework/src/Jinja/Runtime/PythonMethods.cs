using System.Collections;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

/// <summary>
/// The Python string and dict methods that chat templates call and .NET does not have under the
/// same name: lower, upper, title, capitalize, split, count, find, format and join on strings,
/// get, keys and values on mappings.
/// </summary>
internal static class PythonMethods
{
    public static bool TryCall(object? obj, string name, Func<object?[]> evaluateArguments, out object? result)
    {
        result = null;
        switch (obj)
        {
            case string s:
                switch (name.ToLowerInvariant())
                {
                    case "lower": result = s.ToLowerInvariant(); return true;
                    case "upper": result = s.ToUpperInvariant(); return true;
                    case "title": result = Regex.Replace(s.ToLowerInvariant(), @"(?<![\p{L}\p{N}])\p{Ll}", m => m.Value.ToUpperInvariant()); return true;
                    case "capitalize": result = s.Length == 0 ? s : char.ToUpperInvariant(s[0]) + s[1..].ToLowerInvariant(); return true;
                    case "split": result = Split(s, evaluateArguments()); return true;
                    case "count": result = Count(s, evaluateArguments()[0]?.ToString() ?? ""); return true;
                    case "find": result = s.IndexOf(evaluateArguments()[0]?.ToString() ?? "", StringComparison.Ordinal); return true;
                    case "format": result = Format(s, evaluateArguments()); return true;
                    case "join": result = string.Join(s, ((IEnumerable?)evaluateArguments()[0] ?? Array.Empty<object>()).Cast<object?>()); return true;
                }
                return false;

            case IDictionary dictionary:
                switch (name.ToLowerInvariant())
                {
                    case "get":
                        var args = evaluateArguments();
                        result = args[0] != null && dictionary.Contains(args[0]!) ? dictionary[args[0]!] : args.Length > 1 ? args[1] : null;
                        return true;
                    case "keys": result = dictionary.Keys.Cast<object?>().ToList(); return true;
                    case "values": result = dictionary.Values.Cast<object?>().ToList(); return true;
                }
                return false;
        }
        return false;
    }

    /// <summary>
    /// split() cuts at runs of whitespace and drops empty parts; split(sep) cuts at each sep;
    /// maxsplit limits the number of cuts.
    /// </summary>
    private static List<object?> Split(string s, object?[] args)
    {
        var separator = args.Length > 0 ? args[0]?.ToString() : null;
        var maxSplit = args.Length > 1 ? Convert.ToInt32(args[1], CultureInfo.InvariantCulture) : -1;
        var count = maxSplit < 0 ? int.MaxValue : maxSplit + 1;
        var parts = separator == null
            ? s.Trim().Split((char[]?)null, count, StringSplitOptions.RemoveEmptyEntries)
            : s.Split(separator, count);
        return parts.Cast<object?>().ToList();
    }

    private static int Count(string s, string part)
    {
        if (part.Length == 0)
        {
            return s.Length + 1;
        }
        var count = 0;
        for (var i = s.IndexOf(part, StringComparison.Ordinal); i >= 0; i = s.IndexOf(part, i + part.Length, StringComparison.Ordinal))
        {
            count++;
        }
        return count;
    }

    /// <summary>
    /// Fills "{}" fields in order and "{0}", "{1}" by position.
    /// </summary>
    private static string Format(string s, object?[] args)
    {
        var next = 0;
        return Regex.Replace(s, @"\{(\d*)\}", m => args[m.Groups[1].Length == 0 ? next++ : int.Parse(m.Groups[1].Value)]?.ToString() ?? "None");
    }
}
