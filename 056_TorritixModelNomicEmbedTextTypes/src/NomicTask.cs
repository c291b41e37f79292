namespace Torritix.Model.NomicEmbedText.Types;

/// <summary>
/// Nomic model tasks
/// </summary>
public enum NomicTask
{
    /// <summary>
    /// nomic unknown task
    /// </summary>
    Unknown,

    /// <summary>
    /// nomic task is "search_document"
    /// </summary>
    Document,

    /// <summary>
    /// nomic task is "search_query"
    /// </summary>
    Query,

    /// <summary>
    /// nomic task is "clustering"
    /// </summary>
    Clustering,

    /// <summary>
    /// nomic task is "classification"
    /// </summary>
    Classification,

    /// <summary>
    /// Any Nomic task prefix not supported above
    /// </summary>
    Custom,
}
