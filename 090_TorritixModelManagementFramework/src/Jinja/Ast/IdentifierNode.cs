using System;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents an identifier expression node
    /// </summary>
    internal class IdentifierNode : ExpressionNode
    {
        /// <summary>
        /// Initializes a new instance of the IdentifierNode class
        /// </summary>
        /// <param name="name">The identifier name</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public IdentifierNode(string name, int line, int column)
            : base(line, column)
        {
            // Lookup misses are left to GetVariable, which decides what an unknown name evaluates
            // to.
            Name = name ?? throw new ArgumentNullException(nameof(name));
        }

        /// <summary>
        /// Gets the identifier name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Evaluates the identifier expression
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>The variable value</returns>
        public override object Evaluate(RenderContext context)
        {
            // No dotted path is parsed here. Member access is handled by IndexNode or
            // AttributeNode.
            return context.GetVariable(Name);
        }
    }
}
