using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime
{
    /// <summary>
    /// Block execution context for Jinja2 block implementation.
    /// </summary>
    internal class BlockContext
    {
        public BlockContext(string name)
        {
            Name = name ?? throw new ArgumentNullException(nameof(name));
            SuperBlocks = new Stack<Action<RenderContext>>();
        }

        /// <summary>
        /// Gets the name of the block.
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the stack of super block executions.
        /// </summary>
        public Stack<Action<RenderContext>> SuperBlocks { get; }

        /// <summary>
        /// Executes the parent block (super).
        /// </summary>
        public void CallSuper(RenderContext context)
        {
            // A block without a parent has nothing to call, so super renders nothing instead of
            // throwing.
            if (SuperBlocks.Count > 0)
            {
                // Peek leaves the entry on the stack, so calling super twice renders the same
                // parent block twice.
                var superBlock = SuperBlocks.Peek();
                superBlock(context);
            }
        }
    }

    /// <summary>
    /// Represents a dictionary whose string form lists its key/value pairs.
    /// </summary>
    internal class FormattableDictionary<TKey, TValue> : Dictionary<TKey, TValue> 
        where TKey : notnull
    {
        public FormattableDictionary()
        {
        }

        public FormattableDictionary(IDictionary<TKey, TValue> dictionary) : base(dictionary)
        {
        }

        public override string ToString()
        {
            var sb = new System.Text.StringBuilder();
            sb.Append('{');
            var first = true;
            foreach (var pair in this)
            {
                if (!first) sb.Append(", ");
                first = false;
                // Keys and values use their own ToString, with null written as "null"; for example
                // {a=1, b=null}.
                sb.Append(pair.Key?.ToString() ?? "null");
                sb.Append('=');
                sb.Append(pair.Value?.ToString() ?? "null");
            }
            sb.Append('}');
            return sb.ToString();
        }
    }

    /// <summary>
    /// Loop context for Jinja2's for loops.
    /// </summary>
    internal class LoopContext
    {
        private readonly IList _items;
        private int _index;
        private object? _previousItem;
        private object? _lastChangedValue;
        private readonly int _depth;

        public LoopContext(IEnumerable items, int depth = 1)
        {
            // A list is kept by reference, so Length and item lookups reflect later changes to it;
            // any other sequence is copied once so it can be indexed and counted.
            _items = items as IList ?? items.Cast<object>().ToList();
            // The index starts before the first item, so MoveNext must be called before Current,
            // First or Index mean anything.
            _index = -1;
            _depth = depth;
        }

        /// <summary>
        /// Gets the current index (1-based).
        /// </summary>
        public int Index => _index + 1;

        /// <summary>
        /// Gets the current index (0-based).
        /// </summary>
        public int Index0 => _index;

        /// <summary>
        /// Gets the inverse index (1-based from end).
        /// </summary>
        public int RevIndex => Length - _index;

        /// <summary>
        /// Gets the inverse index (0-based from end).
        /// </summary>
        public int RevIndex0 => Length - _index - 1;

        /// <summary>
        /// Gets whether this is the first iteration.
        /// </summary>
        public bool First => _index == 0;

        /// <summary>
        /// Gets whether this is the last iteration.
        /// </summary>
        public bool Last => _index == Length - 1;

        /// <summary>
        /// Gets the total number of items.
        /// </summary>
        public int Length => _items.Count;

        /// <summary>
        /// Gets the current nesting depth (1 = top-level).
        /// </summary>
        public int Depth => _depth;

        /// <summary>
        /// Gets the current nesting depth (0 = top-level).
        /// </summary>
        public int Depth0 => _depth - 1;

        /// <summary>
        /// Gets the previous item.
        /// </summary>
        public object? PrevItem => _previousItem;

        /// <summary>
        /// Gets the next item.
        /// </summary>
        public object? NextItem
        {
            get
            {
                // Past the last item, or with an empty list, there is no next item and null is
                // returned.
                if (_index >= Length - 1) return null;
                return _items[_index + 1];
            }
        }

        /// <summary>
        /// Gets the current item.
        /// </summary>
        public object? Current
        {
            get
            {
                if (_index < 0 || _index >= Length) return null;
                return _items[_index];
            }
        }

        /// <summary>
        /// Cycles through values based on the current index.
        /// </summary>
        public object? Cycle(params object[] values)
        {
            if (values.Length == 0) return null;
            // The index must be 0 or more: before the first MoveNext it is -1, and the % would
            // give a negative array index. For example, index 4 with 3 values picks values[1].
            return values[_index % values.Length];
        }

        /// <summary>
        /// Checks if the value changed since the previous iteration.
        /// </summary>
        public bool Changed(object value)
        {
            // The first iteration always counts as changed, since there is no previous item to
            // compare with.
            if (_index == 0)
            {
                _lastChangedValue = value;
                return true;
            }
            
            var prevItem = _previousItem;
            var prev = _lastChangedValue;
            _lastChangedValue = value;
            // A string that names a public property compares that property of the previous and
            // current items; otherwise the value itself is compared with the value passed on the
            // previous call.
            if (prevItem != null && value is string propertyName)
            {
                // Try to get the value from the object
                var prevProp = prevItem.GetType().GetProperty(propertyName);
                if (prevProp != null)
                {
                    prev = prevProp.GetValue(prevItem);
                    
                    var cur = Current;
                    if (cur != null)
                    {
                        value = prevProp.GetValue(cur);
                    }
                }
            }
            
            return !Equals(prev, value);
        }

        /// <summary>
        /// Moves to the next item.
        /// </summary>
        public bool MoveNext()
        {
            // The item being left is saved before the index moves, so PrevItem is one step behind
            // Current.
            if (_index >= 0 && _index < Length)
            {
                _previousItem = _items[_index];
            }
            _index++;
            // After the last item the index equals Length, so Current returns null and Last is
            // false.
            return _index < Length;
        }

        /// <summary>
        /// Creates a new loop context for recursive calls.
        /// </summary>
        public LoopContext CreateRecursive(IEnumerable items)
        {
            // Nested loops add one to the depth, so a loop inside a top-level loop has Depth 2 and
            // Depth0 1.
            return new LoopContext(items, _depth + 1);
        }
    }

    /// <summary>
    /// Represents a safe HTML string that should not be escaped.
    /// </summary>
    internal class MarkupSafe
    {
        private readonly string _value;

        public MarkupSafe(string value)
        {
            // Null is stored as "", so ToString, equality and the hash never see a null value.
            _value = value ?? "";
        }

        public static implicit operator MarkupSafe(string value) => new MarkupSafe(value);
        public static implicit operator string(MarkupSafe safe) => safe._value;

        public override string ToString() => _value;

        /// <summary>
        /// Escapes a string for safe HTML output.
        /// </summary>
        public static MarkupSafe Escape(string? text)
        {
            if (text == null) return new MarkupSafe("");
            // The & is replaced first so the entities added by the later replacements are not
            // escaped a second time.
            return new MarkupSafe(text
                .Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;")
                .Replace("\"", "&quot;")
                .Replace("'", "&#39;"));
        }

        /// <summary>
        /// Concatenates MarkupSafe strings safely.
        /// </summary>
        public static MarkupSafe operator +(MarkupSafe left, MarkupSafe right)
        {
            // Both sides are already safe, so they are joined without escaping.
            return new MarkupSafe(left._value + right._value);
        }

        /// <summary>
        /// Concatenates with regular string, escaping the right side.
        /// </summary>
        public static MarkupSafe operator +(MarkupSafe left, string right)
        {
            // Plain strings are escaped before joining, so mixing them with safe markup cannot
            // slip raw HTML into the result.
            return left + Escape(right);
        }

        /// <summary>
        /// Concatenates regular string with MarkupSafe, escaping the left side.
        /// </summary>
        public static MarkupSafe operator +(string left, MarkupSafe right)
        {
            return Escape(left) + right;
        }

        public override bool Equals(object obj)
        {
            if (obj is MarkupSafe m)
                return _value == m._value;
            // A MarkupSafe equals a plain string with the same text. The string side of that
            // comparison does not treat them as equal, so the equality only holds one way.
            if (obj is string s)
                return _value == s;
            return false;
        }

        public override int GetHashCode() => _value.GetHashCode();
    }
}
