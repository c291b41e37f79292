using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a comment node
    /// </summary>
    internal class CommentNode : AstNode
    {
        /// <summary>
        /// The comment text is kept on the node; it never appears in the output.
        /// </summary>
        public CommentNode(string content, int line, int column)
            : base(line, column)
        {
            Content = content;
        }

        public string Content { get; }

        /// <summary>
        /// The trim flags are settable, but this node's Render does not act on them.
        /// </summary>
        public bool TrimLeft { get; set; }

        public bool TrimRight { get; set; }

        // Render the node to the output (comments produce no output)
        public override void Render(RenderContext context)
        {
            // Comments don't produce any output
        }

        // Evaluate the node (comments have no value)
        public override object? Evaluate(RenderContext context)
        {
            // A comment has no value, so it evaluates to null.
            return null;
        }
    }
}
