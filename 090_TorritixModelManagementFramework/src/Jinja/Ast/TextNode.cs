/*
 * Literal template text between tags, written unchanged at render time.
 */
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;

internal class TextNode : AstNode
{
    public TextNode(string text, int line, int column) : base(line, column)
    {
        Text = text;
    }

    public string Text { get; private set; }

    /// <summary>
    /// The trim methods replace Text in place. WhitespaceControlHelper calls them on a copy, so the
    /// shared parsed tree keeps its original text.
    /// </summary>
    public void TrimLeadingWhitespace()
    {
        Text = Text.TrimStart();
    }

    public void TrimTrailingWhitespace()
    {
        Text = Text.TrimEnd();
    }

    public override void Render(RenderContext context)
    {
        context.Write(Text);
    }

    public override object? Evaluate(RenderContext context)
    {
        // Text nodes return their raw text when evaluated
        return Text;
    }
}
