using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Extensions;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Filters;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Tests;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja;

/// <summary>
/// The Environment acts as a central coordination point for all template components,
/// providing a unified interface for template compilation, rendering, and extension management.
/// </summary>
/// <remarks>
/// <para>
/// The Environment class serves as the main entry point for using the templating engine. It manages:
/// </para>
/// <list type="bullet">
/// <item><description>Template loading and caching through the configured template loader</description></item>
/// <item><description>Built-in and custom filters that transform values during rendering</description></item>
/// <item><description>Built-in and custom tests that evaluate conditions in templates</description></item>
/// <item><description>Global functions and variables available to all templates</description></item>
/// <item><description>Configuration settings that control template processing behavior</description></item>
/// </list>
/// <para>
/// An Environment should typically be created once and reused across multiple template operations
/// to take advantage of caching and avoid the overhead of setting up the same configuration repeatedly.
/// </para>
/// </remarks>
internal class JinjaEnvironment
{
    /// <summary>
    /// Keys are compared case-insensitively, so "Index.html" and "index.html" share one cache entry
    /// and load only once.
    /// </summary>
    private readonly Dictionary<string, Template> _templateCache;

    /// <summary>
    /// Gets the configuration settings that control how templates are compiled and rendered.
    /// </summary>
    /// <value>
    /// The configuration instance containing settings like caching behavior, auto-escaping,
    /// block delimiters, and other processing options.
    /// </value>
    /// <remarks>
    /// The configuration is set during Environment construction and affects all template
    /// processing operations. Changes to the configuration object after Environment creation
    /// may not be reflected in existing cached templates.
    /// </remarks>
    public JinjaConfiguration Configuration { get; }

    /// <summary>
    /// Gets the template loader responsible for loading templates from various sources.
    /// </summary>
    /// <value>
    /// An implementation of <see cref="ITemplateLoader"/> that handles template source retrieval.
    /// </value>
    /// <remarks>
    /// The loader is used whenever a template needs to be loaded by name through <see cref="GetTemplate"/>.
    /// When no loader is configured, a FileSystemLoader for the current directory is used.
    /// </remarks>
    public ITemplateLoader Loader { get; }

    /// <summary>
    /// Gets the global variables and functions that are available in all templates.
    /// </summary>
    /// <value>
    /// A dictionary containing global variables and functions that are accessible from any template
    /// without explicitly passing them as part of the template context.
    /// </value>
    /// <remarks>
    /// <para>
    /// Global variables are useful for configuration values, constants, or utility functions
    /// that are needed across multiple templates. They are automatically included in the
    /// context for every template rendering operation.
    /// </para>
    /// <para>
    /// Global variables are combined with the local template context during rendering,
    /// with local context values taking precedence if there are naming conflicts.
    /// </para>
    /// </remarks>
    public Dictionary<string, object?> Globals { get; }

    /// <summary>
    /// Gets the collection of filters that can transform values in templates.
    /// </summary>
    /// <value>
    /// A dictionary mapping filter names to their <see cref="IFilter"/> implementations.
    /// </value>
    public Dictionary<string, IFilter> Filters { get; }

    /// <summary>
    /// Gets the collection of tests that can evaluate conditions in templates.
    /// </summary>
    /// <value>
    /// A dictionary mapping test names to their <see cref="ITest"/> implementations.
    /// </value>
    public Dictionary<string, ITest> Tests { get; }

    /// <summary>
    /// Gets the collection of global functions that can be called from templates.
    /// </summary>
    /// <value>
    /// A dictionary mapping function names to their <see cref="IGlobalFunction"/> implementations.
    /// </value>
    public Dictionary<string, IGlobalFunction> Functions { get; }

    /// <summary>
    /// Gets the undefined value representation used when variables are not found.
    /// </summary>
    /// <value>
    /// The undefined value instance used by this environment to represent references
    /// to variables that don't exist in the template context.
    /// </value>
    public Undefined Undefined { get; }

