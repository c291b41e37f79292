using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents raw content (text) in templates
    /// </summary>
    internal class RawNode : BlockNode
    {
        /// <summary>
        /// Initializes a new instance of the RawNode class
        /// </summary>
        /// <param name="content">The raw content</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public RawNode(string content, int line, int column)
            : base(line, column)
        {
            // The content is stored verbatim and is never parsed as template syntax.
            Content = content;
        }

        /// <summary>
        /// Gets the raw content
        /// </summary>
        public string Content { get; }

        /// <summary>
        /// Renders the raw content
        /// </summary>
        /// <param name="context">The render context</param>
        public override void Render(RenderContext context)
        {
            // The text goes through Write, so any pending trim flag applies to it.
            context.Write(Content);
        }

        /// <summary>
        /// Evaluates the raw content (not applicable for raw nodes)
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>The raw content itself</returns>
        public override object Evaluate(RenderContext context)
        {
            // Evaluation returns the text itself, so raw content can also be used as a value.
            return Content;
        }
    }
}
