/*
 * Evaluates and renders a parsed Jinja template tree. Every node derives from AstNode, which
 * supplies a source position, a walk over child nodes and a shared truthiness test; expression
 * nodes override Evaluate and statement-like nodes override Render against a RenderContext.
 * AttributeNode resolves a member on whatever value its object expression yields. It tries
 * dictionaries, then dynamic binding, then public reflection, and returns the environment's
 * Undefined when nothing matches. BinaryOpNode evaluates both operands and then picks arithmetic,
 * comparison, logical, concatenation or membership helpers by the operator text, coercing values
 * loosely in the manner of Python. BlockDefNode pushes a named block context while its body
 * renders and applies whitespace trimming before and after it; the configured VariableRenamer lets
 * template names match renamed keys and members, ignoring case.
 */
namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Dynamic;
    using System.Reflection;
    using Microsoft.CSharp.RuntimeBinder;
    using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

    /// <summary>
    /// Base class for all AST nodes.
    /// </summary>
    internal abstract class AstNode
    {
        /// <summary>
        /// Renders this node to the output.
        /// </summary>
        public abstract void Render(RenderContext context);

        /// <summary>
        /// Line number in source where this node appears.
        /// </summary>
        public int Line { get; set; }

        /// <summary>
        /// Column number in source where this node appears.
        /// </summary>
        public int Column { get; set; }

        /// <summary>
        /// Leaves Line and Column at 0, so a node built this way reports position 0,0.
        /// </summary>
        protected AstNode() { }

        /// <summary>
        /// Stores the position that derived constructors such as AttributeNode and BinaryOpNode
        /// pass down.
        /// </summary>
        protected AstNode(int line, int column)
        {
            Line = line;
            Column = column;
        }

        /// <summary>
        /// Gets the child nodes of this node.
        /// </summary>
        public virtual IEnumerable<AstNode> GetChildren()
        {
            // Leaf nodes have no children, so the default yields an empty sequence; derived types
            // that hold subnodes must override it to expose them.
            yield break;
        }

        /// <summary>
        /// Evaluates the node to produce a value (for expression contexts).
        /// </summary>
        public virtual object? Evaluate(RenderContext context)
        {
            // Nodes that only render keep this default, so using one where a value is needed fails
            // with its runtime type name in the message; BlockDefNode overrides it.
            throw new NotSupportedException($"Node type {this.GetType().Name} cannot be evaluated");
        }

        /// <summary>
        /// Tests the truthiness of the evaluated value.
        /// </summary>
        public virtual bool TestTruth(RenderContext context)
        {
            // Goes through Evaluate, so for a node type without an Evaluate override this throws
            // NotSupportedException rather than returning false.
            return AstNode.IsTruthy(this.Evaluate(context));
        }

        /// <summary>
        /// Determines if a value is truthy in Jinja2 semantics.
        /// </summary>
        public static bool IsTruthy(object? value)
        {
            // Order matters here: null and Undefined are false before any type test, and strings
            // are checked before the IEnumerable branch, so an empty string is false while "0" is
            // true.
            if (value == null || value is Undefined)
                return false;

            if (value is bool b)
                return b;

            if (value is int i)
                return i != 0;

            if (value is long l)
                return l != 0;

            // NaN counts as false along with zero, so 0.0 and double.NaN are falsy while -0.5 is
            // truthy.
            if (value is double d)
                return d != 0 && !double.IsNaN(d);

            if (value is float f)
                return f != 0 && !float.IsNaN(f);

            if (value is decimal dec)
                return dec != 0;

            if (value is string s)
                return !string.IsNullOrEmpty(s);

            // An ICollection reports its count without being enumerated. Other sequences fall to
            // the next branch, where Any stops after the first element, so an empty lazy sequence
            // is false.
            if (value is System.Collections.ICollection coll)
                return coll.Count > 0;

            if (value is System.Collections.IEnumerable enumerable)
                return enumerable.Cast<object>().Any();

            // Everything else is truthy, including arbitrary objects and numeric types not tested
            // above, such as short.
            return true;
        }
    }

    /// <summary>
    /// Attribute access node: object.attribute or object["attribute"].
    /// </summary>
    internal class AttributeNode : ExpressionNode
    {
        public AttributeNode(ExpressionNode obj, string attributeName, int line, int column)
            : base(line, column)
        {
            // Both parts are required, so a null object expression or name fails at construction
            // rather than at render time.
            Object = obj ?? throw new ArgumentNullException(nameof(obj));
            AttributeName = attributeName ?? throw new ArgumentNullException(nameof(attributeName));
        }

        public ExpressionNode Object { get; }
        public string AttributeName { get; }

        public override object? Evaluate(RenderContext context)
        {
            var obj = this.Object.Evaluate(context);
            // A null target yields the environment's Undefined rather than an exception.
            if (obj == null)
                return context.Environment.Undefined;

            // Object keys are matched by their ToString text, so a key 1 matches the name "1". The
            // scan is linear and returns the first match.
            var dict = obj as System.Collections.Generic.Dictionary<object, object>;
            if (dict != null)
            {
                foreach (var key in dict.Keys)
                {
                    if (key?.ToString() == this.AttributeName)
                    {
                        return dict[key];
                    }
                }
            }
            else if (obj is System.Collections.Generic.IDictionary<string, object> dictionary)
            {
                // Exact lookup comes first, using the dictionary's own comparer; only on a miss
                // are the keys renamed and compared ignoring case.
                if (dictionary.TryGetValue(this.AttributeName, out var dictValue))
                {
                    return dictValue;
                }

                // If VariableRenamer is set, normalize dictionary keys and check
                if (context.Environment.Configuration.VariableRenamer != null)
                {
                    foreach (var dictKey in dictionary.Keys)
                    {
                        // Each stored key is passed through the renamer and compared with the
                        // template name, so a key stored under another naming style can still be
                        // reached; the first renamed match wins.
                        var renamedKey = context.Environment.Configuration.VariableRenamer.Rename(dictKey);
                        if (string.Equals(renamedKey, this.AttributeName, StringComparison.OrdinalIgnoreCase))
                        {
                            return dictionary[dictKey];
                        }
                    }
                }
            }
            else if (obj is System.Collections.IDictionary nonGenericDict)
            {
                // Non-generic dictionaries: check if attribute name exists
                foreach (var key in nonGenericDict.Keys)
                {
                    if (key?.ToString() == this.AttributeName)
                    {
                        return nonGenericDict[key];
                    }
                }
            }

            // Handle dynamic objects: try using dynamic property access (check dynamic BEFORE reflection)
            if (obj is System.Dynamic.IDynamicMetaObjectProvider)
            {
                // The C# runtime binder performs the same member read as a dynamic property
                // access, with one argument info describing the receiver.
                var runtimeType = obj.GetType();
                var binder = Microsoft.CSharp.RuntimeBinder.Binder.GetMember(
                    Microsoft.CSharp.RuntimeBinder.CSharpBinderFlags.None,
                    this.AttributeName,
                    runtimeType,
                    new[] { Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfo.Create(
                        Microsoft.CSharp.RuntimeBinder.CSharpArgumentInfoFlags.None, null) });

                try
                {
                    var callSite = System.Runtime.CompilerServices.CallSite<Func<System.Runtime.CompilerServices.CallSite, object, object>>.Create(binder);
                    // Invoking the call site performs the bound read. Any binder failure, such as
                    // a missing member, is swallowed, and lookup goes on with reflection.
                    return callSite.Target(callSite, obj);
                }
                catch
                {
                    // Fall through to reflection if dynamic access fails
                }
            }

            // Dictionaries that missed, dynamic objects whose binding threw, and plain objects all
            // arrive here. So a missed key such as "count" on a dictionary can resolve to its
            // public Count property through the case-insensitive lookup.
            var type = obj.GetType();

            // IgnoreCase lets "name" reach a property Name; if several public properties differ
            // only by case, GetProperty throws AmbiguousMatchException out of Evaluate.
            var property = type.GetProperty(this.AttributeName,
                BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);

            if (property == null && context.Environment.Configuration.VariableRenamer != null)
            {
                // When no property matches by name, each public property name is renamed and
                // compared ignoring case, and the first match in reflection order is used.
                var allProps = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                foreach (var prop in allProps)
                {
                    var renamedPropName = context.Environment.Configuration.VariableRenamer.Rename(prop.Name);
                    if (string.Equals(renamedPropName, this.AttributeName, StringComparison.OrdinalIgnoreCase))
                    {
                        property = prop;
                        break;
                    }
                }
            }

            // Write-only properties are skipped, and lookup moves on to fields.
            if (property != null && property.CanRead)
            {
                try
                {
                    var value = property.GetValue(obj);
                    // Values read by reflection go through the context's renaming conversion,
                    // whereas dictionary and dynamic results are returned as stored.
                    return context.ConvertObjectWithRenaming(value);
                }
                catch
                {
                    // A getter that throws yields Undefined rather than failing the render.
                    return context.Environment.Undefined;
                }
            }

            // Fields are matched by name ignoring case only; the renamer is not consulted for
            // them.
            var field = type.GetField(this.AttributeName,
                BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public);

            if (field != null)
            {
                try
                {
                    var value = field.GetValue(obj);
                    return context.ConvertObjectWithRenaming(value);
                }
                catch
                {
                    return context.Environment.Undefined;
                }
            }

            // Only public instance methods with no parameters qualify. The result is a bound
            // delegate, so the value is the callable itself, not its return value.
            var method = type.GetMethod(this.AttributeName,
                BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public,
                null,
                System.Type.EmptyTypes,
                null);

            if (method != null)
            {
                try
                {
                    // A return type assignable to Func<object> builds a Func<object>; any other
                    // return type builds Func<T> for that type, so a method returning int becomes
                    // Func<int>. A void method makes MakeGenericType throw, and the catch turns
                    // that into Undefined.
                    return System.Delegate.CreateDelegate(
                        typeof(Func<object>).IsAssignableFrom(method.ReturnType) 
                            ? typeof(Func<object>)
                            : typeof(Func<>).MakeGenericType(method.ReturnType),
                        obj, method);
                }
                catch
                {
                    return context.Environment.Undefined;
                }
            }

            // Reached when no dictionary key, dynamic member, property, field or parameterless
            // method matched.
            return context.Environment.Undefined;
        }
    }

    /// <summary>
    /// Binary operation node: left op right.
    /// </summary>
    internal class BinaryOpNode : ExpressionNode
    {
        public BinaryOpNode(ExpressionNode left, string op, ExpressionNode right, int line, int column)
            : base(line, column)
        {
            // All three parts are required at construction.
            Left = left ?? throw new ArgumentNullException(nameof(left));
            Operator = op ?? throw new ArgumentNullException(nameof(op));
            Right = right ?? throw new ArgumentNullException(nameof(right));
        }

        public ExpressionNode Left { get; }
        public string Operator { get; }
        public ExpressionNode Right { get; }

        public override object? Evaluate(RenderContext context)
        {
            // Both operands are evaluated before dispatch, so "and" and "or" do not short-circuit:
            // the right side runs even when the left alone decides the result.
            var left = this.Left.Evaluate(context);
            var right = this.Right.Evaluate(context);

            // Two lists added give one list holding both, as in Python: [1] + [2] is [1, 2].
            if (this.Operator == "+" && left is System.Collections.IList firstList && right is System.Collections.IList secondList)
            {
                // Returns a new List<object?> and leaves both operand lists unchanged.
                return firstList.Cast<object?>().Concat(secondList.Cast<object?>()).ToList();
            }

            // For '+', use just the last element if the left operand is a non-empty list
            if (this.Operator == "+" && left is System.Collections.IList leftList && leftList.Count > 0)
            {
                // Any other "+" with a non-empty list on the left replaces that list by its last
                // element, so [1, 2] + 3 becomes 2 + 3, which gives 5.0.
                context.Environment.Configuration.Log?.Debug($"BinaryOpNode.Evaluate: Extracting from list: {leftList}, count: {leftList.Count}");
                left = leftList[leftList.Count - 1];
                context.Environment.Configuration.Log?.Debug($"BinaryOpNode.Evaluate: Extracted: {left}");
            }

            // The operator text is lower-cased, so "AND" or "NOT IN" also match. Arithmetic
            // results are doubles even for integer operands, and for "in" the right operand is
            // passed as the container.
            return this.Operator.ToLower() switch
            {
                "+" => BinaryOpNode.Add(left, right),
                "-" => BinaryOpNode.Subtract(left, right),
                "*" => BinaryOpNode.Multiply(left, right),
                "/" => BinaryOpNode.Divide(left, right),
                "//" => BinaryOpNode.IntDivide(left, right),
                "%" => BinaryOpNode.Modulo(left, right),
                "**" => BinaryOpNode.Power(left, right),
                "==" => BinaryOpNode.JinjaEquals(left, right),
                "!=" => !BinaryOpNode.JinjaEquals(left, right),
                "<" => BinaryOpNode.Compare(left, right) < 0,
                "<=" => BinaryOpNode.Compare(left, right) <= 0,
                ">" => BinaryOpNode.Compare(left, right) > 0,
                ">=" => BinaryOpNode.Compare(left, right) >= 0,
                "and" => BinaryOpNode.IsTruthy(left) ? right : left,
                "or" => BinaryOpNode.IsTruthy(left) ? left : right,
                "~" => BinaryOpNode.Concatenate(left, right),
                "in" => BinaryOpNode.Contains(context, right, left),
                "not in" => !BinaryOpNode.Contains(context, right, left),
                _ => throw new NotSupportedException("Unsupported binary operator: " + this.Operator)
            };
        }

        /// <summary>
        /// Undefined plus a string returns the string, and Undefined plus anything else returns it
        /// as a number, so Undefined + "x" is "x" and Undefined + 4 is 4.0.
        /// </summary>
        private static object Add(object? left, object? right)
        {
            // An undefined operand yields the other operand (strings as-is, others as numbers)
            if (left is Undefined)
            {
                if (right is string) return right;
                return ToNumber(right);
            }
            if (right is Undefined)
            {
                if (left is string) return left;
                return ToNumber(left);
            }

            // Empty string + number does numeric addition: "" + 1 = 1
            if (left is string leftStr && string.IsNullOrEmpty(leftStr) && (right is int || right is double || right is float || right is decimal || right is long))
            {
                // The number comes back as a double, so "" + 1 yields 1.0.
                return ToNumber(right);
            }
            if (right is string rightStr && string.IsNullOrEmpty(rightStr) && (left is int || left is double || left is float || left is decimal || left is long))
            {
                return ToNumber(left);
            }

            // Handle list + number: use last element
            if (left is System.Collections.IList leftStringList && leftStringList.Count > 0 &&
                (right is int || right is double || right is float || right is decimal || right is long))
            {
                // Evaluate has already replaced a non-empty left list by its last element, so this
                // branch runs when that element is itself a list: [[1, 2]] + 3 becomes [1, 2] + 3,
                // then 2 + 3 = 5.0.
                return Add(leftStringList[leftStringList.Count - 1], right);
            }

            if (left is string && right is string)
                return ToString(left) + ToString(right);

            // When only one side is a string, the other is turned into text, so "a" + 1 is "a1"
            // and "x" + true is "xTrue".
            if (left is string || right is string)
                return ToString(left) + ToString(right);

            // ToNumber handles int and double directly; long, float and decimal go through parsing
            // of their ToString text.
            if (IsNumeric(left) && IsNumeric(right))
                return (double)ToNumber(left) + (double)ToNumber(right);

            // Any other pair, such as two booleans, is joined as text, so true + false is
            // "TrueFalse".
            return ToString(left) + ToString(right);
        }

        private static object Subtract(object? left, object? right)
        {
            // Both sides are coerced with ToNumber, so null and text that will not parse count as
            // 0: "abc" - 1 is -1.0.
            return (double)ToNumber(left) - (double)ToNumber(right);
        }

        private static object Multiply(object? left, object? right)
        {
            return (double)ToNumber(left) * (double)ToNumber(right);
        }

        private static double Divide(object? left, object? right)
        {
            var num = ToNumber(left);
            var den = ToNumber(right);
            // A zero divisor throws only when both operands are int or long. Otherwise the
            // numerator's sign picks the result: 1.0 / 0 is positive infinity, -1 / 0.0 is
            // negative infinity, and 0.0 / 0 is NaN.
            if (den == 0)
            {
                if ((left is int || left is long) && (right is int || right is long || right is int? || right is long?))
                {
                    throw new DivideByZeroException("Division by zero");
                }
                if (num > 0) return double.PositiveInfinity;
                if (num < 0) return double.NegativeInfinity;
                return double.NaN;
            }
            return num / den;
        }

        private static double IntDivide(object? left, object? right)
        {
            var num = ToNumber(left);
            var den = ToNumber(right);
            if (den == 0)
                throw new DivideByZeroException("Division by zero");
            // Floor division rounds toward negative infinity: -7 // 2 is Math.Floor(-3.5), which
            // is -4.
            return Math.Floor(num / den);
        }

        private static object Modulo(object? left, object? right)
        {
            var num = ToNumber(left);
            var den = ToNumber(right);
            if (den == 0)
                throw new DivideByZeroException("Division by zero");
            // The C# remainder keeps the dividend's sign, so -7 % 2 gives -1.0 here and 7.5 % 2
            // gives 1.5.
            return num % den;
        }

        private static double Power(object? left, object? right)
        {
            // Both operands are coerced to double, so 2 ** 10 is 1024.0.
            return Math.Pow(ToNumber(left), ToNumber(right));
        }

        private static string Concatenate(object? left, object? right)
        {
            // "~" always joins text, so 1 ~ 2 is "12", and null contributes an empty string.
            return ToString(left) + ToString(right);
        }

        private static bool Contains(RenderContext context, object? container, object? item)
        {
            // For strings, check if substring is contained
            if (container is string text && item is string substring)
            {
                // Uses string.Contains, which compares ordinally and is case-sensitive.
                return text.Contains(substring);
            }

            // For dictionaries, check if key is in the dictionary
            // The 'in' operator for dictionaries checks keys, not values
            if (container is System.Collections.Generic.IDictionary<string, object> indo && item is string key)
            {
                // Membership in a string-keyed dictionary tests keys only. A key is looked up
                // exactly first, then through the renamer ignoring case, and a miss returns false
                // without trying the checks below.
                if (indo.ContainsKey(key))
                {
                    return true;
                }

                // If VariableRenamer is set, normalize dictionary keys and check
                if (context.Environment.Configuration.VariableRenamer != null)
                {
                    foreach (var dictKey in indo.Keys)
                    {
                        var renamedKey = context.Environment.Configuration.VariableRenamer.Rename(dictKey);
                        if (string.Equals(renamedKey, key, StringComparison.OrdinalIgnoreCase))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
            else if (container is System.Collections.IDictionary ido && item is string nonGenericKey)
            {
                // Non-generic IDictionary
                return ido.Contains(nonGenericKey);
            }

            // Check objects with properties/attributes
            // Check if the attribute name exists as a property or field on the object
            if (container is not null && item is string memberName)
            {
                // Non-string objects that are not sequences are probed for a readable public
                // property or a public field named by the item. With a renamer, names are renamed
                // and compared ignoring case; without one, the match is case-sensitive, unlike
                // AttributeNode. A miss ends as false.
                var type = container.GetType();
                if (!type.IsPrimitive && !(container is string) && !(container is System.Collections.IEnumerable))
                {
                    // Check if the property or field exists
                    // Also consider VariableRenamer for normalized variable names
                    if (context.Environment.Configuration.VariableRenamer != null)
                    {
                        // Check properties with renamed comparison
                        var properties = type.GetProperties(BindingFlags.Instance | BindingFlags.Public);
                        var hasRenamedProperty = properties.Any(p => p.CanRead &&
                            string.Equals(context.Environment.Configuration.VariableRenamer.Rename(p.Name), memberName, StringComparison.OrdinalIgnoreCase));
                        if (hasRenamedProperty)
                        {
                            return true;
                        }

                        // Check fields with renamed comparison
                        var fields = type.GetFields(BindingFlags.Instance | BindingFlags.Public);
                        var hasRenamedField = fields.Any(f => string.Equals(
                            context.Environment.Configuration.VariableRenamer.Rename(f.Name), memberName, StringComparison.OrdinalIgnoreCase));
                        if (hasRenamedField)
                        {
                            return true;
                        }
                    }
                    else
                    {
                        // Check exact case match
                        var property = type.GetProperty(memberName, BindingFlags.Instance | BindingFlags.Public);
                        if (property != null && property.CanRead)
                        {
                            return true;
                        }

                        var field = type.GetField(memberName, BindingFlags.Instance | BindingFlags.Public);
                        if (field != null)
                        {
                            return true;
                        }
                    }
                }
            }

            // For other enumerables, check if item is in the enumerable
            if (container is System.Collections.IEnumerable enumerable)
            {
                // Every other sequence is scanned element by element; a string container holding a
                // non-string item is scanned character by character.
                foreach (var element in enumerable)
                {
                    // Compare numeric values with tolerance for floating point
                    if (IsNumeric(element) && IsNumeric(item))
                    {
                        var elementValue = ToNumber(element);
                        var itemValue = ToNumber(item);
                        // Numbers match within an absolute tolerance of 0.000001 after conversion
                        // to double, so 2 in [1, 2.0000001] is true. A numeric item skips this
                        // test for non-numeric elements, so 2 does not match the element "2".
                        if (Math.Abs(elementValue - itemValue) < 0.000001)
                            return true;
                        continue;
                    }

                    if (JinjaEquals(element, item))
                        return true;
                }
            }

            return false;
        }

        private static int Compare(object? left, object? right)
        {
            // Null sorts below everything, and Undefined below every non-null value. Two Undefined
            // values compare as -1, so u < u is true.
            if (left == null && right == null)
                return 0;
            if (left == null)
                return -1;
            if (right == null)
                return 1;

            // Undefined is treated as less than any value
            if (left is Undefined)
                return -1;
            if (right is Undefined)
                return 1;

            // Numeric comparison
            if (IsNumeric(left) && IsNumeric(right))
            {
                var leftValue = ToNumber(left);
                var rightValue = ToNumber(right);
                // Mixed numeric types compare as doubles, so 3 < 3.5 is true.
                return leftValue.CompareTo(rightValue);
            }

            // String comparison
            if (left is string a && right is string b)
                return string.Compare(a, b, StringComparison.Ordinal);

            // Try IComparable
            try
            {
                // Values of the same IComparable type use their own ordering. A CompareTo that
                // throws, or a pair of different types, falls back to ordinal comparison of their
                // text, so true > 1 compares "True" with "1" and is true.
                if (left is IComparable cmpable && left.GetType() == right.GetType())
                    return cmpable.CompareTo(right);
            }
            catch (Exception)
            {
                // If comparison fails, fall back to string comparison
            }

            return string.Compare(ToString(left), ToString(right), StringComparison.Ordinal);
        }

        /// <summary>
        /// This truth test serves "and" and "or". Unlike AstNode.IsTruthy, it treats NaN as true,
        /// and long, float and decimal zeros as true, because only double and int zeros are
        /// checked.
        /// </summary>
        private static bool IsTruthy(object? value)
        {
            if (value == null || value is Undefined)
                return false;

            if (value is bool b)
                return b;

            if (value is string s)
                return !string.IsNullOrEmpty(s);

            if (value is System.Collections.IEnumerable enumerable)
            {
                foreach (var element in enumerable)
                    return true;
                return false;
            }

            if (value is double d)
                return d != 0;

            if (value is int i)
                return i != 0;

            return true;
        }

        private static double ToNumber(object? value)
        {
            // Null, empty strings and text that does not parse all become 0, and true becomes 1.
            // Parsing uses double.TryParse with the current culture.
            if (value == null)
                return 0;
            if (value is double d)
                return d;
            if (value is int i)
                return i;
            if (value is bool b)
                return b ? 1 : 0;

            // Check empty string BEFORE general parsing
            if (value is string sempty && string.IsNullOrEmpty(sempty))
                return 0.0;

            if (double.TryParse(value.ToString(), out double dresult))
                return dresult;

            return 0; // Undefined or invalid becomes 0
        }

        private static string ToString(object? value)
        {
            if (value == null)
                return "";
            // Booleans print as True and False, and null prints as an empty string.
            if (value is bool b)
                return b ? "True" : "False";
            return value.ToString() ?? "";
        }

        private static bool JinjaEquals(object? left, object? right)
        {
            // Undefined handling - undefined == null is considered equal
            if (left == null && right is Undefined)
                return true;
            if (left is Undefined && right == null)
                return true;

            // Null/Undefined handling - undefined == undefined is True
            if (left == null && right == null)
                return true;
            if (left is Undefined && right is Undefined)
                return true;

            // Numeric equality with int/double conversion
            if (IsNumeric(left) && IsNumeric(right))
            {
                // Numbers compare by double value, so 1 == 1.0 is true. Booleans are not numeric
                // here, so true == 1 reaches object.Equals and is false.
                return ToNumber(left) == ToNumber(right);
            }

            if (left is bool a && right is bool b)
                return a == b;

            if (left is string sa && right is string sb)
                return sa == sb;

            // Other pairs use their own Equals, so two distinct lists with equal contents are
            // unequal unless their type overrides Equals.
            return object.Equals(left, right);
        }

        private static bool IsNumeric(object? value)
        {
            // bool, short, byte and other integral types are not counted as numeric.
            return value is int || value is double || value is float || value is long || value is decimal;
        }
    }

    /// <summary>
    /// Block definition node (macros, named content).
    /// </summary>
    internal class BlockDefNode : BlockNode
    {
        public BlockDefNode(string name, List<AstNode> body, bool scoped, int line, int column)
            : base(line, column)
        {
            // Name and body are required at construction.
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Body = body ?? throw new ArgumentNullException(nameof(body));
            Scoped = scoped;
        }

        public string Name { get; }
        public List<AstNode> Body { get; }
        public bool Scoped { get; }

        public override void Render(RenderContext context)
        {
            // Handle start block trimming
            if (this.TrimLeft)
            {
                // The opening tag's left trim removes whitespace already written before the block,
                // and its right trim marks leading whitespace inside the body for removal.
                context.TrimTrailingWhitespace();
            }

            // Set trim flag for what comes after this block
            if (this.TrimRight)
            {
                context.SetTrimNextWhitespace();
            }

            // Create a new block context and render body
            var clc = new BlockContext(this.Name);
            // The block context stays pushed while the body renders and is popped in finally, so
            // an exception in the body still leaves the context stack as it was.
            context.PushBlock(clc);
            try
            {
                // The inner trim flags, TrimRight from the opening tag and EndTrimLeft from the
                // end tag, are passed to the helper along with the body.
                WhitespaceControlHelper.RenderNodesWithWhitespaceControl(this.Body, context, this.TrimRight, this.EndTrimLeft);
            }
            finally
            {
                context.PopBlock();
            }

            // Handle end block trimming
            if (this.EndTrimLeft)
            {
                // The end tag's flags repeat the same steps after the body: trim what the body
                // wrote, then mark the whitespace after the block for removal.
                context.TrimTrailingWhitespace();
            }

            // Set trim flag for after end block
            if (this.EndTrimRight)
            {
                context.SetTrimNextWhitespace();
            }
        }

        public override object? Evaluate(RenderContext context)
        {
            // In expression position the block writes its output through the context and yields
            // null as its value.
            this.Render(context);
            return null;
        }
    }
}
