using System;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents an include statement node
    /// </summary>
    internal class IncludeNode : BlockNode
    {
        /// <summary>
        /// Initializes a new instance of the IncludeNode class
        /// </summary>
        /// <param name="templateName">The name of the template to include</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public IncludeNode(string templateName, int line, int column)
            : base(line, column)
        {
            // The name is stored without validation because rendering never reads it.
            TemplateName = templateName;
        }

        /// <summary>
        /// Gets the template name
        /// </summary>
        public string TemplateName { get; }

        /// <summary>
        /// Renders the include node
        /// </summary>
        /// <param name="context">The render context</param>
        public override void Render(RenderContext context)
        {
            // Any template containing an include fails when it renders, not when it is parsed.
            throw new NotImplementedException("Include blocks are not yet implemented");
        }
        
        /// <summary>
        /// Evaluates the include node (not applicable as it doesn't return a value)
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>Always returns null</returns>
        public override object Evaluate(RenderContext context)
        {
            // Include blocks don't return values themselves
            Render(context);
            // This line is never reached, because Render always throws.
            return null;
        }
    }
}
