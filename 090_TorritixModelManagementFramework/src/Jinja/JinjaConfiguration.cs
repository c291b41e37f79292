using DaldeLix.Common;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja;

/// <summary>
/// Configuration settings for the Jinja templating engine.
/// </summary>
/// <remarks>
/// <para>
/// This class encapsulates all configurable aspects of the Jinja templating engine,
/// allowing fine-grained control over template processing, compilation, and rendering behavior.
/// </para>
/// <para>
/// The configuration affects how templates are parsed, compiled, cached, and rendered.
/// Choose settings carefully based on your use case, especially for performance-critical
/// applications where certain options (like caching) can significantly
/// impact performance.
/// </para>
/// </remarks>
internal class JinjaConfiguration
{
    /// <summary>
    /// When this is null, the key-renaming debug messages in JinjaEnvironment and Template are
    /// skipped.
    /// </summary>
    public ILog? Log { get; set; }
    /// <summary>
    /// Gets or sets the starting delimiter for variable expressions.
    /// </summary>
    /// <value>
    /// The string that marks the beginning of a template variable expression.
    /// Defaults to "{{" (double curly brace).
    /// </value>
    public string VariableStartString { get; set; } = "{{";

    /// <summary>
    /// Gets or sets the ending delimiter for variable expressions.
    /// </summary>
    /// <value>
    /// The string that marks the end of a template variable expression.
    /// Defaults to "}}" (double curly brace).
    /// </value>
    public string VariableEndString { get; set; } = "}}";

    /// <summary>
    /// Gets or sets the starting delimiter for block statements.
    /// </summary>
    /// <value>
    /// The string that marks the beginning of a template block statement.
    /// Defaults to "{%" (curly brace with percent).
    /// </value>
    public string BlockStartString { get; set; } = "{%";

    /// <summary>
    /// Gets or sets the ending delimiter for block statements.
    /// </summary>
    /// <value>
    /// The string that marks the end of a template block statement.
    /// Defaults to "%}" (percent with curly brace).
    /// </value>
    public string BlockEndString { get; set; } = "%}";

    /// <summary>
    /// Gets or sets the starting delimiter for comments.
    /// </summary>
    /// <value>
    /// The string that marks the beginning of a template comment.
    /// Defaults to "{#" (curly brace with hash).
    /// </value>
    public string CommentStartString { get; set; } = "{#";

    /// <summary>
    /// Gets or sets the ending delimiter for comments.
    /// </summary>
    /// <value>
    /// The string that marks the end of a template comment.
    /// Defaults to "#}" (hash with curly brace).
    /// </value>
    public string CommentEndString { get; set; } = "#}";

    /// <summary>
    /// Gets or sets the prefix that indicates the start of a line statement.
    /// </summary>
    /// <value>
    /// The string that indicates a line-based template statement.
    /// When set to null or empty, line statements are disabled.
    /// </value>
    public string? LineStatementPrefix { get; set; }  // disabled by default

    /// <summary>
    /// Gets or sets the prefix that indicates the start of a line comment.
    /// </summary>
    /// <value>
    /// The string that indicates a line-based template comment.
    /// When set to null or empty, line comments are disabled.
    /// </value>
    public string? LineCommentPrefix { get; set; }    // disabled by default

    /// <summary>
    /// Gets or sets whether to remove the first newline after a block.
    /// </summary>
    /// <value>
    /// When true, removes the first newline character that follows a block tag.
    /// Defaults to false.
    /// </value>
    public bool TrimBlocks { get; set; } = false;

    /// <summary>
    /// Gets or sets whether to strip leading whitespace from blocks.
    /// </summary>
    /// <value>
    /// When true, removes leading whitespace and newlines from block tags.
    /// Defaults to false.
    /// </value>
    public bool LstripBlocks { get; set; } = false;

    /// <summary>
    /// Gets or sets whether to preserve trailing newlines in the output.
    /// </summary>
    /// <value>
    /// When true, preserves the trailing newline at the end of templates.
    /// Defaults to false.
    /// </value>
    public bool KeepTrailingNewline { get; set; } = false;

    /// <summary>
    /// Gets or sets whether to enable automatic HTML escaping.
    /// </summary>
    /// <value>
    /// When true, variables are automatically escaped unless marked as safe.
    /// Essential for preventing XSS vulnerabilities in web applications.
    /// Defaults to false.
    /// </value>
    public bool AutoEscape { get; set; } = false;

