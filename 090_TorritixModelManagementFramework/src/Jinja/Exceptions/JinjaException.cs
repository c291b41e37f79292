using System;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Exceptions;

/// <summary>
/// Base exception for all Jinja-related errors, defining common properties like line number and template name.
/// </summary>
internal class JinjaException : Exception
{
    /// <summary>
    /// Gets the line number where the error occurred.
    /// </summary>
    public int? Line { get; protected init; }

    /// <summary>
    /// Gets the column number where the error occurred.
    /// </summary>
    public int? Column { get; protected init; }

    /// <summary>
    /// Gets the name of the template where the error occurred.
    /// </summary>
    public string? TemplateName { get; protected init; }

    /// <summary>
    /// Initializes a new instance of the <see cref="JinjaException"/> class.
    /// </summary>
    public JinjaException() : base()
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JinjaException"/> class with a specified error message.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    public JinjaException(string message) : base(message)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JinjaException"/> class with a specified error message and a reference to the inner exception.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="innerException">The exception that is the cause of the current exception, or a null reference if no inner exception is specified.</param>
    public JinjaException(string message, Exception innerException) : base(message, innerException)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="JinjaException"/> class with specified error details.
    /// </summary>
    /// <param name="message">The message that describes the error.</param>
    /// <param name="line">The line number in the template where the error occurred.</param>
    /// <param name="column">The column number in the template where the error occurred.</param>
    /// <param name="templateName">The name of the template where the error occurred.</param>
    public JinjaException(string message, int? line, int? column, string? templateName = null) : base(message)
    {
        // Only this constructor fills in the location; the others leave Line, Column and
        // TemplateName null. The message goes to the base unchanged, so the location never appears
        // in Message and must be read from these properties when reporting.
        Line = line;
        // Nothing ties Column to Line; either may be null on its own, and neither is checked for
        // range.
        Column = column;
        // This stays null when the caller omits the optional name.
        TemplateName = templateName;
    }
}
