using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;
using System.Collections.Generic;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;

/// <summary>
/// Helper class for applying whitespace control in rendering nodes
/// </summary>
internal static class WhitespaceControlHelper
{
    /// <summary>
    /// Renders a list of AST nodes with proper whitespace control.
    /// Trims whitespace in text nodes adjacent to block, comment and variable nodes
    /// that use whitespace control markers.
    /// </summary>
    /// <param name="nodes">The nodes to render</param>
    /// <param name="context">The render context</param>
    /// <param name="blockTrimRight">When true, trim leading whitespace of the first text node in the list</param>
    /// <param name="blockEndTrimLeft">When true, trim trailing whitespace of the last text node in the list</param>
    public static void RenderNodesWithWhitespaceControl(List<AstNode> nodes, RenderContext context, bool blockTrimRight = false, bool blockEndTrimLeft = false)
    {
        // Trimming looks only at direct neighbours within this list.
        for (int i = 0; i < nodes.Count; i++)
        {
            var node = nodes[i];

            // Check if this is a text node that might need whitespace trimming
            if (node is TextNode textNode)
            {
                // Create a copy of the text node to avoid modifying the template AST
                var textNodeCopy = new TextNode(textNode.Text, textNode.Line, textNode.Column);

                // blockTrimRight only takes effect if the first node is text. A leading non-text
                // node leaves it unused.
                if (blockTrimRight && i == 0)
                {
                    textNodeCopy.TrimLeadingWhitespace();
                }

                // Apply left trim if the previous node trims the whitespace following it
                if (i > 0 && ShouldTrimRight(nodes[i - 1]))
                {
                    textNodeCopy.TrimLeadingWhitespace();
                }

                // Check if the following node trims the whitespace preceding it
                if (i < nodes.Count - 1 && ShouldTrimLeft(nodes[i + 1]))
                {
                    // Example: nodes ["Hi  \n", {{- name }}] output "Hi" followed directly by the
                    // value.
                    textNodeCopy.TrimTrailingWhitespace();
                }
                if (i == nodes.Count-1 && blockEndTrimLeft)
                {
                    textNodeCopy.TrimTrailingWhitespace();                    
                }
                // Text left empty after trimming is skipped entirely.
                if (!string.IsNullOrEmpty(textNodeCopy.Text))
                {
                    textNodeCopy.Render(context);
                }
            }
            else
            {
                // Non-text nodes - render normally
                node.Render(context);
            }
        }
    }
    /// <summary>
    /// Determines if a node should trim whitespace to its left (preceding whitespace)
    /// </summary>
    public static bool ShouldTrimLeft(AstNode node)
    {
        // Nodes without trim markers, text included, never request trimming.
        return node switch
        {
            VariableNode vn => vn.TrimLeft,
            BlockNode bn => bn.TrimLeft,
            CommentNode cn => cn.TrimLeft,
            _ => false
        };
    }

    /// <summary>
    /// Determines if a node should trim whitespace to its right (following whitespace)
    /// </summary>
    public static bool ShouldTrimRight(AstNode node)
    {
        return node switch
        {
            VariableNode vn => vn.TrimRight,
            BlockNode bn => bn.TrimRight,
            CommentNode cn => cn.TrimRight,
            _ => false
        };

    }


}
