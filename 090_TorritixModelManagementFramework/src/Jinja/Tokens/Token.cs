using System.Globalization;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Tokens;

/// <summary>
/// Represents a lexical token encountered during template parsing.
/// </summary>
/// <remarks>
/// <para>
/// A Token is the fundamental unit of the template lexical analysis phase.
/// Each token captures both the semantic meaning (type and value) and the
/// positional information needed for error reporting and debugging.
/// </para>
/// <para>
/// Tokens are immutable once created, ensuring thread safety during
/// template compilation and parsing.
/// </para>
/// </remarks>
public class Token
{
    /// <summary>
    /// Initializes a new token with the specified properties.
    /// </summary>
    /// <param name="type">The type classification of this token.</param>
    /// <param name="value">
    /// The semantic value of this token. For literals, this contains the parsed value.
    /// For identifiers and operators, this contains the text. Can be null for structural tokens.
    /// </param>
    /// <param name="line">The line number where this token appears in the source (1-based).</param>
    /// <param name="column">The column number where this token starts (1-based).</param>
    /// <param name="position">The absolute character position in the source text (0-based).</param>
    /// <param name="length">The number of characters this token spans in the source.</param>
    /// <param name="sourceName">The name of the source template file, if available.</param>
    public Token(TokenType type, object? value, int line, int column, int position, int length, string? sourceName = null)
    {
        Type = type;
        Value = value;
        Line = line;
        Column = column;
        Position = position;
        Length = length;
        SourceName = sourceName;
    }

    /// <summary>
    /// Gets the type classification of this token.
    /// </summary>
    public TokenType Type { get; }

    /// <summary>
    /// Gets the semantic value of this token, if applicable.
    /// </summary>
    /// <value>
    /// <para>The value interpretation depends on the token type:</para>
    /// <list type="bullet">
    /// <item>String: the literal string value</item>
    /// <item>Integer/Float: numeric values as strings (parsed later)</item>
    /// <item>Identifier/Name: the identifier text</item>
    /// <item>Operator: the operator symbol</item>
    /// <item>Structural tokens: typically null</item>
    /// </list>
    /// </value>
    public object? Value { get; }

    /// <summary>
    /// Gets the line number where this token begins in the source template.
    /// </summary>
    /// <value>The 1-based line number for error reporting and debugging.</value>
    public int Line { get; }

    /// <summary>
    /// Gets the column number where this token begins in the source line.
    /// </summary>
    /// <value>The 1-based column number for precise error location.</value>
    public int Column { get; }

    /// <summary>
    /// Gets the absolute character position where this token begins.
    /// </summary>
    /// <value>The 0-based absolute position for internal indexing and substring operations.</value>
    public int Position { get; }

    /// <summary>
    /// Gets the number of characters this token spans in the source text.
    /// </summary>
    /// <value>
    /// The character count from the original source. Useful for error highlighting
    /// and source reconstruction during debugging.
    /// </value>
    public int Length { get; }

    /// <summary>
    /// Gets the name of the source template file where this token originated, if available.
    /// </summary>
    /// <value>The source template name, or null if parsing from a string without a name.</value>
    public string? SourceName { get; }

    /// <summary>
    /// Gets the value as a string, converting if necessary.
    /// </summary>
    /// <returns>The string representation of this token's value, or empty string if null.</returns>
    public string GetStringValue()
    {
        // A null value gives an empty string, so a caller cannot tell a null value apart from an
        // empty string value.
        return Value?.ToString() ?? string.Empty;
    }

    /// <summary>
    /// Gets the value as a numeric type, parsing from string if necessary.
    /// </summary>
    /// <returns>The numeric value.</returns>
    /// <exception cref="InvalidOperationException">The token value is not a valid number.</exception>
    public double GetNumericValue()
    {
        // Known numeric types are converted directly. Anything else is parsed with the invariant
        // culture and thousands separators allowed, so "1,234.5" gives 1234.5.
        return Value switch
        {
            double d => d,
            float f => f,
            int i => i,
            long l => l,
            decimal m => (double)m,
            _ when double.TryParse(Value?.ToString(), NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out var parsed) => parsed,
            _ => throw new InvalidOperationException($"Token value '{Value}' is not a valid number")
        };
    }

    /// <summary>
    /// Gets the value as an integer, parsing from string if necessary.
    /// </summary>
    /// <returns>The integer value.</returns>
    /// <exception cref="InvalidOperationException">The token value is not a valid integer.</exception>
    public long GetIntegerValue()
    {
        // The double and float cases truncate toward zero: 3.9 gives 3 and -3.9 gives -3. Other
        // values are parsed with long.TryParse under the current culture and default integer
        // style, so "1,000" and "2.5" throw.
        return Value switch
        {
            long l => l,
            int i => i,
            double d => (long)d,
            float f => (long)f,
            _ when long.TryParse(Value?.ToString(), out var parsed) => parsed,
            _ => throw new InvalidOperationException($"Token value '{Value}' is not a valid integer")
        };
    }

    /// <summary>
    /// Determines whether this token has the specified type.
    /// </summary>
    /// <param name="type">The token type to check against.</param>
    /// <returns>True if this token has the specified type.</returns>
    public bool Is(TokenType type)
    {
        return Type == type;
    }

    /// <summary>
    /// Determines whether this token has any of the specified types.
    /// </summary>
    /// <param name="types">The token types to check against.</param>
    /// <returns>True if this token has any of the specified types.</returns>
    public bool IsAny(params TokenType[] types)
    {
        // An empty types array always returns false.
        return Array.IndexOf(types, Type) >= 0;
    }

    /// <summary>
    /// Determines whether this token represents a keyword.
    /// </summary>
    /// <returns>True if this is a keyword token.</returns>
    public bool IsKeyword()
    {
        // This relies on the keyword members of TokenType being declared together from And to Is.
        // Moving an enum member into or out of that range changes what counts as a keyword.
        return Type >= TokenType.And && Type <= TokenType.Is;
    }

    /// <summary>
    /// Determines whether this token represents an operator.
    /// </summary>
    /// <returns>True if this is an operator token.</returns>
    public bool IsOperator()
    {
        // Like IsKeyword, this depends on the declaration order of TokenType: two separate
        // contiguous ranges are treated as operators.
        return (Type >= TokenType.Plus && Type <= TokenType.GreaterEqual)
               || (Type >= TokenType.Pipe && Type <= TokenType.Assign);
    }

    /// <summary>
    /// Returns a debug string representation of this token.
    /// </summary>
    /// <returns>A string describing the token type, value, and position.</returns>
    public override string ToString()
    {
        var valueStr = Value != null ? $" '{Value}'" : "";
        // This gives, for example, "Name 'foo' at 3:7". Tokens with a null value show only the
        // type and the position.
        return $"{Type}{valueStr} at {Line}:{Column}";
    }
}