    /// <summary>
    /// Initializes a new Environment with default configuration and built-in filters/tests.
    /// </summary>
    /// <remarks>
    /// This constructor creates an Environment with the default <see cref="JinjaConfiguration"/>
    /// and registers all built-in filters, tests, and functions. Use this constructor when you
    /// need a standard Jinja environment without custom configuration.
    /// </remarks>
    public JinjaEnvironment()
        : this(new JinjaConfiguration())
    {
    }

    /// <summary>
    /// Initializes a new Environment with the specified configuration.
    /// </summary>
    /// <param name="configuration">The configuration settings for the environment. Cannot be null.</param>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="configuration"/> is null.</exception>
    /// <remarks>
    /// <para>
    /// This constructor allows for full customization of the Environment behavior through the provided
    /// configuration object. The Environment will be initialized with:
    /// </para>
    /// <list type="bullet">
    /// <item><description>The specified configuration settings for controlling template processing</description></item>
    /// <item><description>All built-in filters, tests, and functions automatically registered</description></item>
    /// <item><description>Default global variables configured</description></item>
    /// <item><description>The configured loader (or a default one if none is specified)</description></item>
    /// <item><description>An empty template cache ready for use</description></item>
    /// </list>
    /// </remarks>
    public JinjaEnvironment(JinjaConfiguration configuration)
    {
        Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
        // The default loader uses the current directory. It is created even if only RenderString
        // is ever called, and its constructor throws if no valid search path remains.
        Loader = configuration.Loader ?? new FileSystemLoader();
        // All registries are case-insensitive, so "Upper" and "upper" name the same filter, test,
        // function or global.
        Globals = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
        Filters = new Dictionary<string, IFilter>(StringComparer.OrdinalIgnoreCase);
        Tests = new Dictionary<string, ITest>(StringComparer.OrdinalIgnoreCase);
        Functions = new Dictionary<string, IGlobalFunction>(StringComparer.OrdinalIgnoreCase);
        _templateCache = new Dictionary<string, Template>(StringComparer.OrdinalIgnoreCase);
        Undefined = Undefined.Instance;

        // Built-ins are registered first, so a later RegisterFilter, RegisterTest or
        // RegisterFunction with the same name replaces them.
        RegisterBuiltInFilters();
        RegisterBuiltInTests();
        RegisterBuiltInFunctions();
        RegisterDefaultGlobals();
    }

    /// <summary>
    /// Loads a template by name from the configured loader with optional caching.
    /// </summary>
    /// <param name="name">The name of the template to load. Cannot be null or empty.</param>
    /// <returns>A compiled <see cref="Template"/> ready for rendering.</returns>
    /// <exception cref="ArgumentException">Thrown when <paramref name="name"/> is null or empty.</exception>
    /// <exception cref="FileNotFoundException">Thrown when the template cannot be found by the loader.</exception>
    /// <exception cref="TemplateSyntaxException">Thrown when the template contains syntax errors.</exception>
    /// <remarks>
    /// <para>
    /// This method performs template loading with the following behavior:
    /// </para>
    /// <list type="number">
    /// <item><description>Checks if caching is enabled and the template is already cached</description></item>
    /// <item><description>If cached, returns the cached template without reloading</description></item>
    /// <item><description>If not cached, loads the template source using the configured loader</description></item>
    /// <item><description>Parses the template source into an executable structure</description></item>
    /// <item><description>Applies optimizations if enabled in the configuration</description></item>
    /// <item><description>Caches the compiled template for future use if caching is enabled</description></item>
    /// </list>
    /// <para>
    /// The <paramref name="name"/> parameter is case-insensitive and will be passed directly
    /// to the configured loader. The exact format of template names depends on the loader
    /// implementation being used.
    /// </para>
    /// </remarks>
    public Template GetTemplate(string name)
    {
        // Whitespace-only names pass this check and are left to the loader; FileSystemLoader
        // reports them as not found.
        if (string.IsNullOrEmpty(name))
        {
            throw new ArgumentException("Template name cannot be null or empty", nameof(name));
        }

        // Check cache first if caching is enabled
        if (Configuration.EnableCaching && _templateCache.TryGetValue(name, out var cachedTemplate))
        {
            // A cached template is returned even if its source has changed since; only ClearCache
            // forces a reload.
            return cachedTemplate;
        }

        // Load template source
        var source = Loader.GetSource(name);

        // Compile template
        var template = new Template(this, source, name);

        // Cache if enabled
        if (Configuration.EnableCaching)
        {
            // The Template constructor compiles the source, so a syntax error throws before this
            // point and nothing is cached for that name.
            _templateCache[name] = template;
        }

        // With caching off, every call reads and compiles the source again.
        return template;
    }

