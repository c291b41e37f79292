using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a for loop node in the AST
    /// </summary>
    internal class ForBlockNode : BlockNode
    {
        /// <summary>
        /// Initializes a new instance of the ForBlockNode class
        /// </summary>
        /// <param name="loopVariables">The loop variable names</param>
        /// <param name="iterable">The iterable expression</param>
        /// <param name="filterExpression">The filter expression (optional)</param>
        /// <param name="isRecursive">Whether the loop is recursive</param>
        /// <param name="body">The loop body</param>
        /// <param name="elseBody">The else body (executed if loop is empty)</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public ForBlockNode(List<string> loopVariables, ExpressionNode iterable, ExpressionNode filterExpression, bool isRecursive, List<AstNode> body, List<AstNode> elseBody, int line, int column)
            : base(line, column)
        {
            // A variable list and a body are required. The filter expression and the else body may
            // be null, and a null else body means an empty loop renders nothing.
            LoopVariables = loopVariables ?? throw new ArgumentNullException(nameof(loopVariables));
            Iterable = iterable ?? throw new ArgumentNullException(nameof(iterable));
            FilterExpression = filterExpression;
            IsRecursive = isRecursive;
            Body = body ?? throw new ArgumentNullException(nameof(body));
            ElseBody = elseBody;
        }

        /// <summary>
        /// Gets the loop variable names
        /// </summary>
        public List<string> LoopVariables { get; }

        /// <summary>
        /// Gets the iterable expression
        /// </summary>
        public ExpressionNode Iterable { get; }

        /// <summary>
        /// Gets the filter expression (optional)
        /// </summary>
        public ExpressionNode FilterExpression { get; }

        /// <summary>
        /// Gets a value indicating whether the loop is recursive
        /// </summary>
        public bool IsRecursive { get; }

        /// <summary>
        /// Gets the loop body
        /// </summary>
        public List<AstNode> Body { get; }

        /// <summary>
        /// Gets the else body (executed if loop is empty)
        /// </summary>
        public List<AstNode> ElseBody { get; }

        /// <summary>
        /// Renders the for loop node
        /// </summary>
        /// <param name="context">The render context</param>
        public override void Render(RenderContext context)
        {
            // Handle trim_blocks - trim whitespace before tag start unconditionally
            if (TrimLeft)
            {
                // Whitespace is trimmed before the iterable is evaluated, so this trim applies
                // even when the loop produces no items.
                context.TrimTrailingWhitespace();
            }

            // Handle trim_blocks - trim whitespace after tag end unconditionally (transfer to next text section)
            if (TrimRight)
            {
                // This only sets a flag for the next text write, so the first body output or the
                // else output is trimmed.
                context.SetTrimNextWhitespace();
            }
            // Evaluate the iterable expression
            var iterableValue = Iterable.Evaluate(context);

            // Convert to an enumerable
            var items = GetIterableItems(iterableValue);

            // Apply filter expression if specified
            if (FilterExpression != null)
            {
                // The filter runs lazily inside its own scope, and ToList forces it to run to the
                // end before the loop scope is pushed.
                items = FilterItems(context, items);
            }

            // Convert to list to handle multiple iterations
            var itemList = items.ToList();

            // If the list is empty and we have an else body, render it
            if (itemList.Count == 0 && ElseBody != null)
            {
                // Use whitespace control for else body - transfer TrimRight to last node transfer EndTrimLeft to first node
                WhitespaceControlHelper.RenderNodesWithWhitespaceControl(ElseBody, context, TrimRight, EndTrimLeft);

                // Handle end token trimming
                // Handle EndTrimLeft - trim whitespace that would be on same line as the tag
                if (EndTrimLeft)
                {
                    // The end-tag trims are repeated here because the early return skips the
                    // copies after the main loop.
                    context.TrimTrailingWhitespace();
                }

                // Handle EndTrimRight - trim next output
                if (EndTrimRight)
                {
                    context.SetTrimNextWhitespace();
                }
                // The loop scope and the loop variable are never created on this path, so the else
                // body sees the outer scope.
                return;
            }

            // Create a loop context
            var loopContext = new LoopContext(itemList);

            // Push a new scope for the loop
            context.PushScope();

            // Set the loop context variable
            context.SetVariable("loop", loopContext);

            // The finally block pops the scope even when unpacking or the body throws, so the
            // scope stack stays balanced.
            try
            {
                // The loop iterates over the materialised list, so LoopContext knows the length
                // before the first item.
                while (loopContext.MoveNext())
                {
                    var item = loopContext.Current;

                    // Set loop variable(s)
                    if (LoopVariables.Count == 1)
                    {
                        // With a single variable the whole item is bound, even when the item is
                        // itself a list.
                        context.SetVariable(LoopVariables[0], item);
                    }
                    else if (item is System.Collections.IList tupleItems && tupleItems.Count >= LoopVariables.Count)
                    {
                        // Unpack tuple/list into multiple variables
                        for (int i = 0; i < LoopVariables.Count; i++)
                        {
                            // Extra elements are ignored. For example, binding the list [1, 2, 3]
                            // to (a, b) sets a=1 and b=2.
                            context.SetVariable(LoopVariables[i], tupleItems[i]);
                        }
                    }
                    else
                    {
                        // This is reached when the item is not an IList or is shorter than the
                        // variable list.
                        throw new System.Exception($"Cannot unpack {item} into {LoopVariables.Count} variables");
                    }

                    // Render the loop body with whitespace control - transfer TrimRight to last node transfer EndTrimLeft to first node
                    WhitespaceControlHelper.RenderNodesWithWhitespaceControl(Body, context, TrimRight, EndTrimLeft);

                    // Check for break
                    if (context.LoopBreak)
                    {
                        // The flag is cleared before leaving, so a break does not spill into an
                        // enclosing loop.
                        context.LoopBreak = false;
                        break;
                    }

                    // Check for continue
                    if (context.LoopContinue)
                    {
                        // The body has already finished or stopped, so clearing the flag is enough
                        // to move on to the next item.
                        context.LoopContinue = false;
                        // Continue to next iteration
                    }
                }
            }
            finally
            {
                // Pop the loop scope
                context.PopScope();
            }
            // Handle end token trimming
            // Handle EndTrimLeft - trim whitespace that would be on same line as the tag
            if (EndTrimLeft)
            {
                context.TrimTrailingWhitespace();
            }

            // Handle EndTrimRight - trim next output
            if (EndTrimRight)
            {
                context.SetTrimNextWhitespace();
            }
        }

        /// <summary>
        /// Evaluates the for loop node (not applicable as it doesn't return a value)
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>Always returns null</returns>
        public override object Evaluate(RenderContext context)
        {
            // For loops don't return values themselves
            Render(context);
            return null;
        }

        /// <summary>
        /// Converts a value to an enumerable of items
        /// </summary>
        /// <param name="value">The value to convert</param>
        /// <returns>An enumerable of items</returns>
        private static IEnumerable<object> GetIterableItems(object value)
        {
            // Null and undefined values iterate as empty, which lets the else body run instead of
            // raising an error.
            if (value == null || value is Runtime.Undefined)
                return Array.Empty<object>();

            // Strings are iterated character by character
            if (value is string str)
                return str.Select(c => (object)c.ToString());

            // Dictionaries yield their keys only, matching Jinja's iteration over a mapping.
            if (value is System.Collections.Generic.IDictionary<string, object> dict)
                return dict.Keys.Cast<object>();

            // The keys are copied into a list so the result does not depend on the dictionary
            // while the loop runs.
            if (value is System.Collections.IDictionary idict)
            {
                var keys = new List<object>();
                foreach (var key in idict.Keys)
                {
                    keys.Add(key);
                }
                return keys;
            }
            // This check must come after the string and dictionary checks, because those types are
            // also IEnumerable.
            if (value is System.Collections.IEnumerable enumerable)
                return enumerable.Cast<object>();

            // Not iterable
            throw new System.Exception($"'{value}' is not iterable");
        }

        /// <summary>
        /// Filters items based on the filter expression
        /// </summary>
        /// <param name="context">The render context</param>
        /// <param name="items">The items to filter</param>
        /// <returns>Filtered items</returns>
        private IEnumerable<object> FilterItems(RenderContext context, IEnumerable<object> items)
        {
            // This is an iterator method, so none of this code, including PushScope, runs until
            // ToList enumerates it.
            context.Environment.Configuration.Log?.Debug($"FilterItems called");
            // The filter gets its own scope, so the temporary loop variables disappear when
            // filtering ends.
            context.PushScope();
            try
            {
                // If an item cannot be unpacked, the variables from the previous item stay bound
                // while the filter is evaluated, and no exception is raised here.
                foreach (var item in items)
                {
                    context.Environment.Configuration.Log?.Debug($"FilterItems processing item: {item}");
                    // Set loop variable temporarily for filter evaluation
                    if (LoopVariables.Count == 1)
                    {
                        context.SetVariable(LoopVariables[0], item);
                    }
                    else if (item is System.Collections.IList itemList && itemList.Count >= LoopVariables.Count)
                    {
                        for (int i = 0; i < LoopVariables.Count; i++)
                        {
                            context.SetVariable(LoopVariables[i], itemList[i]);
                        }
                    }
                    // Evaluate filter
                    var filterResult = FilterExpression.Evaluate(context);
                    // The result is logged before it is tested, so a debug log shows why each item
                    // was kept or dropped.
                    context.Environment.Configuration.Log?.Debug($"FilterItems filter result: {filterResult} (IsTruthy={IsTruthy(filterResult)})");
                    if (IsTruthy(filterResult))
                    {
                        yield return item;
                    }
                }
            }
            finally
            {
                context.PopScope();
            }
        }

        /// <summary>
        /// Determines if a value is truthy
        /// </summary>
        /// <param name="value">The value to test</param>
        /// <returns>True if truthy</returns>
        private static bool IsTruthy(object value)
        {
            // The truthiness rules are: null, undefined, false, "", empty collections, 0 and 0.0
            // are false, and everything else is true.
            if (value == null || value is Runtime.Undefined)
                return false;
            if (value is bool b)
                return b;
            if (value is string str)
                return !string.IsNullOrEmpty(str);
            // Truthiness is decided by the first element, so the sequence is started but not
            // walked to the end.
            if (value is System.Collections.IEnumerable enumerable && !(value is string))
            {
                foreach (var _ in enumerable)
                    return true;
                return false;
            }
            if (value is double d)
                return d != 0;
            if (value is int i)
                return i != 0;
            // Other numeric types such as long or decimal fall through to here and are always
            // true, even when zero.
            return true;
        }
    }
}
