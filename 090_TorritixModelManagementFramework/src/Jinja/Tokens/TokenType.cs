namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Tokens;

/// <summary>
/// Represents all possible token types in Jinja templates
/// </summary>
public enum TokenType
{
    // Literals
    Text,           // Raw text outside tags
    /// <summary>
    /// Integer also covers prefixed hex, octal and binary forms, not only decimal digits.
    /// </summary>
    Integer,        // Integer literal: 42, 0x1F, 0o755, 0b101
    Float,          // Float literal: 3.14, 1.0e-4
    String,         // String literal: "hello", 'world'
    Identifier,     // Variable/function names

    // Delimiters
    VariableStart,  // {{
    VariableEnd,    // }}
    BlockStart,     // {%
    BlockEnd,       // %}
    CommentStart,   // {#
    CommentEnd,     // #}

    // Operators
    Plus,           // +
    Minus,          // -
    Multiply,       // *
    Divide,         // /
    /// <summary>
    /// "//" and "**" begin with "/" and "*", so the lexer must try the two-character form first or
    /// it will split them.
    /// </summary>
    IntDivide,      // //
    Modulo,         // %
    Power,          // **
    Equal,          // ==
    NotEqual,       // !=
    Less,           // <
    /// <summary>
    /// "&lt;=" and "&gt;=" likewise share a first character with "&lt;" and "&gt;", and need the
    /// longer match first.
    /// </summary>
    LessEqual,      // <=
    Greater,        // >
    GreaterEqual,   // >=
    /// <summary>
    /// Word operators. They are lexed as these kinds rather than as Identifier.
    /// </summary>
    And,            // and
    Or,             // or
    Not,            // not
    In,             // in
    Is,             // is

    // Punctuation
    LeftParen,      // (
    RightParen,     // )
    LeftBracket,    // [
    RightBracket,   // ]
    LeftBrace,      // {
    RightBrace,     // }
    Comma,          // ,
    Dot,            // .
    Colon,          // :
    Semicolon,      // ;
    Pipe,           // |
    Tilde,          // ~
    /// <summary>
    /// A single "=" is assignment. Comparison needs "==".
    /// </summary>
    Assign,         // =

    // Keywords
    If,             // if
    Elif,           // elif
    Else,           // else
    EndIf,          // endif
    For,            // for
    EndFor,         // endfor
    While,          // while
    EndWhile,       // endwhile
    Break,          // break
    Continue,       // continue
    Block,          // block
    EndBlock,       // endblock
    Extends,        // extends
    Include,        // include
    Import,         // import
    From,           // from
    As,             // as
    Macro,          // macro
    EndMacro,       // endmacro
    Call,           // call
    EndCall,        // endcall
    Filter,         // filter
    EndFilter,      // endfilter
    Set,            // set
    EndSet,         // endset
    Raw,            // raw
    EndRaw,         // endraw
    With,           // with
    EndWith,        // endwith
    Autoescape,     // autoescape
    EndAutoescape,  // endautoescape
    Trans,          // trans
    EndTrans,       // endtrans
    Pluralize,      // pluralize
    Do,             // do
    /// <summary>
    /// Literal keywords for boolean and null values.
    /// </summary>
    True,           // true
    False,          // false
    None,           // none
    Recursive,      // recursive
    Scoped,         // scoped
    Required,       // required
    Ignore,         // ignore
    Missing,        // missing
    Context,        // context
    Without,        // without
    Trimmed,        // trimmed
    NoTrimmed,      // notrimmed

    // Special
    Eof,            // End of file
    Newline,        // Line break
    Whitespace,     // Spaces/tabs (when it matters)
    /// <summary>
    /// The same character as Minus, distinguished only by standing directly inside a tag delimiter.
    /// </summary>
    WhitespaceControl, // - in {{- or -}}
    LineStatementPrefix, // # at start of line
    /// <summary>
    /// "##" starts with "#", so it must be matched before LineStatementPrefix.
    /// </summary>
    LineCommentPrefix,   // ## at start of line
}
