using DaldeLix.Common;
using Torritix.ModelManagement.Framework.Interfaces;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Exceptions;

namespace Torritix.ModelManagement.Framework.PromptTemplating;

/// <summary>
/// Formatter class used to format inputs into prompts.
/// </summary>
public static class PromptFormatter
{
    /// <summary>
    /// The function to normalize prompts.
    /// </summary>
    /// <param name="input">The input prompt string.</param>
    /// <returns>A normalized prompt.</returns>
    public delegate string Normalizer(string input);

    /// <summary>
    /// A builder class for building formatters.
    /// </summary>
    /// <typeparam name="T">The input type to format.</typeparam>
    private class Builder<T> : IPromptFormatterBuilder<T>
    {
        /// <summary>
        /// Raw template text; it is parsed only when Build creates the formatter, so syntax errors
        /// surface there and not in FromFile.
        /// </summary>
        private readonly string _template;

        /// <summary>
        /// Stays null unless WithNormalization is called, in which case Format returns the rendered
        /// text unchanged.
        /// </summary>
        private Normalizer _normalizer;

        private readonly JinjaConfiguration _configuration;

        public Builder(string template)
        {
            _template = template;
            // One configuration per builder; each With* call overwrites a single setting, so the
            // last call for a setting wins.
            _configuration = new JinjaConfiguration();
        }


        public IPromptFormatter<T> Build()
        {
            return new Implementation<T>(_template, _normalizer, _configuration);
        }

        public IPromptFormatterBuilder<T> WithAutoEscape(bool autoEscape = true)
        {
            _configuration.AutoEscape = autoEscape;
            return this;
        }

        public IPromptFormatterBuilder<T> WithKeepTrailingNewline(bool keepTrailingNewline = true)
        {
            _configuration.KeepTrailingNewline = keepTrailingNewline;
            return this;
        }

        public IPromptFormatterBuilder<T> WithLeftStripBlocks(bool leftStripBlocks = true)
        {
            _configuration.LstripBlocks = leftStripBlocks;
            return this;
        }

        public IPromptFormatterBuilder<T> WithLogging(ILog log)
        {
            _configuration.Log = log;
            return this;
        }

        /// <summary>
        /// Stored as given, with no range check here.
        /// </summary>
        public IPromptFormatterBuilder<T> WithMaxRecursionDepth(int maxRecursionDepth)
        {
            _configuration.MaxRecursionDepth = maxRecursionDepth;
            return this;
        }

        public IPromptFormatterBuilder<T> WithNormalization(Func<string, string> normalizer)
        {
            _normalizer = new Normalizer(normalizer);
            return this;
        }

        public IPromptFormatterBuilder<T> WithTrimBlocks(bool trimBlocks = true)
        {
            _configuration.TrimBlocks = trimBlocks;
            return this;
        }

    }

    private class Implementation<T> : IPromptFormatter<T>
    {
        private readonly JinjaEnvironment _env;
        private readonly Template _template;

        private readonly Normalizer _normalizer;

        protected internal Implementation(string template, Normalizer normalizer, JinjaConfiguration configuration)
        {
            try
            {
                // A null configuration falls back to the environment's own defaults.
                _env = configuration != null
                    ? new JinjaEnvironment(configuration)
                    : new JinjaEnvironment();
                // Each template gets a fresh unique name, so formatters built from identical text
                // never share a name.
                _template = new Template(_env, template, Guid.NewGuid().ToString());
            }
            catch (JinjaException e)
            {
                // Parse failures become ArgumentException carrying only the line and column; the
                // Jinja message and exception are not passed on.
                throw new ArgumentException($"The template is invalid at {e.Line}:{e.Column}");
            }

            _normalizer = normalizer;
        }

        /// <inheritdoc />
        public string Format(T model)
        {
            try
            {
                var prompt = _template.Render(model);
                // Normalization runs once on the fully rendered prompt, never on fragments.
                return _normalizer != null ? _normalizer(prompt) : prompt;
            }
            catch (JinjaException e)
            {
                // Render failures keep only the Jinja message; line, column and the original
                // exception are dropped.
                throw new InvalidOperationException(e.Message);
            }
        }
    }

    /// <summary>
    /// Create a prompt formatter from a HuggingFace prompt template file.
    /// </summary>
    /// <param name="templateFilePath">The file path to a prompt template file.</param>
    /// <typeparam name="T">The input type to format.</typeparam>
    /// <returns>An object of <see cref="IPromptFormatterBuilder{T}" />.</returns>
    public static IPromptFormatterBuilder<T> FromFile<T>(string templateFilePath)
    {
        // Throws if the file is missing or unreadable.
        var template = File.ReadAllText(templateFilePath);
        // Whitespace-only templates pass this check; only zero-length text is rejected.
        if (string.IsNullOrEmpty(template))
        {
            throw new ArgumentException("Cannot create a template from an empty string");
        }

        return new Builder<T>(template);
    }

    /// <summary>
    /// Create a prompt formatter from a HuggingFace prompt template file.
    /// </summary>
    /// <param name="templateFilePath">The file path to a prompt template file.</param>
    /// <returns>An object of <see cref="IPromptFormatterBuilder{T}" />.</returns>
    public static IPromptFormatterBuilder<DefaultPromptContext> FromFileWithDefaultContext(string templateFilePath)
    {
        return FromFile<DefaultPromptContext>(templateFilePath);
    }
}
