using System;
using System.Collections.Generic;
using System.Linq;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a filter application node
    /// </summary>
    internal class FilterNode : AstNode
    {
        /// <summary>
        /// Initializes a new instance of the FilterNode class
        /// </summary>
        /// <param name="name">The filter name</param>
        /// <param name="arguments">The filter arguments</param>
        /// <param name="keywordArguments">The filter keyword arguments</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public FilterNode(string name, List<ExpressionNode> arguments, Dictionary<string, ExpressionNode> keywordArguments, int line, int column)
            : base(line, column)
        {
            // A null name is rejected, but null argument collections become empty ones, so Apply
            // can enumerate them without null checks.
            Name = name ?? throw new ArgumentNullException(nameof(name));
            Arguments = arguments ?? new List<ExpressionNode>();
            KeywordArguments = keywordArguments ?? new Dictionary<string, ExpressionNode>();
        }

        /// <summary>
        /// Gets the filter name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the filter arguments
        /// </summary>
        public List<ExpressionNode> Arguments { get; }

        /// <summary>
        /// Gets the filter keyword arguments
        /// </summary>
        public Dictionary<string, ExpressionNode> KeywordArguments { get; }

        /// <summary>
        /// Applies the filter to a value
        /// </summary>
        /// <param name="context">The render context</param>
        /// <param name="value">The value to filter</param>
        /// <returns>The filtered value</returns>
        public object Apply(RenderContext context, object value)
        {
            // Filters are looked up by name on every Apply, so a filter registered after parsing
            // is still found at render time.
            var filter = context.Environment.GetFilter(Name);
            if (filter == null)
                throw new System.Exception($"Unknown filter: {Name}");

            // Evaluate positional arguments
            var positionalArgs = new List<object> { value };
            // The filtered value always goes first, so a filter with arguments (a, b) receives
            // (value, a, b); the arguments are evaluated left to right in the current scope.
            positionalArgs.AddRange(Arguments.Select(arg => arg.Evaluate(context)));

            // Evaluate keyword arguments
            var keywordArgs = new Dictionary<string, object>();
            foreach (var kvp in KeywordArguments)
            {
                // Keyword arguments are evaluated in dictionary order, so an argument expression
                // with side effects should not depend on that order.
                keywordArgs[kvp.Key] = kvp.Value.Evaluate(context);
            }

            // The filter sees the same context as the template, which lets it read variables or
            // the environment.
            return filter.Apply(context, positionalArgs.ToArray(), keywordArgs);
        }

        /// <summary>
        /// Renders the filter node (not applicable for filters as they're applied to values)
        /// </summary>
        /// <param name="context">The render context</param>
        public override void Render(RenderContext context)
        {
            // A filter only runs when an enclosing expression calls Apply with an input value;
            // there is nothing to render on its own.
            throw new InvalidOperationException("FilterNode cannot be rendered directly");
        }

        /// <summary>
        /// Evaluates the filter node (not applicable for filters as they're applied to values)
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>The evaluated result</returns>
        public override object Evaluate(RenderContext context)
        {
            // Evaluation needs an input value, which this signature cannot supply, so callers must
            // use Apply instead.
            throw new InvalidOperationException("FilterNode cannot be evaluated directly");
        }
    }
}