    /// <summary>
    /// Gets or sets the template loader for loading templates from various sources.
    /// </summary>
    /// <value>
    /// The loader responsible for fetching template content from file systems
    /// or other sources.
    /// </value>
    public ITemplateLoader? Loader { get; set; }

    /// <summary>
    /// Gets or sets the string used for newlines in output.
    /// </summary>
    /// <value>
    /// The character sequence used to represent line breaks in the output.
    /// Defaults to the system's environment newline sequence.
    /// </value>
    public string NewlineSequence { get; set; } = Environment.NewLine;

    /// <summary>
    /// Gets or sets whether accessing undefined variables should raise an error.
    /// </summary>
    /// <value>
    /// When true, accessing undefined variables throws exceptions.
    /// When false, undefined variables return empty strings.
    /// Defaults to false.
    /// </value>
    public bool StrictVariables { get; set; } = false;

    /// <summary>
    /// Gets or sets whether to enable caching of compiled templates.
    /// </summary>
    /// <value>
    /// When true, compiled templates are cached in memory for faster subsequent access.
    /// Disabling this has a significant performance impact.
    /// Defaults to true.
    /// </value>
    public bool EnableCaching { get; set; } = true;

    /// <summary>
    /// Gets or sets the maximum recursion depth for template rendering.
    /// </summary>
    /// <value>
    /// The maximum number of nested template calls or deep object traversal rendering allows.
    /// Defaults to 100.
    /// </value>
    public int MaxRecursionDepth { get; set; } = 100;

    /// <summary>
    /// Gets or sets whether to enable async template processing.
    /// </summary>
    /// <value>
    /// When true, enables async/await for template loading and certain operations.
    /// Defaults to false.
    /// </value>
    public bool EnableAsync { get; set; } = false;

    /// <summary>
    /// Gets or sets whether to optimize the abstract syntax tree.
    /// </summary>
    /// <value>
    /// When true, the AST optimization pass is applied after parsing.
    /// Defaults to true.
    /// </value>
    public bool OptimizeAst { get; set; } = true;

    /// <summary>
    /// Gets or sets the file extensions that enable automatic escaping.
    /// </summary>
    /// <value>
    /// The collection of file extensions (including the dot) where auto-escaping is applied.
    /// Defaults to HTML-related extensions.
    /// </value>
    public HashSet<string> AutoEscapeExtensions { get; set; } =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase) { ".html", ".htm", ".xml", ".xhtml" };

    /// <summary>
    /// Gets or sets the variable renamer for transforming variable names during template processing.
    /// </summary>
    /// <value>
    /// The renaming strategy to apply to variables, defaulting to snake_case renaming.
    /// </value>
    public IVariableRenamer? VariableRenamer { get; set; } = new PascalToSnakeCaseRenamer();

    /// <summary>
    /// Creates a copy of this configuration instance.
    /// </summary>
    /// <returns>A new JinjaConfiguration instance with the same values.</returns>
    /// <remarks>
    /// This method creates a copy of the configuration, allowing
    /// modifications to the clone's settings without affecting the original configuration.
    /// The loader and variable renamer instances are shared with the original.
    /// </remarks>
    public JinjaConfiguration Clone()
    {
        // AutoEscapeExtensions is rebuilt with the same case-insensitive comparer, so adding or
        // removing extensions on the clone leaves the original set untouched. Loader and
        // VariableRenamer are the same instances, so any state they hold is shared between both
        // configurations. All other members are strings, bools or ints and are copied by value.
        return new JinjaConfiguration
        {
            VariableStartString = this.VariableStartString,
            VariableEndString = this.VariableEndString,
            BlockStartString = this.BlockStartString,
            BlockEndString = this.BlockEndString,
            CommentStartString = this.CommentStartString,
            CommentEndString = this.CommentEndString,
            LineStatementPrefix = this.LineStatementPrefix,
            LineCommentPrefix = this.LineCommentPrefix,
            TrimBlocks = this.TrimBlocks,
            LstripBlocks = this.LstripBlocks,
            KeepTrailingNewline = this.KeepTrailingNewline,
            AutoEscape = this.AutoEscape,
            EnableCaching = this.EnableCaching,
            Loader = this.Loader,
            NewlineSequence = this.NewlineSequence,
            StrictVariables = this.StrictVariables,
            EnableAsync = this.EnableAsync,
            MaxRecursionDepth = this.MaxRecursionDepth,
            OptimizeAst = this.OptimizeAst,
            AutoEscapeExtensions = new HashSet<string>(this.AutoEscapeExtensions, StringComparer.OrdinalIgnoreCase),
            VariableRenamer = this.VariableRenamer
        };
    }
}
