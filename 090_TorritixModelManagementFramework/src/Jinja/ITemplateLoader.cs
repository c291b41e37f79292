using System;
using System.Collections.Generic;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja;

/// <summary>
/// Interface for loading templates from various sources
/// </summary>
public interface ITemplateLoader
{
    /// <summary>
    /// Loads the source code of a template by name
    /// </summary>
    /// <param name="name">Template name (path or identifier)</param>
    /// <returns>Template source code</returns>
    /// <exception cref="PromptTemplating.Jinja.Exceptions.TemplateLoadError">If template cannot be loaded</exception>
    string GetSource(string name);

    /// <summary>
    /// Checks if a template exists
    /// </summary>
    /// <param name="name">Template name</param>
    /// <returns>True if template exists</returns>
    bool Exists(string name);

    /// <summary>
    /// Gets the last modified time of a template (for auto-reload)
    /// </summary>
    /// <param name="name">Template name</param>
    /// <returns>Last modified time or null if not available</returns>
    DateTime? GetLastModified(string name);

    /// <summary>
    /// Lists all available templates (optional, for debugging)
    /// </summary>
    /// <param name="pattern">Optional glob pattern to filter templates</param>
    /// <returns>Collection of template names</returns>
    IEnumerable<string> List(string? pattern = null);
}
