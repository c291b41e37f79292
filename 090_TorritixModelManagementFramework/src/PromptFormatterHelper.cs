using System.Text;
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.PromptTemplating;

/// <summary>
/// Helper class for working with prompt formatters.
/// </summary>
/// <typeparam name="TContext">The context model type.</typeparam>
public class PromptFormatterHelper<TContext>
{
    /// <summary>
    /// Configures the prompt formatter.
    /// </summary>
    /// <param name="builder">The prompt formatter builder.</param>
    /// <returns>The configured prompt formatter builder.</returns>
    public static IPromptFormatterBuilder<TContext> DefaultConfigureFormatter(IPromptFormatterBuilder<TContext> builder)
    {
        // Identity configuration: Jinja defaults apply and no normalizer is set.
        return builder;
    }

    /// <summary>
    /// Converts the input to the context model type.
    /// </summary>
    /// <param name="input">The input to convert.</param>
    /// <typeparam name="TInput">The input to convert from.</typeparam>
    /// <returns>The converted context model.</returns>
    /// <exception cref="InvalidOperationException">
    /// Thrown when the input type does not implement 
    /// <see cref="IPromptFormattable{TPromptModel}"/>.
    /// </exception>
    public static TContext DefaultInputConverter<TInput>(TInput input) where TInput : class, IInput
    {
        // Checks the runtime type, so a subtype of TInput that implements
        // IPromptFormattable<TContext> still converts.
        if (input is not IPromptFormattable<TContext> formattable)
        {
            throw new InvalidOperationException($"The input type {typeof(TInput).FullName} does " +
                                                $"not implement {nameof(IPromptFormattable<TContext>)}. " +
                                                $"Please provide an input converter.");
        }
        // The conversion is delegated entirely to the input's own Convert.
        return formattable.Convert();
    }

    /// <summary>
    /// Gets the formatter from the template file.
    /// </summary>
    /// <param name="templateFilePath">The template file path.</param>
    /// <param name="configure">The configure function.</param>
    /// <returns>The prompt formatter.</returns>
    private static IPromptFormatter<TContext> GetTemplateFormatter(string templateFilePath, ConfigureFormatter<TContext> configure)
    {
        return configure(PromptFormatter.FromFile<TContext>(templateFilePath)).Build();
    }

    /// <summary>
    /// Gets or sets the formatter.
    /// </summary>
    private IPromptFormatter<TContext> Formatter
    {
        // Throws until Initialize succeeds, and again after Uninitialize.
        get => _formatter
            ?? throw new InvalidOperationException("The formatter has not been initialized");
        set => _formatter = value;
    }

    private IPromptFormatter<TContext> _formatter;

    /// <summary>
    /// Initializes the prompt formatter from the template file.
    /// </summary>
    /// <param name="templateFilePath">The template file path.</param>
    public void Initialize(string templateFilePath)
    {
        Initialize(templateFilePath, DefaultConfigureFormatter);
    }

        /// <summary>
        /// Initializes the prompt formatter from the template file.
        /// </summary>
        /// <param name="templateFilePath">The template file path.</param>
        /// <param name="configure">The function to configure the formatter.</param>
        public void Initialize(string templateFilePath, ConfigureFormatter<TContext> configure)
    {
        // The field is assigned only after the file is read and the template parses, so a failure
        // leaves any earlier formatter in place. Each call rereads the file.
        _formatter = GetTemplateFormatter(templateFilePath, configure);
    }

    /// <summary>
    /// Uninitialize the class.
    /// </summary>
    public void Uninitialize()
    {
        // Later FormatPrompt calls throw InvalidOperationException until Initialize runs again.
        _formatter = null;
    }

    /// <summary>
    /// Formats the prompt using the input.
    /// </summary>
    /// <param name="input">The input to format.</param>
    /// <typeparam name="TInput">The input to convert from.</typeparam>
    /// <returns>The formatted prompt as a string.</returns>
    public string FormatPrompt<TInput>(TInput input) where TInput : class, IInput
    {
        return FormatPrompt(input, DefaultInputConverter);
    }

    /// <summary>
    /// Formats the prompt using the input.
    /// </summary>
    /// <param name="input">The input to format.</param>
    /// <param name="inputConverter">The function to convert the input.</param>
    /// <typeparam name="TInput">The input to convert from.</typeparam>
    /// <returns>The formatted prompt as a string.</returns>
    public string FormatPrompt<TInput>(TInput input, InputConverter<TInput, TContext> inputConverter)
    {
        // The converter runs before the formatter is checked, so its exceptions or side effects
        // occur even when the helper is uninitialized.
        var promptInputModel = inputConverter(input);
        return Formatter.Format(promptInputModel);
    }

    /// <summary>
    /// Normalize the prompt to a consistent UTF-8 encoding
    /// </summary>
    /// <param name="prompt">The prompt.</param>
    /// <returns>A prompt that is UTF-8 encoded.</returns>
    public static string Normalize(string prompt)
    {
        // Encodes to UTF-8 bytes and decodes them again, so text UTF-8 cannot represent comes back
        // with the encoder's replacement characters. A null prompt throws ArgumentNullException.
        return Encoding.UTF8.GetString(Encoding.Convert(Encoding.UTF8, Encoding.UTF8, Encoding.UTF8.GetBytes(prompt)));
    }
}
