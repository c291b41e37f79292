/*
 * Carries a parse failure's source line and column, both as properties and in a message prefixed
 * "Parse error at line L, column C:", optionally wrapping the underlying exception.
 */
namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Exceptions
{
    using System;

    /// <summary>
    /// Exception thrown during parsing.
    /// </summary>
    internal class JinjaParseException : JinjaException
    {
        public JinjaParseException(string message, int line, int column)
            : base(string.Format("Parse error at line {0}, column {1}: {2}", line, column, message))
        {
            Line = line;
            Column = column;
        }

        /// <summary>
        /// Uses the same message format and keeps the cause as InnerException.
        /// </summary>
        public JinjaParseException(string message, int line, int column, Exception innerException)
            : base(string.Format("Parse error at line {0}, column {1}: {2}", line, column, message), innerException)
        {
            Line = line;
            Column = column;
        }
    }
}