    /// <summary>
    /// Renders a template string directly without requiring a named template from the loader.
    /// </summary>
    /// <param name="templateString">The template string to render. Cannot be null.</param>
    /// <param name="context">The context object containing variables to use during rendering. Can be null.</param>
    /// <returns>The rendered template result as a string.</returns>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="templateString"/> is null.</exception>
    /// <exception cref="TemplateSyntaxException">Thrown when the template string contains syntax errors.</exception>
    /// <exception cref="InvalidOperationException">Thrown when rendering fails due to runtime errors.</exception>
    /// <remarks>
    /// <para>
    /// This method is useful for one-off template processing or when templates are generated
    /// dynamically. The template string is compiled fresh each time processed and is not cached.
    /// </para>
    /// <para>
    /// The <paramref name="context"/> object should be a .NET object with public properties that
    /// can be accessed from templates using dot notation. For example, if context has a Name property,
    /// templates can access it with {{ name }} or {{ Name }}.
    /// </para>
    /// <para>
    /// Context objects can be anonymous objects, instances of classes, or dictionaries with string keys.
    /// </para>
    /// <para>
    /// This method is thread-safe but each call creates a new template instance for processing.
    /// </para>
    /// </remarks>
    public string RenderString(string templateString, object? context = null)
    {
        // Keys are renamed here, and then Template.Render passes them through the renamer again.
        // For the default renamer this second pass leaves an already lowercase snake_case key
        // unchanged, for example "first_name" stays "first_name".
        Dictionary<string, object?> contextDict = ConvertContext(context);
        return RenderString(templateString, contextDict);
    }

