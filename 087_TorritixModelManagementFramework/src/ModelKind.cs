namespace Torritix.ModelManagement.Framework.Interfaces;

/// <summary>
/// How a model interface is called: one result per job (Run) or a stream of results (Stream).
/// </summary>
public enum ModelKind
{
    Unknown,
    Run,
    Stream,
    Other,

    /// <summary>
    /// An ONNX model answers each job with one result, so it is validated as a Run model.
    /// </summary>
    ONNX = Run,
}

/// <summary>
/// The load state of a model behind a job queue.
/// </summary>
public enum ModelState
{
    Unloaded,
    Loading,
    Loaded,
    Error,
}

/// <summary>
/// How the interface version asked for is matched against the versions on offer.
/// </summary>
public enum VersionResolutionBehavior
{
    MatchExact,
    AllowNewer,
}
