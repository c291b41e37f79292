/*
 * Root of a parsed template. Rendering either hands everything to an attached ExtendsNode or
 * writes the top-level children in order, trimming text beside nodes that carry whitespace-control
 * markers.
 */
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;
using System.Collections.Generic;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;

internal class TemplateNode : AstNode
{
    public List<AstNode> Children { get; }
    public ExtendsNode? ExtendsNode { get; set; }

    public TemplateNode()
    {
        Children = new List<AstNode>();
    }

    public TemplateNode(List<AstNode> children)
    {
        // A null list becomes an empty one, so rendering and GetChildren never meet a null
        // collection.
        Children = children ?? new List<AstNode>();
    }

    public override void Render(RenderContext context)
    {
        // If this template has an extends node, rendering is handled there
        if (ExtendsNode != null)
        {
            // Children are not rendered here when an extends node is present.
            ExtendsNode.Render(context);
        }
        else
        {
            // Render all child nodes with whitespace control
            WhitespaceControlHelper.RenderNodesWithWhitespaceControl(Children, context);
        }
    }

    public override IEnumerable<AstNode> GetChildren()
    {
        // The extends node is yielded before the children.
        if (ExtendsNode != null)
            yield return ExtendsNode;

        foreach (var child in Children)
            yield return child;
    }
}
