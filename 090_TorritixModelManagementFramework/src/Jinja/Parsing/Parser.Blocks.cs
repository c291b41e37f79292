using System.Collections.Generic;
using System.Text;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Exceptions;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Tokens;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Parsing
{
    /// <summary>
    /// The block tags besides if, for, set and macro: block, include, import, from-import, call,
    /// filter, raw, autoescape, with and trans. Each consumes its tag through `%}` and, for paired
    /// tags, its body through the end tag.
    /// </summary>
    internal partial class Parser
    {
        private BlockDefNode ParseBlockDefBlock()
        {
            var start = Consume(TokenType.Block);
            var name = Consume(TokenType.Identifier).GetStringValue();
            var scoped = false;
            // `scoped` and `required` may follow the name in either order.
            while (Current()?.Type == TokenType.Scoped || Current()?.Type == TokenType.Required)
            {
                scoped |= Advance().Type == TokenType.Scoped;
            }

            var trimRight = ConsumeTagEnd();
            var (body, endTrimLeft, endTrimRight) = ParseBodyUntil(TokenType.EndBlock, "block", start);
            return new BlockDefNode(name, body, scoped, start.Line, start.Column)
            {
                TrimRight = trimRight,
                EndTrimLeft = endTrimLeft,
                EndTrimRight = endTrimRight
            };
        }

        private IncludeNode ParseIncludeBlock()
        {
            var start = Consume(TokenType.Include);
            // `{% include "name" ignore missing with context %}`: only a literal name is kept.
            var template = ParseExpression();
            var trimRight = SkipToTagEnd();
            return new IncludeNode((template as LiteralNode)?.Value?.ToString() ?? template.ToString(), start.Line, start.Column)
            {
                TrimRight = trimRight
            };
        }

        private ImportNode ParseImportBlock()
        {
            // `{% import "forms.html" as forms %}`
            var start = Consume(TokenType.Import);
            ParseExpression();
            var trimRight = SkipToTagEnd();
            return new ImportNode(start.Line, start.Column) { TrimRight = trimRight };
        }

        private FromImportNode ParseFromImportBlock()
        {
            // `{% from "forms.html" import input as field, textarea %}`
            var start = Consume(TokenType.From);
            ParseExpression();
            Consume(TokenType.Import);
            var trimRight = SkipToTagEnd();
            return new FromImportNode(start.Line, start.Column) { TrimRight = trimRight };
        }

        private CallBlockNode ParseCallBlock()
        {
            // `{% call(user) render_list(users) %}...{% endcall %}`
            var start = Consume(TokenType.Call);
            var trimRight = SkipToTagEnd();
            var (_, endTrimLeft, endTrimRight) = ParseBodyUntil(TokenType.EndCall, "call", start);
            return new CallBlockNode(start.Line, start.Column) { TrimRight = trimRight, EndTrimLeft = endTrimLeft, EndTrimRight = endTrimRight };
        }

        private FilterBlockNode ParseFilterBlock()
        {
            // `{% filter upper %}...{% endfilter %}`
            var start = Consume(TokenType.Filter);
            var trimRight = SkipToTagEnd();
            var (_, endTrimLeft, endTrimRight) = ParseBodyUntil(TokenType.EndFilter, "filter", start);
            return new FilterBlockNode(start.Line, start.Column) { TrimRight = trimRight, EndTrimLeft = endTrimLeft, EndTrimRight = endTrimRight };
        }

        /// <summary>
        /// The lexer turns a well-formed raw section into one Text token. This handles the rest,
        /// e.g. `{%- raw -%}`: the tokens up to endraw are put back together as text.
        /// </summary>
        private RawNode ParseRawBlock()
        {
            var start = Consume(TokenType.Raw);
            var trimRight = ConsumeTagEnd();
            var content = new StringBuilder();
            while (!IsAtEnd())
            {
                if (Current()!.Type == TokenType.BlockStart &&
                    (Peek(1)?.Type == TokenType.EndRaw || (Peek(1)?.Type == TokenType.WhitespaceControl && Peek(2)?.Type == TokenType.EndRaw)))
                {
                    Consume(TokenType.BlockStart);
                    var endTrimLeft = Current()?.Type == TokenType.WhitespaceControl;
                    if (endTrimLeft)
                    {
                        Advance();
                    }
                    Consume(TokenType.EndRaw);
                    var endTrimRight = ConsumeTagEnd();
                    return new RawNode(content.ToString(), start.Line, start.Column)
                    {
                        TrimRight = trimRight,
                        EndTrimLeft = endTrimLeft,
                        EndTrimRight = endTrimRight
                    };
                }

                var token = Advance();
                content.Append(token.Type switch
                {
                    TokenType.Text => token.GetStringValue(),
                    TokenType.VariableStart => "{{ ",
                    TokenType.VariableEnd => " }}",
                    TokenType.BlockStart => "{% ",
                    TokenType.BlockEnd => " %}",
                    TokenType.String => $"\"{token.GetStringValue()}\"",
                    _ => token.GetStringValue() + " "
                });
            }

            throw new JinjaParseException("Unclosed raw block", start.Line, start.Column);
        }

        private AutoescapeNode ParseAutoescapeBlock()
        {
            // `{% autoescape true %}...{% endautoescape %}`
            var start = Consume(TokenType.Autoescape);
            var trimRight = SkipToTagEnd();
            var (_, endTrimLeft, endTrimRight) = ParseBodyUntil(TokenType.EndAutoescape, "autoescape", start);
            return new AutoescapeNode(start.Line, start.Column) { TrimRight = trimRight, EndTrimLeft = endTrimLeft, EndTrimRight = endTrimRight };
        }

        private WithNode ParseWithBlock()
        {
            // `{% with a = 1, b = x %}...{% endwith %}`
            var start = Consume(TokenType.With);
            var trimRight = SkipToTagEnd();
            var (_, endTrimLeft, endTrimRight) = ParseBodyUntil(TokenType.EndWith, "with", start);
            return new WithNode(start.Line, start.Column) { TrimRight = trimRight, EndTrimLeft = endTrimLeft, EndTrimRight = endTrimRight };
        }

        private TransNode ParseTransBlock()
        {
            // `{% trans count=n %}...{% pluralize %}...{% endtrans %}`
            var start = Consume(TokenType.Trans);
            var trimRight = SkipToTagEnd();
            var (_, endTrimLeft, endTrimRight) = ParseBodyUntil(TokenType.EndTrans, "trans", start);
            return new TransNode(start.Line, start.Column) { TrimRight = trimRight, EndTrimLeft = endTrimLeft, EndTrimRight = endTrimRight };
        }

        /// <summary>
        /// Consumes an optional `-` and the `%}` that close a tag; true when the `-` was there.
        /// </summary>
        private bool ConsumeTagEnd()
        {
            var trim = Current()?.Type == TokenType.WhitespaceControl;
            if (trim)
            {
                Advance();
            }
            Consume(TokenType.BlockEnd);
            return trim;
        }

        /// <summary>
        /// Skips the rest of a tag whose arguments are not kept (context modifiers, call and filter
        /// arguments, with assignments) and consumes its end.
        /// </summary>
        private bool SkipToTagEnd()
        {
            while (!IsAtEnd() && Current()!.Type != TokenType.BlockEnd &&
                   !(Current()!.Type == TokenType.WhitespaceControl && Peek(1)?.Type == TokenType.BlockEnd))
            {
                Advance();
            }
            if (IsAtEnd())
            {
                throw new JinjaParseException("Unexpected end of input in block tag", Current()?.Line ?? 0, Current()?.Column ?? 0);
            }
            return ConsumeTagEnd();
        }

        /// <summary>
        /// Parses statements up to the end tag of a paired block and consumes that tag (an
        /// optional name after it, as in `{% endblock name %}`, is skipped).
        /// </summary>
        private (List<AstNode> Body, bool EndTrimLeft, bool EndTrimRight) ParseBodyUntil(TokenType endType, string blockName, Token start)
        {
            _blockStack.Push(blockName);
            var body = new List<AstNode>();
            while (!IsAtEnd())
            {
                if (Current()?.Type == TokenType.BlockStart)
                {
                    var savePos = _position;
                    Consume(TokenType.BlockStart);
                    var endTrimLeft = Current()?.Type == TokenType.WhitespaceControl;
                    if (endTrimLeft)
                    {
                        Advance();
                    }

                    if (Current()?.Type == endType)
                    {
                        Advance();
                        var endTrimRight = SkipToTagEnd();
                        _blockStack.Pop();
                        return (body, endTrimLeft, endTrimRight);
                    }

                    _position = savePos;
                }

                var stmt = ParseStatement();
                if (stmt != null)
                {
                    body.Add(stmt);
                }
            }

            throw new JinjaParseException($"Unclosed {blockName} block", start.Line, start.Column);
        }
    }
}
