using System;
using DaldeLix.Common;

namespace Torritix.ModelManagement.Framework.PromptTemplating
{
    /// <summary>
    /// Configures a prompt formatter builder with context-specific behavior.
    /// </summary>
    /// <typeparam name="TContext"></typeparam>
    /// <param name="builder"></param>
    /// <returns>The configured builder</returns>
    public delegate IPromptFormatterBuilder<TContext> ConfigureFormatter<TContext>(IPromptFormatterBuilder<TContext> builder);

    /// <summary>
    /// Converts an input into a formatter context.
    /// </summary>
    /// <typeparam name="TInput"></typeparam>
    /// <typeparam name="TContext"></typeparam>
    /// <param name="input"></param>
    /// <returns>The context for the input</returns>
    public delegate TContext InputConverter<TInput, TContext>(TInput input);
    /// <summary>
    /// Collects formatter options through chained With* calls and produces the formatter in Build.
    /// The trim, left-strip, trailing-newline and auto-escape options carry the names of the
    /// matching Jinja environment settings. With auto-escape on, variable output is HTML-escaped,
    /// so angle brackets, ampersands and quotes in values are changed in the prompt text.
    /// WithNormalization sets a string transform applied to input before processing, and
    /// WithMaxRecursionDepth bounds rendering depth.
    /// </summary>
    public interface IPromptFormatterBuilder<T>
    {
        /// <summary>
        /// Configures logging for the formatter
        /// </summary>
        /// <param name="log">Log implementation to use</param>
        /// <returns>The builder instance for chaining</returns>
        IPromptFormatterBuilder<T> WithLogging(ILog log);

        /// <summary>
        /// Configures a normalization step to transform input tags or text before processing
        /// </summary>
        /// <param name="normalizer">Function that normalizes input string</param>
        /// <returns>The builder instance for chaining</returns>
        IPromptFormatterBuilder<T> WithNormalization(Func<string, string> normalizer);

        /// <summary>
        /// Configures whether same-line whitespace is trimmed after block tags
        /// </summary>
        /// <param name="trimBlocks">Whether to trim whitespace (default: true)</param>
        /// <returns>The builder instance for chaining</returns>
        IPromptFormatterBuilder<T> WithTrimBlocks(bool trimBlocks = true);

        /// <summary>
        /// Configures whether leading whitespace on the same line is stripped before block tags
        /// </summary>
        /// <param name="leftStripBlocks">Whether to strip whitespace (default: true)</param>
        /// <returns>The builder instance for chaining</returns>
        IPromptFormatterBuilder<T> WithLeftStripBlocks(bool leftStripBlocks = true);

        /// <summary>
        /// Configures whether the trailing newline at the end of templates is preserved
        /// </summary>
        /// <param name="keepTrailingNewline">Whether to keep trailing newlines (default: true)</param>
        /// <returns>The builder instance for chaining</returns>
        IPromptFormatterBuilder<T> WithKeepTrailingNewline(bool keepTrailingNewline = true);

        /// <summary>
        /// Configures whether variable output is automatically HTML-escaped for security
        /// </summary>
        /// <param name="autoEscape">Whether to auto-escape variables (default: true)</param>
        /// <returns>The builder instance for chaining</returns>
        IPromptFormatterBuilder<T> WithAutoEscape(bool autoEscape = true);

        /// <summary>
        /// Configures the maximum recursion depth for template rendering
        /// </summary>
        /// <param name="maxRecursionDepth">Maximum recursion depth</param>
        /// <returns>The builder instance for chaining</returns>
        IPromptFormatterBuilder<T> WithMaxRecursionDepth(int maxRecursionDepth);

        /// <summary>
        /// Build the formatter instance.  
        /// Use this when the input is already in a format that can be converted to the context, like when a prompt session is converted to a context.
        /// alternatively, this can be used for validation before using a converter.
        /// </summary>
        /// <returns></returns>
        IPromptFormatter<T> Build();
    }
    /// <summary>
    /// Renders one model of type T into the final prompt string. Formatting is synchronous and
    /// returns the whole prompt at once. Use the builder's Build to obtain an instance, and pass
    /// the result as model input.
    /// </summary>
    public interface IPromptFormatter<T>
    {
        /// <summary>
        /// Formats a model into a LLM formatted string
        /// </summary>
        /// <param name="model">The model to format</param>
        /// <returns>The formatted chat string ready for LLM input</returns>
        string Format(T model);
    }
}
