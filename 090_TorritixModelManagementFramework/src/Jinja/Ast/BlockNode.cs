namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;

/// <summary>
/// Base class for nodes that represent block constructs (if, for, etc.).
/// </summary>
internal abstract class BlockNode : AstNode
{
    /// <summary>
    /// Initializes a new instance of the <see cref="BlockNode"/> class.
    /// </summary>
    protected BlockNode(int line, int column) : base(line, column)
    {
    }

    /// <summary>
    /// Gets or sets a value indicating whether to trim whitespace before the block.
    /// </summary>
    public bool TrimLeft { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to trim whitespace after the block.
    /// </summary>
    public bool TrimRight { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to trim whitespace before the end tag.
    /// </summary>
    public bool EndTrimLeft { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether to trim whitespace after the end tag.
    /// </summary>
    public bool EndTrimRight { get; set; }
}
