using System.Collections;
using System.Text;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja;

/// <summary>
/// A template loader that loads templates from the file system.
/// </summary>
/// <remarks>
/// <para>
/// The FileSystemLoader ensures that relative template paths cannot escape the
/// designated search directories through path manipulation.
/// </para>
/// <para>
/// Search paths are processed in the order they appear in the SearchPaths collection.
/// The first matching template file found will be used, allowing for template inheritance
/// and override patterns.
/// </para>
/// </remarks>
internal class FileSystemLoader : ITemplateLoader
{
    /// <summary>
    /// Gets the list of search paths for template files.
    /// </summary>
    /// <value>
    /// A list of directory paths where template files are searched.
    /// </value>
    /// <remarks>
    /// Search paths are checked in order, with the first matching template file being used.
    /// All paths are normalized to absolute paths when the loader is initialized.
    /// </remarks>
    public List<string> SearchPaths { get; }

    /// <summary>
    /// Gets or sets the text encoding used when reading template files.
    /// </summary>
    /// <value>
    /// The text encoding for reading template files. Defaults to UTF-8.
    /// </value>
    public Encoding Encoding { get; set; } = Encoding.UTF8;

    /// <summary>
    /// Initializes a new instance of the FileSystemLoader class with default settings.
    /// </summary>
    /// <remarks>
    /// Uses the current working directory as the search path.
    /// </remarks>
    public FileSystemLoader()
        : this(Directory.GetCurrentDirectory())
    {
    }

    /// <summary>
    /// Initializes a new instance of the FileSystemLoader class with a single search path.
    /// </summary>
    /// <param name="searchPath">The directory path to search for templates.</param>
    public FileSystemLoader(string searchPath)
        : this(new[] { searchPath })
    {
    }

    /// <summary>
    /// Initializes a new instance of the FileSystemLoader class with multiple search paths.
    /// </summary>
    /// <param name="searchPaths">The collection of directory paths to search for templates.</param>
    /// <exception cref="ArgumentException">Thrown when searchPaths is empty or contains no valid paths.</exception>
    public FileSystemLoader(IEnumerable<string> searchPaths)
    {
        // Paths that are blank or point to no existing directory are skipped without error. The
        // constructor throws only when none remain.
        SearchPaths = new List<string>();
        
        foreach (var path in searchPaths)
        {
            if (string.IsNullOrWhiteSpace(path)) continue;
            
            // This resolves relative paths against the current working directory at construction
            // time, so a later change of directory does not move the search roots.
            var fullPath = Path.GetFullPath(path);
            if (Directory.Exists(fullPath))
            {
                SearchPaths.Add(fullPath);
            }
        }
        
        // An empty input and an input of only invalid paths both end here.
        if (SearchPaths.Count == 0)
        {
            throw new ArgumentException("No valid search paths provided");
        }
    }

    /// <summary>
    /// Retrieves the source code content for the specified template name.
    /// </summary>
    /// <param name="name">The name or path of the template to retrieve.</param>
    /// <returns>The source code content of the template.</returns>
    /// <exception cref="FileNotFoundException">Thrown when the specified template cannot be found.</exception>
    public string GetSource(string name)
    {
        // Search paths are tried in order, so a template in an earlier directory hides one with
        // the same name in a later directory.
        var templatePath = FindTemplate(name);
        if (templatePath != null)
        {
            return File.ReadAllText(templatePath, Encoding);
        }

        throw new FileNotFoundException($"Template not found: {name}");
    }

    /// <summary>
    /// Determines whether a template with the specified name exists.
    /// </summary>
    /// <param name="name">The name or path of the template to check.</param>
    /// <returns>true if the template exists; otherwise, false.</returns>
    public bool Exists(string name)
    {
        return FindTemplate(name) != null;
    }


    /// <summary>
    /// Gets the last modification time of the specified template.
    /// </summary>
    /// <param name="name">The name or path of the template.</param>
    /// <returns>The last modification time, or null if the template doesn't exist.</returns>
    public DateTime? GetLastModified(string name)
    {
        var templatePath = FindTemplate(name);
        // This returns UTC, not local time. It is null when the template is not found or lies
        // outside every search root.
        return templatePath != null ? File.GetLastWriteTimeUtc(templatePath) : null;
    }

    /// <summary>
    /// Lists all available templates in the search paths.
    /// </summary>
    /// <param name="pattern">An optional search pattern to filter templates.</param>
    /// <returns>An enumerable of template paths.</returns>
    public IEnumerable<string> List(string? pattern = null)
    {
        // The case-insensitive set collapses the same relative path found under several search
        // roots into one entry.
        var allTemplates = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        var searchPattern = pattern ?? "*";

        foreach (var searchPath in SearchPaths)
        {
            if (Directory.Exists(searchPath))
            {
                // The pattern matches file names only and is applied in every subdirectory. A null
                // pattern lists every file.
                foreach (var file in Directory.EnumerateFiles(searchPath, searchPattern, SearchOption.AllDirectories))
                {
                    var relativePath = Path.GetRelativePath(searchPath, file);
                    // Separators are turned into '/' so listed names can be passed back to
                    // GetSource on any platform.
                    relativePath = relativePath.Replace('\\', '/');
                    allTemplates.Add(relativePath);
                }
            }
        }

        // The result is sorted by name, not by search-path order.
        return allTemplates.OrderBy(t => t);
    }

    /// <summary>
    /// Finds the full path to a template by searching through all search paths.
    /// SECURITY: Paths resolved against a search directory must remain within it.
    /// </summary>
    /// <param name="name">The name or path of the template to find.</param>
    /// <returns>The full path to the template if found and valid; otherwise, null.</returns>
    private string? FindTemplate(string name)
    {
        // Null, empty and whitespace names are reported as not found rather than throwing.
        if (string.IsNullOrWhiteSpace(name))
            return null;

        // Normalize path separators
        name = name.Replace('/', Path.DirectorySeparatorChar);

        // If the name is an absolute path to an existing file within a search directory, use it directly
        if (Path.IsPathRooted(name) && File.Exists(name) &&
            SearchPaths.Any(p => Path.GetFullPath(name).StartsWith(
                Path.EndsInDirectorySeparator(p) ? p : p + Path.DirectorySeparatorChar,
                StringComparison.OrdinalIgnoreCase)))
        {
            // The name is returned as given. The containment check above used its full path, with
            // a separator appended to the root, the same as the loop below.
            return name;
        }

        foreach (var searchPath in SearchPaths)
        {
            // GetFullPath collapses "..", so for root "/srv/t" the name "../x.txt" becomes
            // "/srv/x.txt" and fails the prefix check. A rooted name makes Path.Combine return
            // that name, so it is still checked against every root.
            var fullPath = Path.GetFullPath(Path.Combine(searchPath, name));
            // The trailing separator stops a sibling directory from passing. Without it, root
            // "/srv/t" would accept "/srv/tmp/x.txt".
            var rootPath = Path.EndsInDirectorySeparator(searchPath)
                ? searchPath
                : searchPath + Path.DirectorySeparatorChar;

            // SECURITY: Ensure the resolved full path is within the allowed search directory
            if (fullPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase) &&
                File.Exists(fullPath))
            {

                return fullPath;
            }
        }

        // Null means either the file does not exist or it resolved outside every search root.
        // Callers cannot tell these apart.
        return null;
    }
}
