using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Lexing;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Parsing;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja;

/// <summary>
/// Represents a compiled Jinja template that can be rendered multiple times with different contexts.
/// </summary>
/// <remarks>
/// A Template instance contains the parsed abstract syntax tree (AST) of the original
/// template source, allowing for efficient repeated rendering. Templates are typically created through
/// the Environment class rather than being instantiated directly.
/// </remarks>
internal class Template
{
    private readonly TemplateNode _rootNode;

    /// <summary>
    /// Gets the JinjaEnvironment instance that was used to compile this template.
    /// </summary>
    /// <value>
    /// The environment containing configuration, filters, and other settings used for template processing.
    /// </value>
    public JinjaEnvironment Environment { get; }

    /// <summary>
    /// Gets the name of the template as it was loaded from the template loader.
    /// </summary>
    /// <value>
    /// The template name used for loading and error reporting. This is typically a file path or
    /// resource identifier.
    /// </value>
    public string Name { get; }

    /// <summary>
    /// Gets the original source code of the template.
    /// </summary>
    /// <value>
    /// The raw template text as it was loaded from the source, including all template tags and
    /// delimiters. This can be useful for debugging or template inspection purposes.
    /// </value>
    public string Source { get; }

    /// <summary>
    /// Initializes a new instance of the Template class by compiling the provided source code.
    /// </summary>
    /// <param name="environment">The JinjaEnvironment to use for template compilation.</param>
    /// <param name="source">The template source code to compile.</param>
    /// <param name="name">The name assigned to this template for identification purposes.</param>
    /// <exception cref="ArgumentNullException">Thrown when any parameter is null.</exception>
    /// <exception cref="TemplateSyntaxException">Thrown when the template contains syntax errors.</exception>
    /// <remarks>
    /// The constructor performs the following operations:
    /// 1. Parameter validation
    /// 2. AST compilation using Compile()
    /// </remarks>
    public Template(JinjaEnvironment environment, string source, string name)
    {
        Environment = environment ?? throw new ArgumentNullException(nameof(environment));
        Source = source ?? throw new ArgumentNullException(nameof(source));
        Name = name ?? throw new ArgumentNullException(nameof(name));

        // Compiling in the constructor means a syntax error surfaces when the Template is created,
        // not on the first render.
        _rootNode = Compile(source);
    }

    /// <summary>
    /// Renders the template using the specified context dictionary and returns the resulting text.
    /// </summary>
    /// <param name="context">
    /// A dictionary containing variables and values to use during template rendering.
    /// Keys are case-insensitive variable names, and values can be of any type. 
    /// This dictionary is used to populate template variables and control flow elements.
    /// </param>
    /// <returns>The rendered template as a string with all template logic processed.</returns>
    /// <exception cref="InvalidOperationException">Thrown when an error occurs during the rendering process.</exception>
    /// <remarks>
    /// <para>
    /// This method is the primary rendering method for templates. It's more direct than the 
    /// object-based overload as it works directly with the underlying context representation.
    /// </para>
    /// <para>
    /// The rendering process:
    /// 1. Creates a RenderContext from the provided dictionary using the Environment configuration
    /// 2. Executes the compiled AST with the RenderContext
    /// 3. Returns the accumulated output as a string
    /// </para>
    /// </remarks>
    public string Render(Dictionary<string, object?> context)
    {
        // Every render path reaches this line, so keys are renamed here even when the caller's
        // dictionary was passed straight through.
        var processedContext = ProcessDictionaryKeys(context);
        var renderContext = new RenderContext(Environment, this, processedContext);
        _rootNode.Render(renderContext);

        return renderContext.GetOutput();
    }

    /// <summary>
    /// Processes dictionary keys by applying variable renaming transformations.
    /// </summary>
    /// <param name="context">The original dictionary with keys to be renamed.</param>
    /// <returns>A new dictionary with renamed keys.</returns>
    private Dictionary<string, object?> ProcessDictionaryKeys(Dictionary<string, object?> context)
    {
        if (Environment.Configuration.VariableRenamer == null)
        {
            // With no renamer, the caller's dictionary is used directly, without a copy.
            return context;
        }

        var result = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
        
        foreach (var item in context)
        {
            var newKey = Environment.Configuration.VariableRenamer.Rename(item.Key);
            // Keys that rename to the same name collapse into one entry, and the one enumerated
            // last wins.
            result[newKey] = item.Value;
        }
        
        return result;
    }

    /// <summary>
    /// Renders the template using the specified context object and returns the resulting text.
    /// </summary>
    /// <param name="context">
    /// An object containing variables and values to use during template rendering, or null
    /// if no context is needed. Public properties are accessible from the template.
    /// </param>
    /// <returns>The rendered template as a string with all template logic processed.</returns>
    /// <exception cref="InvalidOperationException">Thrown when an error occurs during the rendering process.</exception>
    /// <remarks>
    /// If the passed object is already a Dictionary with string keys, it will be used directly.
    /// Otherwise, the object will be converted using ConvertContext which handles various
    /// object types appropriately.
    /// </remarks>
    public string Render(object? context = null)
    {
        // A dictionary of this exact type skips ConvertContext; its keys are still renamed in the
        // Render overload it calls.
        if (context is Dictionary<string, object?> dict)
        {
            return Render(dict);
        }
        
        var contextDict = ConvertContext(context);
        return Render(contextDict);
    }

