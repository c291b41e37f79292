using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Tokens;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Parsing
{
    internal partial class Parser
    {
        /// <summary>
        /// Applies whitespace control to the template text before parsing, as Jinja's lexer does:
        /// `{%-`, `{{-` and `{#-` strip the whitespace before the tag and `-%}`, `-}}` and `-#}` the
        /// whitespace after it. TrimBlocks drops the first newline after a block or comment tag,
        /// LstripBlocks the spaces and tabs between the start of a line and a block or comment
        /// tag, and without KeepTrailingNewline one newline at the end of the template is dropped.
        /// </summary>
        private void ApplyWhitespaceControl()
        {
            var configuration = _environment.Configuration;
            // The text before each tag is handled first, while every text still starts where it
            // did in the source, so that a tag at the start of a line is recognised.
            for (var i = 1; i < _tokens.Count; i++)
            {
                var type = _tokens[i].Type;
                if (type is TokenType.VariableStart or TokenType.BlockStart or TokenType.CommentStart && _tokens[i - 1].Type == TokenType.Text)
                {
                    var text = _tokens[i - 1].GetStringValue();
                    if (i + 1 < _tokens.Count && _tokens[i + 1].Type == TokenType.WhitespaceControl)
                    {
                        text = text.TrimEnd();
                    }
                    else if (configuration.LstripBlocks && type != TokenType.VariableStart)
                    {
                        var lineStart = text.LastIndexOf('\n') + 1;
                        if ((lineStart > 0 || i == 1) && text[lineStart..].Trim(' ', '\t').Length == 0)
                        {
                            text = text[..lineStart];
                        }
                    }
                    ReplaceText(i - 1, text);
                }
            }

            for (var i = 1; i + 1 < _tokens.Count; i++)
            {
                var type = _tokens[i].Type;
                if (type is TokenType.VariableEnd or TokenType.BlockEnd or TokenType.CommentEnd && _tokens[i + 1].Type == TokenType.Text)
                {
                    var text = _tokens[i + 1].GetStringValue();
                    if (_tokens[i - 1].Type == TokenType.WhitespaceControl)
                    {
                        text = text.TrimStart();
                    }
                    else if (configuration.TrimBlocks && type != TokenType.VariableEnd)
                    {
                        text = text.StartsWith("\r\n") ? text[2..] : text.StartsWith('\n') ? text[1..] : text;
                    }
                    ReplaceText(i + 1, text);
                }
            }

            var last = _tokens.FindLastIndex(t => t.Type != TokenType.Eof);
            if (!configuration.KeepTrailingNewline && last >= 0 && _tokens[last].Type == TokenType.Text)
            {
                var text = _tokens[last].GetStringValue();
                ReplaceText(last, text.EndsWith("\r\n") ? text[..^2] : text.EndsWith('\n') ? text[..^1] : text);
            }

            // The trims are done here, so the nodes get no trim flags to apply again when rendered.
            _tokens.RemoveAll(t => t.Type == TokenType.WhitespaceControl);
        }

        private void ReplaceText(int index, string text)
        {
            var token = _tokens[index];
            _tokens[index] = new Token(TokenType.Text, text, token.Line, token.Column, token.Position, token.Length, token.SourceName);
        }
    }
}
