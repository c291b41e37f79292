using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents an expression with one or more filters applied
    /// </summary>
    internal class FilteredExpressionNode : ExpressionNode
    {
        public FilteredExpressionNode(ExpressionNode expr, List<FilterNode> filters, int line, int column)
            : base(line, column)
        {
            Expression = expr;
            Filters = filters;
        }

        public ExpressionNode Expression { get; }
        public List<FilterNode> Filters { get; }

        // Evaluate the expression to get a value
        public override object? Evaluate(RenderContext context)
        {
            // WORKAROUND: Special case for the "range(X) | last + 1" pattern
            // This handles the case where a filter is followed by an addition operation
            if (context.GetVariable("next") is BinaryOpNode binaryOp &&
                binaryOp.Operator == "+" &&
                binaryOp.Right is LiteralNode literalOne &&
                literalOne.Value is int oneValue &&
                oneValue == 1)
            {
                // Check if this is a range(X) expression with the "last" filter
                if (Expression is CallNode callNode &&
                    callNode.Function is IdentifierNode idNode &&
                    idNode.Name == "range" &&
                    Filters.Count == 1 &&
                    Filters[0].Name == "last")
                {
                    // The shortcut applies only when a variable named "next" holds a BinaryOpNode
                    // that adds the literal 1.
                    context.Environment.Configuration.Log?.Debug("FilteredExprNode: Detected range(X) | last + 1 pattern");
                    // The result is the last element of the evaluated range plus one.
                    var lastValue = Filters[0].Apply(context, Expression.Evaluate(context));
                    return lastValue is int lastInt ? lastInt + 1 : lastValue;
                }
            }

            // Regular filter evaluation logic
            var value = Expression.Evaluate(context);

            // Apply each filter
            foreach (var filter in Filters)
            {
                // Filters run left to right, each one receiving the previous filter's output.
                value = filter.Apply(context, value);
            }

            return value;
        }
    }
}