    /// <summary>
    /// Compiles the template source code into an executable AST representation.
    /// </summary>
    /// <param name="source">The template source code to compile.</param>
    /// <returns>The root node of the compiled and optionally optimized abstract syntax tree.</returns>
    /// <exception cref="TemplateSyntaxException">Thrown when parsing encounters syntax errors.</exception>
    /// <remarks>
    /// <para>
    /// The compilation process involves two main phases:
    /// 1. Lexical analysis using the Lexer class to break the source into tokens
    /// 2. Syntactic analysis using the Parser class to build the AST structure
    /// </para>
    /// <para>
    /// If AST optimization is enabled in the environment configuration, the optimization
    /// pass is applied to the parsed tree.
    /// </para>
    /// </remarks>
    private TemplateNode Compile(string source)
    {
        // The lexer takes the configuration because delimiters and line prefixes are configurable
        // there.
        var lexer = new Lexer(Environment.Configuration);
        var tokens = lexer.Tokenize(source, Name);

        var parser = new Parser(Environment, tokens);
        var ast = parser.Parse();

        // Apply optimizations if enabled
        if (Environment.Configuration.OptimizeAst)
        {
            // This replaces the tree only when OptimizeAst is enabled; otherwise the parsed tree
            // is used as is.
            ast = OptimizeAst(ast);
        }

        return ast;
    }

    /// <summary>
    /// Applies optimizations to the AST.
    /// </summary>
    /// <param name="node">The node to optimize.</param>
    /// <returns>The optimized node.</returns>
    private static TemplateNode OptimizeAst(TemplateNode node)
    {
        return node;
    }

    /// <summary>
    /// Converts a context object to a dictionary representation.
    /// </summary>
    /// <param name="context">The object to convert.</param>
    /// <returns>A dictionary containing the object's properties.</returns>
    private Dictionary<string, object?> ConvertContext(object? context)
    {
        if (context == null)
        {
            return new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);
        }

        var result = new Dictionary<string, object?>(StringComparer.OrdinalIgnoreCase);

        // A dictionary of another type passes its entries with string keys, not its properties.
        if (context is System.Collections.IDictionary dict)
        {
            foreach (System.Collections.DictionaryEntry entry in dict)
            {
                // Keys are not renamed in this branch; Render renames them afterwards.
                if (entry.Key is string key) result[key] = entry.Value;
            }
            return result;
        }
        
        foreach (var prop in context.GetType().GetProperties())
        {
            if (prop.GetIndexParameters().Length > 0) continue;
            // Convert the property name to snake_case if renaming is enabled
            var key = prop.Name;
            // The null-conditional on Configuration means a missing renamer keeps the property
            // name as is.
            key = Environment.Configuration?.VariableRenamer?.Rename(key) ?? key;
            Environment.Configuration?.Log?.Debug($"Renamed key: {prop.Name} to {key}");
            result[key] = prop.GetValue(context);
        }

        return result;
    }

    /// <summary>
    /// Gets the parent template if this template uses inheritance.
    /// </summary>
    /// <param name="context">The render context.</param>
    /// <returns>The parent template or null if this template doesn't extend another.</returns>
    public Template? GetParent(RenderContext context)
    {
        // Check if this template has an extends attribute
        var rootNode = _rootNode;
        if (rootNode?.ExtendsNode != null)
        {
            // The parent name is evaluated against the render context, so it can differ from one
            // render to the next.
            string parentName = rootNode.ExtendsNode.GetParentName(context);

            // An empty parent name is treated the same as having no extends.
            if (!string.IsNullOrEmpty(parentName))
            {
                // The parent is loaded through GetTemplate, so it uses the environment's loader
                // and cache like any other named template.
                return Environment.GetTemplate(parentName);
            }
        }

        return null;
    }

    /// <summary>
    /// Gets the blocks defined in this template.
    /// </summary>
    /// <returns>A dictionary of block names to block definitions.</returns>
    public Dictionary<string, BlockDefNode> GetBlocks()
    {
        // Block names are case-insensitive.
        var blocks = new Dictionary<string, BlockDefNode>(StringComparer.OrdinalIgnoreCase);

        // Find all block definition nodes in the AST
        CollectBlocks(_rootNode, blocks);

        return blocks;
    }

    /// <summary>
    /// Recursively collects block definitions from the AST.
    /// </summary>
    private static void CollectBlocks(AstNode? node, Dictionary<string, BlockDefNode> blocks)
    {
        if (node is BlockDefNode blockDef)
        {
            // Traversal is depth-first, so a later block with the same name overwrites an earlier
            // one.
            blocks[blockDef.Name] = blockDef;
        }

        foreach (var child in node.GetChildren())
        {
            CollectBlocks(child, blocks);
        }  
    }
}
