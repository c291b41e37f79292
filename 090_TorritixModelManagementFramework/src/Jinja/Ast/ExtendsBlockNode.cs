using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Special node for blocks defined in a child template that extend a parent template
    /// </summary>
    internal class ExtendsBlockNode : BlockNode
    {
        public ExtendsBlockNode(
            ExpressionNode parentTemplate,
            int line,
            int column)
            : base(line, column)
        {
            ParentTemplate = parentTemplate;
        }

        public ExpressionNode ParentTemplate { get; }

        // Render the node to the output
        public override void Render(RenderContext context)
        {
            // This node writes no text; Render only applies the whitespace-control flags.
            if (TrimLeft)
            {
                // Trimming the left side removes whitespace that has already been written before
                // the tag.
                context.TrimTrailingWhitespace();
            }
            if (TrimRight)
            {
                // Trimming the right side marks the whitespace that comes next to be stripped when
                // it is rendered.
                context.SetTrimNextWhitespace();
            }
        }

        // Evaluate the node to the value of the parent template expression
        public override object? Evaluate(RenderContext context)
        {
            // Evaluating returns the parent template value as is, without converting it to a
            // string name.
            return ParentTemplate.Evaluate(context);
        }
    }
}
