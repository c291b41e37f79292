using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Exceptions;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;

/// <summary>
/// Node for import statements: {% import "file" as name %}
/// </summary>
internal class ImportNode : BlockNode
{
    public ImportNode(int line, int column) : base(line, column) { }

    public override void Render(RenderContext context)
    {
        // A template containing this block still parses, but fails here when rendered. The throw
        // comes before any use of the context.
        throw new NotImplementedException("Import blocks are not yet implemented");
    }

    public override object? Evaluate(RenderContext context)
    {
        // Evaluate goes through Render, so using this node as an expression fails with the same
        // NotImplementedException and message as rendering it.
        Render(context);
        // Never reached, because Render always throws. The compiler still requires a return value
        // on this path.
        return null;
    }
}

/// <summary>
/// Node for from-import statements: {% from "file" import name %}
/// </summary>
internal class FromImportNode : BlockNode
{
    public FromImportNode(int line, int column) : base(line, column) { }

    public override void Render(RenderContext context)
    {
        throw new NotImplementedException("From-import blocks are not yet implemented");
    }

    public override object? Evaluate(RenderContext context)
    {
        // Fails through Render with the from-import message, as in ImportNode.
        Render(context);
        return null;
    }
}

/// <summary>
/// Node for call blocks: {% call func() %}...{% endcall %}
/// </summary>
internal class CallBlockNode : BlockNode
{
    public CallBlockNode(int line, int column) : base(line, column) { }

    public override void Render(RenderContext context)
    {
        throw new NotImplementedException("Call blocks are not yet implemented");
    }

    public override object? Evaluate(RenderContext context)
    {
        // Fails through Render with the call-block message.
        Render(context);
        return null;
    }
}

/// <summary>
/// Node for filter blocks: {% filter upper %}...{% endfilter %}
/// </summary>
internal class FilterBlockNode : BlockNode
{
    public FilterBlockNode(int line, int column) : base(line, column) { }

    public override void Render(RenderContext context)
    {
        throw new NotImplementedException("Filter blocks are not yet implemented");
    }

    public override object? Evaluate(RenderContext context)
    {
        // Fails through Render with the filter-block message.
        Render(context);
        return null;
    }
}

/// <summary>
/// Node for autoescape blocks: {% autoescape true %}...{% endautoescape %}
/// </summary>
internal class AutoescapeNode : BlockNode
{
    public AutoescapeNode(int line, int column) : base(line, column) { }

    public override void Render(RenderContext context)
    {
        throw new NotImplementedException("Autoescape blocks are not yet implemented");
    }

    public override object? Evaluate(RenderContext context)
    {
        // Fails through Render with the autoescape message.
        Render(context);
        return null;
    }
}

/// <summary>
/// Node for with blocks: {% with name = value %}...{% endwith %}
/// </summary>
internal class WithNode : BlockNode
{
    public WithNode(int line, int column) : base(line, column) { }

    public override void Render(RenderContext context)
    {
        throw new NotImplementedException("With blocks are not yet implemented");
    }

    public override object? Evaluate(RenderContext context)
    {
        // Fails through Render with the with-block message.
        Render(context);
        return null;
    }
}

/// <summary>
/// Node for trans blocks: {% trans %}...{% endtrans %}
/// </summary>
internal class TransNode : BlockNode
{
    public TransNode(int line, int column) : base(line, column) { }

    public override void Render(RenderContext context)
    {
        throw new NotImplementedException("Trans blocks are not yet implemented");
    }

    public override object? Evaluate(RenderContext context)
    {
        // Fails through Render with the trans-block message.
        Render(context);
        return null;
    }
}
