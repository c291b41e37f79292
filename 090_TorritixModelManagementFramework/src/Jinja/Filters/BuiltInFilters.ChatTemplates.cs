using System.Collections;
using System.Text;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Filters
{
    /// <summary>
    /// The Jinja filters that chat templates use besides the ones above: rejectattr, select,
    /// reject, indent, dictsort, max and min.
    /// </summary>
    internal static partial class BuiltInFilters
    {
        private static void AddChatTemplateFilters(Dictionary<string, IFilter> filters)
        {
            // The items selectattr would keep are left out, in their order.
            filters["rejectattr"] = new DelegateFilter((context, args, kwargs) =>
            {
                var selected = (IList)filters["selectattr"].Apply(context, args, kwargs);
                return args[0] is IEnumerable items
                    ? items.Cast<object>().Where(item => item != null && !selected.Contains(item)).ToList()
                    : new List<object>();
            });

            filters["select"] = new DelegateFilter((context, args, kwargs) => SelectByTest(context, args, true));
            filters["reject"] = new DelegateFilter((context, args, kwargs) => SelectByTest(context, args, false));

            // indent(width=4, first=false, blank=false): indents every line but the first, and
            // leaves blank lines alone unless blank is true.
            filters["indent"] = new DelegateFilter((context, args, kwargs) =>
            {
                var text = args[0]?.ToString() ?? "";
                var width = Argument(args, kwargs, 1, "width", (object)4);
                var first = IsTruthy(Argument(args, kwargs, 2, "first", (object)false));
                var blank = IsTruthy(Argument(args, kwargs, 3, "blank", (object)false));
                var prefix = width as string ?? new string(' ', (int)ToNumber(width));
                var lines = text.Split('\n');
                for (var i = 0; i < lines.Length; i++)
                {
                    if ((i > 0 || first) && (blank || lines[i].Trim().Length > 0))
                    {
                        lines[i] = prefix + lines[i];
                    }
                }
                return string.Join("\n", lines);
            }, false, true);

            // dictsort(case_sensitive=false, by='key', reverse=false): the (key, value) pairs of a
            // mapping in sorted order.
            filters["dictsort"] = new DelegateFilter((context, args, kwargs) =>
            {
                var caseSensitive = IsTruthy(Argument(args, kwargs, 1, "case_sensitive", (object)false));
                var byValue = Argument(args, kwargs, 2, "by", (object)"key")?.ToString() == "value";
                var reverse = IsTruthy(Argument(args, kwargs, 3, "reverse", (object)false));
                var pairs = ((IEnumerable)filters["items"].Apply(context, [args[0]], new())).Cast<KeyValuePair>().ToList();
                pairs.Sort((a, b) => CompareValues(byValue ? a.Value : a.Key, byValue ? b.Value : b.Key, caseSensitive));
                if (reverse)
                {
                    pairs.Reverse();
                }
                return pairs;
            });

            filters["max"] = new DelegateFilter((context, args, kwargs) => Extreme(args, kwargs, 1));
            filters["min"] = new DelegateFilter((context, args, kwargs) => Extreme(args, kwargs, -1));
        }

        /// <summary>
        /// select/reject: keeps the items that pass (or fail) the named test, e.g.
        /// select('odd') or select('equalto', 2); without a test name, truthiness decides.
        /// </summary>
        private static object SelectByTest(RenderContext context, object[] args, bool keep)
        {
            if (args[0] is not IEnumerable items)
            {
                return new List<object>();
            }
            var testName = args.Length > 1 ? args[1]?.ToString() : null;
            ITest test = null;
            if (testName != null && !context.Environment.Tests.TryGetValue(testName, out test))
            {
                throw new Exception($"Unknown test: {testName}");
            }
            return items.Cast<object>()
                .Where(item => (test == null ? IsTruthy(item) : test.Test(context, [item, .. args.Skip(2)])) == keep)
                .ToList();
        }

        /// <summary>
        /// The largest (sign 1) or smallest (sign -1) item, optionally by attribute; Undefined for
        /// an empty sequence.
        /// </summary>
        private static object Extreme(object[] args, Dictionary<string, object> kwargs, int sign)
        {
            var caseSensitive = IsTruthy(Argument(args, kwargs, 1, "case_sensitive", (object)false));
            var attribute = Argument(args, kwargs, 2, "attribute", (object)null)?.ToString();
            object best = Undefined.Instance;
            foreach (var item in args[0] as IEnumerable ?? Array.Empty<object>())
            {
                if (best is Undefined ||
                    sign * CompareValues(attribute == null ? item : GetAttributeValue(item, attribute),
                        attribute == null ? best : GetAttributeValue(best, attribute), caseSensitive) > 0)
                {
                    best = item;
                }
            }
            return best;
        }

        /// <summary>
        /// A filter argument given by keyword or at its position after the filtered value.
        /// </summary>
        private static object Argument(object[] args, Dictionary<string, object> kwargs, int position, string name, object defaultValue) =>
            kwargs.TryGetValue(name, out var value) ? value : args.Length > position ? args[position] : defaultValue;

        /// <summary>
        /// Turns compact JSON into the form Python's json.dumps writes: a space after each
        /// separating comma and colon outside strings.
        /// </summary>
        private static string WithPythonSeparators(string json)
        {
            var result = new StringBuilder(json.Length + json.Length / 8);
            var inString = false;
            for (var i = 0; i < json.Length; i++)
            {
                var c = json[i];
                result.Append(c);
                if (inString)
                {
                    if (c == '\\')
                    {
                        result.Append(json[++i]);
                    }
                    else if (c == '"')
                    {
                        inString = false;
                    }
                }
                else if (c == '"')
                {
                    inString = true;
                }
                else if (c == ',' || c == ':')
                {
                    result.Append(' ');
                }
            }
            return result.ToString();
        }
    }
}
