/*
 * Holds the mutable state for rendering one template: a stack of case-insensitive variable scopes,
 * the output buffer, loop and block stacks, registered macros and whitespace-control flags.
 * Variable lookup walks the scopes from innermost to outermost, while assignments go into the
 * innermost scope. Literal template text goes through Write, which honours a pending
 * leading-whitespace trim. Expression values go through WriteValue, which formats them
 * Python-style and HTML-encodes them when AutoEscape is on. Macros are kept by name and also
 * placed in the current scope as callable delegates, so expressions can invoke them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime
{
    internal class RenderContext
    {
        /// <summary>
        /// Bottom entry is a copy of the environment globals; Peek returns the innermost scope,
        /// which shadows everything below it.
        /// </summary>
        private readonly Stack<Dictionary<string, object>> _scopes;
        public JinjaEnvironment Environment { get; }
        public Template Template { get; }
        private StringBuilder _output;
        public StringBuilder Output
        { 
            get { return _output; }
            set { _output=value; }
        }
        public bool AutoEscape { get; set; }
        public int RecursionDepth { get; set; }
        public bool LoopBreak { get; set; }
        public bool LoopContinue { get; set; }

        private readonly Stack<LoopContext> _loopStack;
        private readonly Stack<BlockContext> _blockStack;

        internal readonly Dictionary<string, MacroNode> _macros;
        /// <summary>
        /// Set by SetTrimNextWhitespace and cleared by the next non-empty Write or by any value
        /// write.
        /// </summary>
        private bool _trimNextWhitespace;
        /// <summary>
        /// Lets TrimTrailingWhitespace leave alone whitespace that an expression value produced.
        /// </summary>
        private bool _lastOutputWasFromVariable = false;

        public Dictionary<string, object> Exported { get; }
        /// <summary>
        /// This is the innermost scope, so when user context was supplied it is the user scope, not
        /// the globals copy.
        /// </summary>
        public Dictionary<string, object> Variables => _scopes.Peek();

        public RenderContext(
            JinjaEnvironment environment,
            Template template,
            Dictionary<string, object> initialContext)
        {
            Environment = environment ?? throw new ArgumentNullException(nameof(environment));
            Template = template ?? throw new ArgumentNullException(nameof(template));
            
            _scopes = new Stack<Dictionary<string, object>>();
            _output = new StringBuilder();
            _loopStack = new Stack<LoopContext>();
            _blockStack = new Stack<BlockContext>();
            _macros = new Dictionary<string, MacroNode>(StringComparer.OrdinalIgnoreCase);
            Exported = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            // Initialize with globals AND user context (user context overrides globals)
            var initialScope = new Dictionary<string, object>(environment.Globals, StringComparer.OrdinalIgnoreCase);

            // The user scope is pushed above the globals, so a user key such as "name" hides a
            // global of the same name. With empty or null context only the globals copy exists,
            // and SetVariable then writes into that copy.
            _scopes.Push(initialScope);
            if (initialContext != null && initialContext.Count > 0)
            {
                var userScope = new Dictionary<string, object>(initialContext, StringComparer.OrdinalIgnoreCase);
                _scopes.Push(userScope);
            }

            AutoEscape = environment.Configuration.AutoEscape;
        }

        /// <summary>
        /// Renders against an empty template and an empty user context, which leaves only the
        /// globals scope on the stack.
        /// </summary>
        public RenderContext(JinjaEnvironment environment)
            : this(environment, new Template(environment, "", ""), new Dictionary<string, object>())
        {
        }

        public void PushScope(Dictionary<string, object> variables = null)
        {
            // Entries are copied into a fresh case-insensitive dictionary, so keys differing only
            // by case collapse, with the last one winning.
            var newScope = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (variables != null)
            {
                foreach (var kvp in variables)
                {
                    newScope[kvp.Key] = kvp.Value;
                }
            }
            _scopes.Push(newScope);
        }

        public void PopScope()
        {
            // The bottom scope is never removed, so unbalanced pops stop there. A user-context
            // scope above it has no such protection.
            if (_scopes.Count > 1) // Keep at least globals
            {
                _scopes.Pop();
            }
        }

        public object GetVariable(string name)
        {
            // Stack enumeration starts at the most recently pushed scope. With global x=1 and an
            // inner scope x=2, this returns 2.
            foreach (var scope in _scopes)
            {
                if (scope.TryGetValue(name, out var value))
                {
                    return value;
                }
            }

            // In strict mode a missing name throws. Otherwise Undefined.Instance is returned,
            // which WriteValue prints as nothing.
            if (Environment.Configuration.StrictVariables)
            {
                throw new Exception($"Undefined variable: {name}");
            }

            return Undefined.Instance;
        }

        public void SetVariable(string name, object value)
        {
            if (_scopes.Count == 0)
            {
                throw new InvalidOperationException("No scope available to set variable");
            }
            // A value set inside a pushed scope is lost when that scope is popped.
            _scopes.Peek()[name] = value;
        }

        /// <summary>
        /// Attempt to convert an arbitrary .NET object into a dictionary
        /// with variable renaming if available.
        /// </summary>
        public object ConvertObjectWithRenaming(object obj)
        {
            // Non-dictionary objects are turned into name/value dictionaries so that templates see
            // the names the configured renamer produces.
            if (obj == null || Environment.Configuration.VariableRenamer == null)
                return obj; // no renaming needed, or no object at all

            var type = obj.GetType();

            // If the object is one of the known "simple" types, skip renaming
            if (
                type.IsPrimitive ||
                obj is string ||
                obj is DateTime ||
                obj is DateTimeOffset ||
                obj is TimeSpan ||
                obj is Guid ||
                obj is decimal ||
                obj is IEnumerable ||
                type.IsEnum
               )
            {
                return obj;
            }

            // If the object is already a dictionary, skip reflection
            if (obj is IDictionary<string, object> dict)
            {
                return obj;
            }

            // Otherwise, turn object into a dictionary via reflection,
            // renaming properties using VariableRenamer
            var renamed = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);

            // Only readable public properties are copied. If two properties rename to keys equal
            // ignoring case, the later one overwrites the earlier.
            foreach (var prop in type.GetProperties())
            {
                if (!prop.CanRead) continue;

                string originalName = prop.Name;
                string renamedName = Environment.Configuration.VariableRenamer.Rename(originalName);

                var value = prop.GetValue(obj);
                // Nested objects are converted recursively, so a property holding another object
                // becomes a nested dictionary.
                renamed[renamedName] = ConvertObjectWithRenaming(value);
            }

            return renamed;
        }

        public void SetTrimNextWhitespace()
        {
            _trimNextWhitespace = true;
        }

        public void Write(string text)
        {
            if (text != null)
            {
                // Handle whitespace control
                if (_trimNextWhitespace && text.Length > 0)
                {
                    _trimNextWhitespace = false;
                    // Remove leading whitespace from this text
                    text = text.TrimStart();
                    if (text.Length == 0)
                    {
                        // Text that was only whitespace is dropped entirely, and the trim request
                        // counts as used.
                        return; // Skip empty text
                    }
                }
                
                _output.Append(text);
                _lastOutputWasFromVariable = false;
            }
        }
        
        /// <summary>
        /// Value output never gets its leading whitespace trimmed, but it still consumes any
        /// pending trim request.
        /// </summary>
        private void WriteValueDirect(string text)
        {
            if (_trimNextWhitespace)
            {
                _trimNextWhitespace = false;
            }
            _output.Append(text);
            _lastOutputWasFromVariable = true;
        }


        /// <summary>
        /// Removes only trailing spaces and tabs and stops at a newline: "a \t" becomes "a", while
        /// "a\n  " becomes "a\n".
        /// </summary>
        public void TrimTrailingWhitespace()
        {
            // Don't trim whitespace that came from variable output - it's user intent!
            if (_lastOutputWasFromVariable)
            {
                return;
            }
            
            int endIndex = _output.Length;
            // Only trim trailing non-newline whitespace (spaces and tabs)
            while (endIndex > 0 && (_output[endIndex - 1] == ' ' || _output[endIndex - 1] == '\t'))
            {
                endIndex--;
            }
            _output.Length = endIndex;
        }


        public void WriteValue(object value)
        {
            // Null and undefined values write nothing and leave both whitespace flags unchanged.
            if (value == null || value is Undefined) return;

            string text;
            bool isRawOutput = false;
            // MarkupSafe text has already been marked as safe, so it bypasses HTML encoding.
            if (value is MarkupSafe markupSafe)
            {
                text = markupSafe.ToString();
                isRawOutput = true; // Flag indicating we should skip HTML encoding
            }
            else if (value is bool boolVal)
            {
                // Python-style boolean output
                text = boolVal ? "True" : "False";
            }
            else if (value is System.Collections.Generic.IList<object> list)
            {
                // Python-style list output: ['item1', 'item2', 'item3']
                text = "[" + string.Join(", ", list.Select(item => FormatValueAsString(item))) + "]";
            }
            else if (value is System.Collections.IList nonGenericList)
            {
                // Handle non-generic lists
                var items = new List<string>();
                foreach (var item in nonGenericList)
                {
                    items.Add(FormatValueAsString(item));
                }
                text = "[" + string.Join(", ", items) + "]";
            }
            else
            {
                text = value.ToString() ?? "";
            }

            // Only HTML encode if autoescape is on AND it's not raw/safe
            if (AutoEscape && !isRawOutput)
            {
                text = HtmlEncode(text);
            }
            
            WriteValueDirect(text);
        }

        /// <summary>
        /// Formats a nested element. Unlike WriteValue's top level, strings are quoted and null
        /// becomes None, and nested lists recurse to any depth.
        /// </summary>
        private static string FormatValueAsString(object value)
        {
            if (value == null) return "None";
            if (value is bool boolVal) return boolVal ? "True" : "False";
            if (value is string str) return $"\"{str}\"";
            if (value is System.Collections.Generic.IList<object> list)
            {
                return "[" + string.Join(", ", list.Select(item => FormatValueAsString(item))) + "]";
            }
            if (value is System.Collections.IList nonGenericList)
            {
                var items = new List<string>();
                foreach (var item in nonGenericList)
                {
                    items.Add(FormatValueAsString(item));
                }
                return "[" + string.Join(", ", items) + "]";
            }
            return value.ToString() ?? "";
        }

        public string GetOutput()
        {
            return _output.ToString();
        }

        public void PushLoop(LoopContext loop)
        {
            _loopStack.Push(loop);
        }

        public void PopLoop()
        {
            if (_loopStack.Count > 0)
            {
                _loopStack.Pop();
            }
        }

        /// <summary>
        /// Null outside any loop, so callers must check before reading loop data.
        /// </summary>
        public LoopContext CurrentLoop => _loopStack.Count > 0 ? _loopStack.Peek() : null;

        public void PushBlock(BlockContext block)
        {
            _blockStack.Push(block);
        }

        public void PopBlock()
        {
            if (_blockStack.Count > 0)
            {
                _blockStack.Pop();
            }
        }


        public void RegisterMacro(string name, MacroNode macro)
        {
            // Macro names are case-insensitive, and registering an existing name replaces the
            // macro.
            _macros[name] = macro;

            // Register a function that executes the macro
            // This allows macros to be called from expressions AND in templates
            Func<Dictionary<string, object>, string> func = (args) =>
            {
                return ExecuteMacro(name, args);
            };

            // Set as a variable so it can be called from expressions
            SetVariable(name, func);
        }

        public string ExecuteMacro(string name, Dictionary<string, object> arguments)
        {
            if (!_macros.TryGetValue(name, out var macro))
            {
                // Unlike variable lookup, an unknown macro always throws, whatever StrictVariables
                // is set to.
                throw new Exception($"Undefined macro: {name}");
            }
            return macro.Execute(this, arguments);
        }

        private static string HtmlEncode(string text)
        {
            // The ampersand is replaced first so the entities added by later replacements are not
            // encoded again: "<a&b>" becomes "&lt;a&amp;b&gt;".
            return text
                .Replace("&", "&amp;")
                .Replace("<", "&lt;")
                .Replace(">", "&gt;")
                .Replace("\"", "&quot;")
                .Replace("'", "&#39;");
        }
    }
}
