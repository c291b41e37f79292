/*
 * Evaluates an inline if/else expression by testing the condition and then evaluating one of the
 * two branches, using its own truthiness rules where null, false, empty strings, empty collections
 * and a zero int or double count as false.
 */
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a conditional (ternary) expression node: <expr1> if <condition> else <expr2>
    /// </summary>
    internal class ConditionalExprNode : ExpressionNode
    {
        public ConditionalExprNode(
            ExpressionNode trueExpr,
            ExpressionNode condition,
            ExpressionNode falseExpr,
            int line,
            int column)
            : base(line, column)
        {
            TrueExpr = trueExpr;
            Condition = condition;
            FalseExpr = falseExpr;
        }

        public ExpressionNode TrueExpr { get; }
        public ExpressionNode Condition { get; }
        public ExpressionNode FalseExpr { get; }

        /// <summary>
        /// Only the chosen branch is evaluated, so the other branch's side effects or errors never
        /// happen; a condition that yields an empty list returns FalseExpr's value.
        /// </summary>
        public override object? Evaluate(RenderContext context)
        {
            var condResult = Condition.Evaluate(context);
            if (IsTruthy(condResult))
                return TrueExpr.Evaluate(context);
            else
                return FalseExpr.Evaluate(context);
        }

        private static bool IsTruthy(object? value)
        {
            if (value == null)
                return false;

            // Boolean values
            if (value is bool b)
                return b;

            // Strings (empty is false)
            if (value is string str)
                return !string.IsNullOrEmpty(str);

            // Collections
            if (value is System.Collections.IEnumerable enumerable)
            {
                // Stops at the first element, so a non-empty sequence counts as true without being
                // enumerated in full.
                foreach (var _ in enumerable)
                    return true;
                return false;
            }

            // Only a double or int zero is falsy; a zero of another numeric type, such as long or
            // decimal, falls through to the final true.
            if (value is double doubleValue)
                return doubleValue != 0.0;
            if (value is int number)
                return number != 0;

            return true;
        }
    }
}
