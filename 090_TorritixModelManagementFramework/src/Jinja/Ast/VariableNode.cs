/*
 * Output tag `{{ expr | filters }}`. The expression is evaluated and passed through each filter in
 * list order, each filter receiving the previous result, and the final value is written to the
 * render context.
 */
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;
using System.Collections.Generic;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;

internal class VariableNode : AstNode
{
    public VariableNode(ExpressionNode expression, List<FilterNode> filters, bool trimLeft, bool trimRight, int line, int column)
        : base(line, column)
    {
        Expression = expression;
        Filters = filters;
        TrimLeft = trimLeft;
        TrimRight = trimRight;
    }

    public VariableNode(ExpressionNode expression, int line, int column)
        : base(line, column)
    {
        Expression = expression;
        // With no filters and no trim markers, the node writes the bare expression value.
        Filters = new List<FilterNode>();
        TrimLeft = false;
        TrimRight = false;
    }

    public ExpressionNode Expression { get; }
    public List<FilterNode> Filters { get; }
    public bool TrimLeft { get; set; }
    public bool TrimRight { get; set; }

    public override void Render(RenderContext context)
    {
        var value = Expression.Evaluate(context);

        // Apply filters
        foreach (var filter in Filters)
        {
            value = filter.Apply(context, value);
        }

        // Write the final value to output (WriteValue handles safety)
        if (value != null)
        {
            // A null result writes nothing, not an empty or placeholder string.
            context.WriteValue(value);
        }

        // Handle trim_right (-}})
        if (TrimRight)
        {
            // The flag is set after writing, so only text that follows this tag is trimmed.
            // WhitespaceControlHelper also reads TrimLeft and TrimRight to trim neighbouring text
            // nodes.
            context.SetTrimNextWhitespace();
        }
    }

    public override object? Evaluate(RenderContext context)
    {
        // This runs the same pipeline as Render but returns the value, without writing it or
        // touching the trim flag.
        var value = Expression.Evaluate(context);

        // Apply filters
        foreach (var filter in Filters)
        {
            value = filter.Apply(context, value);
        }

        return value;
    }
}
