/*
 * Renders an expression node by evaluating it against the render context and writing the resulting
 * value to the output.
 */
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    internal abstract class ExpressionNode : AstNode
    {
        protected ExpressionNode(int line, int column) : base(line, column) { }
        public override void Render(RenderContext context)
        {
            var value = Evaluate(context);
            // A null result writes nothing, so an expression that yields null leaves no trace in
            // the output.
            if (value is not null)
            {
                context.WriteValue(value);
            }
        }
    }
}
