namespace Torritix.TrustedDevice.PathIntegrity.Enums
{
    /// <summary>
    /// Result of verifying or replacing the owner and access rules of a path.
    /// </summary>
    public enum PathAccessControlReturn
    {
        Failed,
        Valid,
        InvalidOwner,
        InvalidRules,
        Replaced,
    }

    /// <summary>
    /// Whether a path is a symbolic link or junction point, or the check or correction failed.
    /// </summary>
    public enum PathSymlinkJunctionReturn
    {
        SymLinkJunctionFailed,
        PathNormal,
        PathSymlinkJunction,
    }

    public enum LogMessageType
    {
        Trace,
        Warning,
        Error,
        Exception,
    }

    /// <summary>
    /// Which check a log message is about.
    /// </summary>
    public enum ValidationArea
    {
        AccessControl,
        SymlinkJunction,
    }

    /// <summary>
    /// Whether a log message comes from checking a path or from correcting it.
    /// </summary>
    public enum ValidationCategory
    {
        Validation,
        Correction,
    }
}
