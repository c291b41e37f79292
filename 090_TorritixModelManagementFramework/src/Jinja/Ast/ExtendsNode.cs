using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents an extends node in the AST (for template inheritance)
    /// </summary>
    internal class ExtendsNode : AstNode
    {
        /// <summary>
        /// Creates a new extends node with the specified parent expression
        /// </summary>
        public ExtendsNode(ExpressionNode parentExpression, int line, int column)
            : base(line, column)
        {
            // The parent expression is required, and its evaluation is deferred until
            // GetParentName is called.
            ParentExpression = parentExpression ?? throw new ArgumentNullException(nameof(parentExpression));
        }

        /// <summary>
        /// The expression that evaluates to the parent template name
        /// </summary>
        public ExpressionNode ParentExpression { get; }

        /// <summary>
        /// Render the node to the output (extends nodes produce no direct output)
        /// </summary>
        public override void Render(RenderContext context)
        {
            // Extends nodes don't produce output directly
        }

        /// <summary>
        /// Evaluate the node (extends nodes have no value)
        /// </summary>
        public override object? Evaluate(RenderContext context)
        {
            // Evaluating this node yields null; the parent name comes only from GetParentName.
            return null;
        }

        /// <summary>
        /// Gets the parent template name by evaluating the parent expression
        /// </summary>
        public string GetParentName(RenderContext context)
        {
            // The parent expression is evaluated again on each call and is not cached.
            var result = ParentExpression.Evaluate(context);
            // Null evaluates to "", so callers must handle an empty parent name.
            return result?.ToString() ?? "";
        }
    }
}
