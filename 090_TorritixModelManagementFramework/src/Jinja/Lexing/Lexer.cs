/*
 * Turns template source into a flat list of tokens, each with its offset, length, line and column.
 * Tokenize walks the input once and, at each position, tries a raw section, a comment, a variable
 * tag, a block tag and then plain text, in that order. Tag contents go through
 * TokenizeExpressionWithWhitespaceControl, which skips whitespace and hands each token to
 * TokenizeInnerExpression until the tag's end string. Position, line and column are passed by ref
 * through the helpers as one shared cursor. IsContextAwareKeywordUsedAsIdentifier reads the
 * growing token list back to choose between keyword and identifier.
 */
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Exceptions;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Tokens;
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Lexing
{
    internal partial class Lexer
    {
        /// <summary>
        /// Supplies the start and end strings for comments, variable tags and block tags; every
        /// delimiter match in the lexer reads them from here rather than using fixed text.
        /// </summary>
        private readonly JinjaConfiguration _config;
        /// <summary>
        /// Maps each reserved word to its token type; it is built with OrdinalIgnoreCase, so "IF"
        /// or "True" also lex as keywords.
        /// </summary>
        private readonly Dictionary<string, TokenType> _keywords;
        /// <summary>
        /// Keywords that IsContextAwareKeywordUsedAsIdentifier may turn into identifiers after in,
        /// for or a comma inside a for expression; only "block" is listed, and lookups are
        /// case-insensitive.
        /// </summary>
        private readonly HashSet<string> _contextAwareKeywords;
        // Text extraction regexes
        private readonly Regex _numberRegex = NumberRegex();
        private readonly Regex _nameRegex = NameRegex();

        /// <summary>
        /// Throws ArgumentNullException for a null configuration; the two keyword tables are built
        /// once per instance and not changed afterwards.
        /// </summary>
        public Lexer(JinjaConfiguration configuration)
        {
            _config = configuration ?? throw new ArgumentNullException(nameof(configuration));

            // Keywords that can also be used as identifiers in certain contexts (e.g., dot notation)
            _contextAwareKeywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
            {
                "block"
            };

            // Initialize keyword mapping
            _keywords = new Dictionary<string, TokenType>(StringComparer.OrdinalIgnoreCase)
            {
                ["if"] = TokenType.If,
                ["elif"] = TokenType.Elif,
                ["else"] = TokenType.Else,
                ["endif"] = TokenType.EndIf,
                ["for"] = TokenType.For,
                ["endfor"] = TokenType.EndFor,
                ["while"] = TokenType.While,
                ["endwhile"] = TokenType.EndWhile,
                ["break"] = TokenType.Break,
                ["continue"] = TokenType.Continue,
                ["block"] = TokenType.Block,
                ["endblock"] = TokenType.EndBlock,
                ["extends"] = TokenType.Extends,
                ["include"] = TokenType.Include,
                ["import"] = TokenType.Import,
                ["from"] = TokenType.From,
                ["as"] = TokenType.As,
                ["macro"] = TokenType.Macro,
                ["endmacro"] = TokenType.EndMacro,
                ["call"] = TokenType.Call,
                ["endcall"] = TokenType.EndCall,
                ["filter"] = TokenType.Filter,
                ["endfilter"] = TokenType.EndFilter,
                ["set"] = TokenType.Set,
                ["endset"] = TokenType.EndSet,
                ["raw"] = TokenType.Raw,
                ["endraw"] = TokenType.EndRaw,
                ["with"] = TokenType.With,
                ["endwith"] = TokenType.EndWith,
                ["autoescape"] = TokenType.Autoescape,
                ["endautoescape"] = TokenType.EndAutoescape,
                ["trans"] = TokenType.Trans,
                ["endtrans"] = TokenType.EndTrans,
                ["pluralize"] = TokenType.Pluralize,
                ["do"] = TokenType.Do,
                ["true"] = TokenType.True,
                ["false"] = TokenType.False,
                ["none"] = TokenType.None,
                ["and"] = TokenType.And,
                ["or"] = TokenType.Or,
                ["not"] = TokenType.Not,
                ["in"] = TokenType.In,
                ["is"] = TokenType.Is,
                ["recursive"] = TokenType.Recursive,
                ["scoped"] = TokenType.Scoped,
                ["required"] = TokenType.Required,
                ["ignore"] = TokenType.Ignore,
                ["missing"] = TokenType.Missing,
                ["context"] = TokenType.Context,
                ["without"] = TokenType.Without,
                ["trimmed"] = TokenType.Trimmed,
                ["notrimmed"] = TokenType.NoTrimmed
            };
        }

        public List<Token> Tokenize(string input, string? sourceName = null)
        {
            var tokens = new List<Token>();
            // Offset into input plus the 1-based line and column of that offset; every helper
            // advances the three together, so token positions stay in step with the text.
            int position = 0;
            int line = 1;
            int column = 1;

            while (position < input.Length)
            {
                // Handle raw blocks first (they have highest priority)
                if (TryMatchRawBlock(input, position, out var rawContent, out var rawLength))
                {
                    // The whole raw section becomes one Text token holding its content verbatim,
                    // positioned at the opening raw tag; rawLength covers both tags and any
                    // whitespace taken by a trailing trim marker.
                    tokens.Add(new Token(TokenType.Text, rawContent, line, column, position, rawLength, sourceName));
                    // Line and column are advanced before position, because UpdatePosition scans
                    // forward from the old position to count newlines.
                    UpdatePosition(input, position, rawLength, ref line, ref column);
                    position += rawLength;
                    continue;
                }

                // Handle comments
                if (TryMatch(input, position, _config.CommentStartString))
                {
                    // commentStart keeps the opener's offset for the length and the token offsets,
                    // since position moves past the start string on the next line.
                    int commentStart = position;
                    position += _config.CommentStartString.Length;
                    // The comment closes at the first end string after the opener, so comments do
                    // not nest; with no end string the lexer throws, citing the opener's line and
                    // column.
                    int commentEnd = input.IndexOf(_config.CommentEndString, position);

                    if (commentEnd == -1)
                        throw new Exception($"Unclosed comment at line {line}, column {column}");

                    // Length runs from the opener through the closer. For example, with {# and #},
                    // the text {# hi #} at offset 0 has its closer at 6, giving 6 + 2 - 0 = 8.
                    int commentLength = commentEnd + _config.CommentEndString.Length - commentStart;

                    // The comment becomes CommentStart, its text and CommentEnd, with a
                    // WhitespaceControl token for a `-` after `{#` or before `#}`, so the parser
                    // applies its whitespace control like that of the other tags.
                    var trimLeft = position < commentEnd && input[position] == '-';
                    // The test commentEnd - 1 > position keeps a lone dash from counting twice: in
                    // {#-#} the dash sits at commentEnd - 1, so it is only a left trim and no text
                    // token follows.
                    var trimRight = commentEnd - 1 > position && input[commentEnd - 1] == '-';
                    var contentStart = position + (trimLeft ? 1 : 0);
                    var contentEnd = commentEnd - (trimRight ? 1 : 0);
                    // Every token of the comment carries the opener's line and column, because
                    // line and column are only advanced after all of them are added.
                    tokens.Add(new Token(TokenType.CommentStart, _config.CommentStartString, line, column, commentStart, _config.CommentStartString.Length, sourceName));
                    if (trimLeft)
                        tokens.Add(new Token(TokenType.WhitespaceControl, "-", line, column, position, 1, sourceName));
                    // An empty body adds no text token. For example, {##} gives only CommentStart
                    // and CommentEnd, and {#--#} adds just the two WhitespaceControl tokens
                    // between them.
                    if (contentEnd > contentStart)
                        tokens.Add(new Token(TokenType.Text, input[contentStart..contentEnd], line, column, contentStart, contentEnd - contentStart, sourceName));
                    if (trimRight)
                        tokens.Add(new Token(TokenType.WhitespaceControl, "-", line, column, commentEnd - 1, 1, sourceName));
                    tokens.Add(new Token(TokenType.CommentEnd, _config.CommentEndString, line, column, commentEnd, _config.CommentEndString.Length, sourceName));

                    // Skip comment content but update position
                    UpdatePosition(input, commentStart, commentLength, ref line, ref column);

                    // Jumps past the end string; UpdatePosition has already moved line and column
                    // over the same span.
                    position = commentEnd + _config.CommentEndString.Length;
                    continue;
                }

                // Handle variable expressions {{ ... }}
                if (TryMatch(input, position, _config.VariableStartString))
                {
                    // The opener is emitted on its own; the closing token is added by
                    // TokenizeExpressionWithWhitespaceControl, which returns with position just
                    // past the end string.
                    tokens.Add(new Token(TokenType.VariableStart, _config.VariableStartString, line, column, position, _config.VariableStartString.Length, sourceName));
                    UpdatePosition(input, position, _config.VariableStartString.Length, ref line, ref column);
                    position += _config.VariableStartString.Length;

                    // Check for whitespace control start
                    if (position < input.Length && input[position] == '-')
                    {
                        // A dash right after the opener becomes WhitespaceControl rather than
                        // Minus; column is bumped by hand because a dash is never a newline.
                        tokens.Add(new Token(TokenType.WhitespaceControl, "-", line, column, position, 1, sourceName));
                        position++;
                        column++;
                    }

                    // Tokenize expression inside variable
                    string endDelimiter = _config.VariableEndString;
                    // The dashed end string lets x -}} close the tag with a trim marker instead of
                    // lexing the dash as a Minus operator.
                    string modifiedEndDelimiter = "-" + _config.VariableEndString;
                    TokenizeExpressionWithWhitespaceControl(input, ref position, ref line, ref column, tokens, sourceName, endDelimiter, modifiedEndDelimiter, TokenType.VariableEnd);

                    continue;
                }

                // Handle block statements {% ... %}
                if (TryMatch(input, position, _config.BlockStartString))
                {
                    tokens.Add(new Token(TokenType.BlockStart, _config.BlockStartString, line, column, position, _config.BlockStartString.Length, sourceName));
                    UpdatePosition(input, position, _config.BlockStartString.Length, ref line, ref column);
                    position += _config.BlockStartString.Length;

                    // Check for whitespace control start
                    if (position < input.Length && input[position] == '-')
                    {
                        // Handles the dash as in variable tags: {%- if x %} gives BlockStart,
                        // WhitespaceControl, If, Identifier and BlockEnd.
                        tokens.Add(new Token(TokenType.WhitespaceControl, "-", line, column, position, 1, sourceName));
                        position++;
                        column++;
                    }

                    // Tokenize expression inside block
                    string endDelimiter = _config.BlockEndString;
                    string modifiedEndDelimiter = "-" + _config.BlockEndString;
                    TokenizeExpressionWithWhitespaceControl(input, ref position, ref line, ref column, tokens, sourceName, endDelimiter, modifiedEndDelimiter, TokenType.BlockEnd);

                    continue;
                }

                // If none of the above, tokenize as regular text
                int textStart = position;
                // The text token keeps the line and column where the run began, captured before
                // the scan below moves them.
                int textLine = line;
                int textColumn = column;

                // Consumes characters until any of the three start strings or the end of input; a
                // raw section begins with the block start string, so the scan stops there and the
                // next outer pass handles it.
                while (position < input.Length &&
                      !TryMatch(input, position, _config.VariableStartString) &&
                      !TryMatch(input, position, _config.BlockStartString) &&
                      !TryMatch(input, position, _config.CommentStartString))
                {
                    if (input[position] == '\n')
                    {
                        line++;
                        column = 1;
                    }
                    else
                    {
                        column++;
                    }

                    position++;
                }

                if (position > textStart)
                {
                    string textContent = input.Substring(textStart, position - textStart);
                    int actualTextLine = textLine;
                    int actualTextColumn = textColumn;

                    if (textContent.StartsWith('\n'))
                    {
                        actualTextLine++;
                        actualTextColumn = 1;
                    }

                    tokens.Add(new Token(TokenType.Text, textContent, actualTextLine, actualTextColumn, textStart, textContent.Length, sourceName));
                }
            }

            // Add EOF token
            tokens.Add(new Token(TokenType.Eof, null, line, column, position, 0, sourceName));

            return tokens;
        }

        /// <summary>
        /// Lexes the inside of one tag up to its end string, skipping whitespace between tokens and
        /// counting newlines, then emits the end token and returns. The dashed end is tested before
        /// the plain one, and both before TokenizeInnerExpression; otherwise the dash would become
        /// Minus and the first brace of }} a RightBrace. If the input runs out first, it throws
        /// JinjaParseException at the last line and column.
        /// </summary>
        private void TokenizeExpressionWithWhitespaceControl(
            string input,
            ref int position,
            ref int line,
            ref int column,
            List<Token> tokens,
            string? sourceName,
            string endDelimiter,
            string modifiedEndDelimiter,
            TokenType endTokenType)
        {
            while (position < input.Length)
            {
                // Skip whitespace unless it's part of a token
                if (char.IsWhiteSpace(input[position]))
                {
                    if (input[position] == '\n')
                    {
                        line++;
                        column = 1;
                    }
                    else
                    {
                        column++;
                    }

                    position++;
                    continue;
                }

                // Check for end of expression with whitespace control
                if (TryMatch(input, position, modifiedEndDelimiter))
                {
                    // The dash and the end token get consecutive columns: a dash at column 5
                    // yields WhitespaceControl at 5 and the end token at 6.
                    tokens.Add(new Token(TokenType.WhitespaceControl, "-", line, column, position, 1, sourceName));
                    position++;
                    column++;

                    tokens.Add(new Token(endTokenType, endDelimiter, line, column, position, endDelimiter.Length, sourceName));
                    UpdatePosition(input, position, endDelimiter.Length, ref line, ref column);
                    position += endDelimiter.Length;
                    return;
                }

                // Check for normal end of expression
                if (TryMatch(input, position, endDelimiter))
                {
                    tokens.Add(new Token(endTokenType, endDelimiter, line, column, position, endDelimiter.Length, sourceName));
                    UpdatePosition(input, position, endDelimiter.Length, ref line, ref column);
                    position += endDelimiter.Length;
                    return;
                }

                // Tokenize inner elements
                TokenizeInnerExpression(input, ref position, ref line, ref column, tokens, sourceName);
            }

            // If we got here, the expression wasn't closed
            throw new JinjaParseException($"Unclosed delimiter, expected '{endDelimiter}'", line, column);
        }

        private void TokenizeExpression(
            string input,
            ref int position,
            ref int line,
            ref int column,
            List<Token> tokens,
            string? sourceName,
            string endDelimiter,
            TokenType endTokenType)
        {
            while (position < input.Length)
            {
                // Skip whitespace unless it's part of a token
                if (char.IsWhiteSpace(input[position]))
                {
                    if (input[position] == '\n')
                    {
                        line++;
                        column = 1;
                    }
                    else
                    {
                        column++;
                    }

                    position++;
                    continue;
                }

                // Check for end of expression
                if (TryMatch(input, position, endDelimiter))
                {
                    tokens.Add(new Token(endTokenType, endDelimiter, line, column, position, endDelimiter.Length, sourceName));
                    UpdatePosition(input, position, endDelimiter.Length, ref line, ref column);
                    position += endDelimiter.Length;
                    return;
                }

                // Tokenize inner elements
                TokenizeInnerExpression(input, ref position, ref line, ref column, tokens, sourceName);
            }

            // If we got here, the expression wasn't closed
            throw new JinjaParseException($"Unclosed delimiter, expected '{endDelimiter}'", line, column);
        }

        /// <summary>
        /// Reads exactly one token at position, appends it, and advances position and column. Only
        /// a string can cross a newline, and TokenizeString updates line for it. The order of
        /// attempts is: two-character operators, one-character operators, strings, numbers, then
        /// names; anything else throws with the current line and column.
        /// </summary>
        private void TokenizeInnerExpression(
            string input,
            ref int position,
            ref int line,
            ref int column,
            List<Token> tokens,
            string? sourceName)
        {
            // Helper method to check if a keyword should be treated as an identifier
            TokenType GetTokenType(string name)
            {
                // If it's a context-aware keyword used in dot notation, treat it as an identifier
                if (_keywords.TryGetValue(name, out var keywordType) && !IsContextAwareKeywordUsedAsIdentifier(tokens, name))
                {
                    // A keyword keeps its type unless the token history shows it standing as a
                    // name, as after a dot; anything the name pattern matches that is not in the
                    // table becomes an Identifier.
                    return keywordType;
                }
                return TokenType.Identifier;
            }

            // Nothing is added when called at the end of input.
            if (position >= input.Length)
                return;

            // Start offset, line and column are captured before any advance, so each token is
            // positioned at its first character.
            int tokenStart = position;
            int tokenLine = line;
            int tokenColumn = column;

            // Check for operators and punctuation
            Token? operatorToken = null;

            // Check for multi-character operators first
            if (position + 1 < input.Length)
            {
                // A pair is read only when two characters remain. Testing pairs first makes == one
                // Equal rather than two Assign tokens, ** one Power rather than two Multiply, and
                // // one IntDivide.
                string twoChars = input.Substring(position, 2);

                switch (twoChars)
                {
                    case "==":
                        operatorToken = new Token(TokenType.Equal, twoChars, tokenLine, tokenColumn, tokenStart, 2, sourceName);
                        position += 2;
                        column += 2;
                        break;

                    case "!=":
                        operatorToken = new Token(TokenType.NotEqual, twoChars, tokenLine, tokenColumn, tokenStart, 2, sourceName);
                        position += 2;
                        column += 2;
                        break;

                    case "<=":
                        operatorToken = new Token(TokenType.LessEqual, twoChars, tokenLine, tokenColumn, tokenStart, 2, sourceName);
                        position += 2;
                        column += 2;
                        break;

                    case ">=":
                        operatorToken = new Token(TokenType.GreaterEqual, twoChars, tokenLine, tokenColumn, tokenStart, 2, sourceName);
                        position += 2;
                        column += 2;
                        break;

                    case "//":
                        operatorToken = new Token(TokenType.IntDivide, twoChars, tokenLine, tokenColumn, tokenStart, 2, sourceName);
                        position += 2;
                        column += 2;
                        break;

                    case "**":
                        operatorToken = new Token(TokenType.Power, twoChars, tokenLine, tokenColumn, tokenStart, 2, sourceName);
                        position += 2;
                        column += 2;
                        break;
                }
            }

            // Check for single-character operators
            char c = position < input.Length ? input[position] : '\0';

            // Single characters are tried only when no pair matched; a lone ! has no case and
            // falls through to the unexpected-character error.
            if (operatorToken == null)
            {
                switch (c)
                {
                    case '+':
                        operatorToken = new Token(TokenType.Plus, "+", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    // A dash here is always Minus, so -3 lexes as Minus then Integer; a dash
                    // directly before the end string was already taken as whitespace control by
                    // the caller.
                    case '-':
                        operatorToken = new Token(TokenType.Minus, "-", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '*':
                        operatorToken = new Token(TokenType.Multiply, "*", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '/':
                        operatorToken = new Token(TokenType.Divide, "/", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '%':
                        operatorToken = new Token(TokenType.Modulo, "%", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '<':
                        operatorToken = new Token(TokenType.Less, "<", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '>':
                        operatorToken = new Token(TokenType.Greater, ">", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '(':
                        operatorToken = new Token(TokenType.LeftParen, "(", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case ')':
                        operatorToken = new Token(TokenType.RightParen, ")", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '[':
                        operatorToken = new Token(TokenType.LeftBracket, "[", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case ']':
                        operatorToken = new Token(TokenType.RightBracket, "]", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    // Braces are ordinary tokens when they do not form the end string, as in a
                    // dict literal {'a': 1} inside a tag.
                    case '{':
                        operatorToken = new Token(TokenType.LeftBrace, "{", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '}':
                        operatorToken = new Token(TokenType.RightBrace, "}", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case ',':
                        operatorToken = new Token(TokenType.Comma, ",", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '.':
                        operatorToken = new Token(TokenType.Dot, ".", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case ':':
                        operatorToken = new Token(TokenType.Colon, ":", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case ';':
                        operatorToken = new Token(TokenType.Semicolon, ";", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '|':
                        operatorToken = new Token(TokenType.Pipe, "|", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '~':
                        operatorToken = new Token(TokenType.Tilde, "~", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;

                    case '=':
                        operatorToken = new Token(TokenType.Assign, "=", tokenLine, tokenColumn, tokenStart, 1, sourceName);
                        break;
                }

                // Position and column advance by one only for the single-character cases; the pair
                // cases already advanced by two.
                if (operatorToken != null)
                {
                    position++;
                    column++;
                }
            }

            if (operatorToken != null)
            {
                tokens.Add(operatorToken);
                return;
            }

            // Check for strings
            if (c == '"' || c == '\'')
            {
                // Either quote character opens a string; TokenizeString consumes through the
                // closing quote and counts newlines inside it.
                var stringToken = TokenizeString(input, ref position, ref line, ref column, sourceName);
                tokens.Add(stringToken);
                return;
            }

            // Check for numbers
            var numberMatch = _numberRegex.Match(input[position..]);
            // Digits, optionally followed by a dot and more digits. For example, 3.14 is Float and
            // 42 is Integer. 3. yields Integer 3 and leaves the dot for the next call as Dot, and
            // 1.2.3 yields Float 1.2, Dot and Integer 3.
            if (numberMatch.Success)
            {
                string numberText = numberMatch.Value;
                TokenType numberType = numberText.Contains('.') ? TokenType.Float : TokenType.Integer;
                var numberToken = new Token(numberType, numberText, tokenLine, tokenColumn, tokenStart, numberText.Length, sourceName);
                tokens.Add(numberToken);
                position += numberText.Length;
                column += numberText.Length;
                return;
            }

            // Check for identifiers or keywords
            var nameMatch = _nameRegex.Match(input[position..]);
            // A name is an ASCII letter or underscore followed by letters, digits or underscores;
            // in 2x the number check takes 2 first, and x follows as its own name.
            if (nameMatch.Success)
            {
                string name = nameMatch.Value;
                TokenType tokenType = GetTokenType(name);
                var nameToken = new Token(tokenType, name, tokenLine, tokenColumn, tokenStart, name.Length, sourceName);
                tokens.Add(nameToken);
                position += name.Length;
                column += name.Length;
                return;
            }

            // If we get here, we have an unexpected character
            throw new Exception($"Unexpected character '{c}' at line {line}, column {column}");
        }

        /// <summary>
        /// Decides from the tokens already emitted whether a keyword should lex as an identifier.
        /// Any keyword directly after a Dot qualifies, not only context-aware ones, so user.if and
        /// loop.block both give Identifier. Names in _contextAwareKeywords also qualify after In or
        /// For, as in for block in blocks. They qualify after a Comma too when a For lies between
        /// it and the nearest tag opener, as in for a, block in pairs.
        /// </summary>
        private bool IsContextAwareKeywordUsedAsIdentifier(List<Token> tokens, string name)
        {
            // Check if this is a context-aware keyword used after a dot (dot notation)
            if (tokens.Count >= 1 && tokens[tokens.Count - 1].Type == TokenType.Dot)
            {
                return true;
            }

            // Check if this is a context-aware keyword used in specific contexts
            if (_contextAwareKeywords.Contains(name))
            {
                // Check if the previous token suggests this is being used as an identifier
                if (tokens.Count >= 2)
                {
                    // Only the last token is examined. In {% block content %} the previous token
                    // is BlockStart, so block stays a Block keyword.
                    var prevToken = tokens[tokens.Count - 1];
                    // If previous token is 'in' or 'for', this might be an identifier
                    if (prevToken.Type == TokenType.In || prevToken.Type == TokenType.For)
                    {
                        return true;
                    }
                    // If we're building a list or expression, the next element might be an identifier
                    if (prevToken.Type == TokenType.Comma)
                    {
                        // Look back further to see if we're in a list expression
                        for (int i = tokens.Count - 2; i >= 0; i--)
                        {
                            // The backward scan stops at the current tag's opener, so a For from
                            // an earlier tag never counts. In {% set x = a, block %} no For is
                            // found and block stays a keyword.
                            if (tokens[i].Type == TokenType.For)
                            {
                                // We're in a for loop expression where keywords can be identifiers
                                return true;
                            }
                            if (tokens[i].Type == TokenType.VariableStart || tokens[i].Type == TokenType.BlockStart)
                            {
                                // We've reached the start of the expression, stop looking
                                break;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Lexes a quoted literal whose opening quote is at position. The String token's value is
        /// the unescaped text without quotes, while its length covers the quotes, and the other
        /// quote character is literal inside, as in "it's". If the input ends first, it throws with
        /// the opening quote's line and column; this includes 'abc\', where the last quote is
        /// escaped.
        /// </summary>
        private static Token TokenizeString(string input, ref int position, ref int line, ref int column, string? sourceName)
        {
            char quoteChar = input[position];
            int tokenStart = position;
            int tokenLine = line;
            int tokenColumn = column;

            StringBuilder sb = new StringBuilder();
            position++;
            column++;

            // A backslash sets escaping and the next character clears it, so \\ yields one
            // backslash and a quote after it still closes the string.
            bool escaping = false;

            while (position < input.Length)
            {
                char c = input[position];

                // Handle escape sequences
                if (escaping)
                {
                    switch (c)
                    {
                        case '\\':
                            sb.Append('\\');
                            break;
                        case '\'':
                            sb.Append('\'');
                            break;
                        case '\"':
                            sb.Append('\"');
                            break;
                        case 't':
                            sb.Append('\t');
                            break;
                        case 'r':
                            sb.Append('\r');
                            break;
                        case 'n':
                            sb.Append('\n');
                            break;
                        default:
                            // Unknown escapes are kept as written, so \d stays a backslash
                            // followed by d.
                            sb.Append('\\').Append(c);
                            break;
                    }
                    escaping = false;
                }
                else if (c == '\\')
                {
                    escaping = true;
                }
                else if (c == quoteChar)
                {
                    // End of string
                    position++;
                    column++;

                    // Length comes from offsets. The source 'a\nb', written with a backslash
                    // escape, spans 6 characters, while its value has 3.
                    return new Token(TokenType.String, sb.ToString(), tokenLine, tokenColumn, tokenStart, position - tokenStart, sourceName);
                }
                else if (c == '\n')
                {
                    line++;
                    // Column is set to 0 because the shared increment below raises it to 1 for the
                    // next line's first character.
                    column = 0;
                    sb.Append(c);
                }
                else
                {
                    sb.Append(c);
                }

                position++;
                column++;
            }

            // If we get here, the string wasn't closed
            throw new Exception($"Unterminated string literal at line {tokenLine}, column {tokenColumn}");
        }

        /// <summary>
        /// Compares pattern to input at position ordinally and case-sensitively, returning false
        /// rather than reading past the end when too few characters remain.
        /// </summary>
        private static bool TryMatch(string input, int position, string pattern)
        {
            if (position + pattern.Length > input.Length)
                return false;

            for (int i = 0; i < pattern.Length; i++)
            {
                if (input[position + i] != pattern[i])
                    return false;
            }

            return true;
        }
        /// <summary>
        /// Recognises an opening raw tag at position and, if a closing endraw tag follows, returns
        /// the text between them and the number of input characters to skip. Otherwise it returns
        /// false with content empty and totalLength 0, and Tokenize falls back to its other cases.
        /// </summary>
        private bool TryMatchRawBlock(string input, int position, out string content, out int totalLength)
        {
            content = string.Empty;
            totalLength = 0;

            // Check for {% start
            if (!TryMatch(input, position, _config.BlockStartString))
                return false;

            // originalPosition anchors totalLength; position is a value parameter, so moving it
            // here never moves the caller's cursor.
            int originalPosition = position;
            position += _config.BlockStartString.Length;

            // Skip whitespace
            while (position < input.Length && char.IsWhiteSpace(input[position]))
                position++;

            // Check for 'raw' keyword
            if (position + 3 > input.Length || input[position] != 'r' || input[position + 1] != 'a' || input[position + 2] != 'w' ||
                (position + 3 < input.Length && char.IsLetterOrDigit(input[position + 3])))
                return false;

            // The check above requires r, a, w not followed by a letter or digit, so rawtext is
            // not taken as a raw tag.
            position += 3;

            // Skip whitespace
            while (position < input.Length && char.IsWhiteSpace(input[position]))
                position++;

            // Check for %} end of raw tag
            if (!TryMatch(input, position, _config.BlockEndString))
                return false;

            // Position now marks the first character of the raw content.
            position += _config.BlockEndString.Length;

            // Now look for {% endraw %}
            // The closing tag is start string, optional trim marker, any whitespace, "endraw", any
            // whitespace, optional trim marker, end string. If none is found, the whole section
            // is then lexed as normal blocks.
            int endRawPosition = FindEndRawTag(input, position, out int endRawLength);

            if (endRawPosition == -1)
                return false; // No closing endraw found

            // Extract content between
            content = input.Substring(position, endRawPosition - position);
            // totalLength runs from the raw opener through the end of the closing tag. For
            // example, {% raw %}x{% endraw %} at offset 0 gives content x and 10 + 12 - 0 = 22.
            totalLength = endRawPosition + endRawLength - originalPosition;

            // A trim marker on the closing tag strips the whitespace before or after it.
            if (input[endRawPosition + _config.BlockStartString.Length] == '-')
                content = content.TrimEnd();
            // This reads the character just before the closing end string; a dash there extends
            // totalLength over the following whitespace so it is not emitted as text. For example,
            // {% raw %}a {%- endraw -%}\n b gives content a, and the next text token is b.
            if (input[endRawPosition + endRawLength - _config.BlockEndString.Length - 1] == '-')
                while (originalPosition + totalLength < input.Length && char.IsWhiteSpace(input[originalPosition + totalLength]))
                    totalLength++;

            return true;
        }

        /// <summary>
        /// Finds the first closing raw tag at or after start and returns its position, or -1.
        /// The tag's full length is returned through tagLength.
        /// </summary>
        private int FindEndRawTag(string input, int start, out int tagLength)
        {
            tagLength = 0;
            // Tries each occurrence of the block start string in turn; a candidate that is not a
            // closing raw tag is skipped by searching again from the following character.
            int candidate = input.IndexOf(_config.BlockStartString, start, StringComparison.Ordinal);
            while (candidate != -1)
            {
                int p = candidate + _config.BlockStartString.Length;
                if (p < input.Length && input[p] == '-')
                    p++;
                while (p < input.Length && char.IsWhiteSpace(input[p]))
                    p++;
                // endraw must not run on into a letter or digit, so endrawing is not taken as the
                // closing tag.
                if (TryMatch(input, p, "endraw") && !(p + 6 < input.Length && char.IsLetterOrDigit(input[p + 6])))
                {
                    p += 6;
                    while (p < input.Length && char.IsWhiteSpace(input[p]))
                        p++;
                    // Moves past the dash only when the end string follows it, so the check below
                    // sees the end string either way.
                    if (TryMatch(input, p, "-" + _config.BlockEndString))
                        p++;
                    if (TryMatch(input, p, _config.BlockEndString))
                    {
                        // tagLength spans the start string through the end string; {%- endraw -%}
                        // gives 14.
                        tagLength = p + _config.BlockEndString.Length - candidate;
                        return candidate;
                    }
                }
                candidate = input.IndexOf(_config.BlockStartString, candidate + 1, StringComparison.Ordinal);
            }
            return -1;
        }

        /// <summary>
        /// Moves line and column over length characters from start, resetting column to 1 after
        /// each newline; a span that runs past the end only counts the characters that exist.
        /// </summary>
        private static void UpdatePosition(string input, int start, int length, ref int line, ref int column)
        {
            for (int i = 0; i < length; i++)
            {
                if (start + i >= input.Length)
                    return;

                if (input[start + i] == '\n')
                {
                    line++;
                    column = 1;
                }
                else
                {
                    column++;
                }
            }
        }

        /// <summary>
        /// Built by the GeneratedRegex source generator. In .NET, \d also matches non-ASCII decimal
        /// digits, and neither pattern accepts a sign or an exponent.
        /// </summary>
        [GeneratedRegex(@"^\d+(\.\d+)?", RegexOptions.Compiled)]
        private static partial Regex NumberRegex();
        [GeneratedRegex("^[a-zA-Z_][a-zA-Z0-9_]*", RegexOptions.Compiled)]
        private static partial Regex NameRegex();
    }
}
