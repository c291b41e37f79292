using DaldeLix.Security.Interfaces;

namespace DaldeLix.Common.PluginSource
{
    /// <summary>
    /// Handler type to determine if plugin source is trusted
    /// </summary>
    /// <param name="fileLock">fileLock containing handle to check</param>
    /// <param name="throwExceptions">parameter is optional and unused</param>
    public delegate bool IsAssemblyTrustedHandler(IFileLock fileLock, bool throwExceptions = false);
}
