using System;
using System.Collections.Generic;
using System.Linq;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a list expression node
    /// </summary>
    internal class ListNode : ExpressionNode
    {
        /// <summary>
        /// Initializes a new instance of the ListNode class
        /// </summary>
        /// <param name="items">The list items</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public ListNode(List<ExpressionNode> items, int line, int column)
            : base(line, column)
        {
            Items = items ?? throw new ArgumentNullException(nameof(items));
        }

        /// <summary>
        /// Gets the list items
        /// </summary>
        public List<ExpressionNode> Items { get; }

        /// <summary>
        /// Evaluates the list expression
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>The evaluated list</returns>
        public override object Evaluate(RenderContext context)
        {
            // Items are evaluated in order, and a new list is built on each evaluation, so changes
            // to it are not shared between renders.
            return Items.Select(item => item.Evaluate(context)).ToList();
        }
    }
}
