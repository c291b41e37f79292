/*
 * Builds a runtime dictionary from a dictionary literal by evaluating each key expression and then
 * its value expression against the render context.
 */
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a dictionary expression node: {key1: value1, key2: value2, ...}
    /// </summary>
    internal class DictNode : ExpressionNode
    {
        public DictNode(
            Dictionary<ExpressionNode, ExpressionNode> items,
            int line,
            int column)
            : base(line, column)
        {
            Items = items ?? throw new ArgumentNullException(nameof(items));
        }

        public Dictionary<ExpressionNode, ExpressionNode> Items { get; }

        public override object? Evaluate(RenderContext context)
        {
            var result = new Dictionary<object, object?>();

            foreach (var kvp in Items)
            {
                var key = kvp.Key.Evaluate(context);
                // A key that evaluates to null is dropped, and its value expression is never
                // evaluated.
                if (key == null)
                    continue; // Skip null keys

                var value = kvp.Value.Evaluate(context);
                // Because this is indexer assignment, key expressions that evaluate to equal
                // values keep only the value written last, so {1: 'a', 1: 'b'} yields a single
                // entry.
                result[key] = value;
            }

            return result;
        }
    }
}