    /// <summary>
    /// Renders a template string directly using the specified context dictionary.
    /// </summary>
    /// <param name="templateString">The template string to render. Cannot be null.</param>
    /// <param name="context">The context dictionary containing variables to use during rendering. Can be null.</param>
    /// <returns>The rendered template result as a string.</returns>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="templateString"/> is null.</exception>
    /// <exception cref="TemplateSyntaxException">Thrown when the template string contains syntax errors.</exception>
    /// <exception cref="InvalidOperationException">Thrown when rendering fails due to runtime errors.</exception>
    /// <remarks>
    /// <para>
    /// This method is similar to the generic RenderString method but accepts a dictionary
    /// directly, avoiding the need to convert objects to dictionaries. The dictionary keys
    /// are case-insensitive, and values can be of any type.
    /// </para>
    /// <para>
    /// This method is useful when you already have data in dictionary form or want more
    /// direct control over the context being passed to templates.
    /// </para>
    /// </remarks>
    public string RenderString(string templateString, Dictionary<string, object?>? context)
    {
        ArgumentNullException.ThrowIfNull(templateString);
        // Every call compiles a new Template named "<string>", and it is never put in the cache.
        var template = new Template(this, templateString, "<string>");
        // A null context becomes an empty case-insensitive dictionary, so templates still see the
        // globals and built-ins.
        return template.Render(context ?? new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Renders a named template from the loader with the specified context.
    /// </summary>
    /// <param name="templateName">The name of the template to render. Cannot be null or empty.</param>
    /// <param name="context">The context object containing variables to use during rendering. Can be null.</param>
    /// <returns>The rendered template result as a string.</returns>
    /// <exception cref="ArgumentException">Thrown when <paramref name="templateName"/> is null or empty.</exception>
    /// <exception cref="FileNotFoundException">Thrown when the template cannot be found by the loader.</exception>
    /// <exception cref="TemplateSyntaxException">Thrown when the template contains syntax errors.</exception>
    /// <exception cref="InvalidOperationException">Thrown when rendering fails due to runtime errors.</exception>
    /// <remarks>
    /// <para>
    /// This method combines template loading and rendering in a single operation.
    /// The template is loaded using the configured loader and may be cached for
    /// subsequent uses if caching is enabled.
    /// </para>
    /// <para>
    /// The <paramref name="context"/> object should be a .NET object with public properties that
    /// can be accessed from templates using dot notation.
    /// </para>
    /// </remarks>
    public string Render(string templateName, object? context = null)
    {
        return Render(templateName, ConvertContext(context));
    }

    /// <summary>
    /// Renders a named template from the loader with the specified context dictionary.
    /// </summary>
    /// <param name="templateName">The name of the template to render. Cannot be null or empty.</param>
    /// <param name="context">The context dictionary containing variables to use during rendering. Can be null.</param>
    /// <returns>The rendered template result as a string.</returns>
    /// <exception cref="ArgumentException">Thrown when <paramref name="templateName"/> is null or empty.</exception>
    /// <exception cref="FileNotFoundException">Thrown when the template cannot be found by the loader.</exception>
    /// <exception cref="TemplateSyntaxException">Thrown when the template contains syntax errors.</exception>
    /// <exception cref="InvalidOperationException">Thrown when rendering fails due to runtime errors.</exception>
    /// <remarks>
    /// <para>
    /// This method combines template loading and rendering in a single operation using
    /// a dictionary for context. This is the most efficient way to render templates
    /// when you already have data in dictionary form.
    /// </para>
    /// <para>
    /// The template is loaded using the configured loader and may be cached for
    /// subsequent uses if caching is enabled.
    /// </para>
    /// </remarks>
    public string Render(string templateName, Dictionary<string, object?>? context)
    {
        // The dictionary passed on is used as given, except for renaming in Template.Render.
        return GetTemplate(templateName).Render(context ?? new Dictionary<string, object?>());
    }

    /// <summary>
    /// Clears the template cache, forcing all templates to be reloaded and recompiled on their next use.
    /// </summary>
    /// <remarks>
    /// <para>
    /// This method is useful when templates might have changed and you want to ensure
    /// fresh compilation. It's particularly helpful during development when templates
    /// are being modified.
    /// </para>
    /// <para>
    /// After calling this method, the next call to <see cref="GetTemplate"/> or any
    /// rendering method that uses templates will force a fresh load and compilation
    /// of the requested template.
    /// </para>
    /// <para>
    /// This method has no effect if caching is disabled in the configuration.
    /// </para>
    /// </remarks>
    public void ClearCache()
    {
        // This also drops templates cached before caching was turned off, because EnableCaching is
        // only read in GetTemplate.
        _templateCache.Clear();
    }

    /// <summary>
    /// Registers a custom filter that can be used in templates to transform values.
    /// </summary>
    /// <param name="name">
    /// The name by which the filter will be referenced in templates. Cannot be null or empty.
    /// Names are case-insensitive.
    /// </param>
    /// <param name="filter">The filter implementation. Cannot be null.</param>
    /// <exception cref="ArgumentException">Thrown when <paramref name="name"/> is null or empty.</exception>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="filter"/> is null.</exception>
    /// <remarks>
    /// <para>
    /// Filters allow you to transform values in templates using the pipe syntax: {{ value|filter_name }}.
    /// Custom filters are useful for domain-specific transformations that aren't covered by
    /// the built-in filters.
    /// </para>
    /// <para>
    /// If a filter with the same name already exists, it will be replaced by the new implementation.
    /// This allows you to override built-in filters if needed, though this is generally not recommended.
    /// </para>
    /// </remarks>
    public void RegisterFilter(string name, IFilter filter)
    {
        if (string.IsNullOrEmpty(name))
        {
            throw new ArgumentException("Filter name cannot be null or empty", nameof(name));
        }
        ArgumentNullException.ThrowIfNull(filter);
        // The indexer replaces an existing entry without error, so a custom filter can silently
        // shadow a built-in.
        Filters[name] = filter;
    }

    /// <summary>
    /// Registers a custom test that can be used in templates to check conditions.
    /// </summary>
    /// <param name="name">
    /// The name by which the test will be referenced in templates. Cannot be null or empty.
    /// Names are case-insensitive.
    /// </param>
    /// <param name="test">The test implementation. Cannot be null.</param>
    /// <exception cref="ArgumentException">Thrown when <paramref name="name"/> is null or empty.</exception>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="test"/> is null.</exception>
    /// <remarks>
    /// <para>
    /// Tests are used in template conditions with the 'is' operator: {% if value is test_name %}.
    /// Custom tests allow you to implement domain-specific condition checking that isn't
    /// provided by the built-in tests.
    /// </para>
    /// <para>
    /// If a test with the same name already exists, it will be replaced by the new implementation.
    /// This allows you to override built-in tests if needed, though this is generally not recommended.
    /// </para>
    /// <para>
    /// Tests can optionally accept arguments: {% if value is test_name(arg1, arg2) %}
    /// </para>
    /// </remarks>
    public void RegisterTest(string name, ITest test)
    {
        if (string.IsNullOrEmpty(name))
        {
            throw new ArgumentException("Test name cannot be null or empty", nameof(name));
        }
        ArgumentNullException.ThrowIfNull(test);
        Tests[name] = test;
    }

    /// <summary>
    /// Registers a custom global function that can be called from any template.
    /// </summary>
    /// <param name="name">
    /// The name by which the function will be referenced in templates. Cannot be null or empty.
    /// Names are case-insensitive.
    /// </param>
    /// <param name="function">The function implementation. Cannot be null.</param>
    /// <exception cref="ArgumentException">Thrown when <paramref name="name"/> is null or empty.</exception>
    /// <exception cref="ArgumentNullException">Thrown when <paramref name="function"/> is null.</exception>
    /// <remarks>
    /// <para>
    /// Global functions are available in all templates without needing to be passed
    /// explicitly in the context. They're useful for utility functions, formatters,
    /// or any other operations that should be available template-wide.
    /// </para>
    /// <para>
    /// If a function with the same name already exists, it will be replaced by the new implementation.
    /// This allows you to override built-in functions if needed, though this is generally not recommended.
    /// </para>
    /// <para>
    /// Functions can accept arguments and can be called with: {{ function_name(arg1, arg2) }}
    /// </para>
    /// </remarks>
    public void RegisterFunction(string name, IGlobalFunction function)
    {
        if (string.IsNullOrEmpty(name))
        {
            throw new ArgumentException("Function name cannot be null or empty", nameof(name));
        }
        ArgumentNullException.ThrowIfNull(function);
        Functions[name] = function;
    }

    /// <summary>
    /// Sets a global variable that will be available in all templates.
    /// </summary>
    /// <param name="name">
    /// The name of the global variable. Cannot be null or empty.
    /// Names are case-insensitive.
    /// </param>
    /// <param name="value">
    /// The value to store in the global variable. Can be null, any object type, or undefined.
    /// </param>
    /// <exception cref="ArgumentException">Thrown when <paramref name="name"/> is null or empty.</exception>
    /// <remarks>
    /// <para>
    /// Global variables are useful for configuration settings, constants, or any other
    /// values that need to be available across multiple templates without being
    /// explicitly passed in each template's context.
    /// </para>
    /// <para>
    /// Global variables are combined with local template context during rendering,
    /// with local context values taking precedence if there are naming conflicts.
    /// </para>
    /// <para>
    /// If a global variable with the same name already exists, its value will be replaced.
    /// </para>
    /// </remarks>
    public void SetGlobal(string name, object? value)
    {
        if (string.IsNullOrEmpty(name))
        {
            throw new ArgumentException("Global name cannot be null or empty", nameof(name));
        }
        // A null value is stored as a real entry, which is different from an absent key; the
        // default globals "none" and "None" rely on this.
        Globals[name] = value;
    }
    
    /// <summary>
    /// Converts a context object to a dictionary with proper key renaming.
    /// </summary>
    /// <param name="context">The context object to convert.</param>
    /// <returns>A dictionary with renamed keys.</returns>
    private Dictionary<string, object?> ConvertContext(object? context)
    {
        // A null context gives an empty dictionary rather than an exception.
        if (context == null)
        {
            return new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
        }
        
        // Handle case when context is already a dictionary
        if (context is Dictionary<string, object?> dict)
        {
            // A dictionary of this exact type is copied rather than reused, so renaming never
            // alters the caller's dictionary.
            var result = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
            foreach (var item in dict)
            {
                // When no renamer is set, keys are kept as they are. Two keys that rename to the
                // same name, such as "FirstName" and "first_name", collapse into one entry, and
                // the one enumerated last wins.
                var key = Configuration.VariableRenamer?.Rename(item.Key) ?? item.Key;
                Configuration.Log?.Debug($"Renamed key: {item.Key} to {key}");
                result[key] = item.Value;
            }
            return result;
        }
        
        // Handle case when context is any other dictionary with string keys
        if (context is System.Collections.IDictionary anyDict)
        {
            var anyResult = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
            foreach (System.Collections.DictionaryEntry entry in anyDict)
            {
                // Entries whose key is not a string are skipped silently.
                if (entry.Key is not string rawKey)
                {
                    continue;
                }
                var key = Configuration.VariableRenamer?.Rename(rawKey) ?? rawKey;
                Configuration.Log?.Debug($"Renamed key: {rawKey} to {key}");
                anyResult[key] = entry.Value;
            }
            return anyResult;
        }
        
        // Handle case when context is an object
        var objResult = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
        foreach (var prop in context.GetType().GetProperties())
        {
            // Indexers are skipped because GetValue would need index arguments and throw without
            // them.
            if (prop.GetIndexParameters().Length > 0)
            {
                continue;
            }
            var key = prop.Name;
            key = Configuration.VariableRenamer?.Rename(key) ?? key;
            Configuration.Log?.Debug($"Renamed key: {prop.Name} to {key}");
            // Property getters run here, so any exception a getter throws surfaces from the render
            // call.
            objResult[key] = prop.GetValue(context);
        }
        return objResult;
    }

    private void RegisterBuiltInFilters()
    {
        var builtInFilters = BuiltInFilters.GetAll();
        foreach (var filter in builtInFilters)
        {
            // Entries are assigned through the indexer, so a duplicate name within the built-ins
            // keeps the last one instead of throwing.
            Filters[filter.Key] = filter.Value;
        }
    }

    private void RegisterBuiltInTests()
    {
        var builtInTests = BuiltInTests.GetAll();
        foreach (var test in builtInTests)
        {
            Tests[test.Key] = test.Value;
        }
    }

    private void RegisterBuiltInFunctions()
    {
        var builtInFunctions = BuiltInFunctions.GetAll();
        foreach (var function in builtInFunctions)
        {
            Functions[function.Key] = function.Value;
        }
    }

    private void RegisterDefaultGlobals()
    {
        // With the case-insensitive comparer, "true" and "True" land on the same entry; any
        // spelling such as "TRUE" also resolves to it.
        Globals["true"] = true;
        Globals["false"] = false;
        Globals["none"] = null;
        Globals["True"] = true;
        Globals["False"] = false;
        Globals["None"] = null;
    }

    public IFilter? GetFilter(string name)
    {
        // This returns null for unknown names so that the caller decides how to report the error.
        return Filters.TryGetValue(name, out var filter) ? filter : null;
    }

    public ITest? GetTest(string name)
    {
        return Tests.TryGetValue(name, out var test) ? test : null;
    }
}
