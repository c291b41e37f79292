using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a literal value expression node
    /// </summary>
    internal class LiteralNode : ExpressionNode
    {
        /// <summary>
        /// Initializes a new instance of the LiteralNode class
        /// </summary>
        /// <param name="value">The literal value</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public LiteralNode(object value, int line, int column)
            : base(line, column)
        {
            // A null value is allowed and represents a null literal.
            Value = value;
        }

        /// <summary>
        /// Gets the literal value
        /// </summary>
        public object Value { get; }

        /// <summary>
        /// Evaluates the literal expression
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>The literal value</returns>
        public override object Evaluate(RenderContext context)
        {
            return Value;
        }

        /// <summary>
        /// Converts the literal to its string representation for debugging
        /// </summary>
        /// <returns>The string representation</returns>
        public override string ToString()
        {
            if (Value is bool bl)
            {
                // Booleans are written in lowercase to match template syntax, since .NET would
                // print True or False.
                return bl ? "true" : "false";
            }

            // A null literal is shown as the word "null" rather than an empty string.
            return Value?.ToString() ?? "null";
        }
    }
}
