using System.IO;

namespace LORVENIA.Interfaces.Base.Accessors
{
    /// <summary>
    /// Gives access to the root directory of the web app.
    /// </summary>
    public interface IWebAppDirectoryAccessor
    {
        /// <summary>
        /// Returns directory-info of web app root directory (webgeraet/wwwroot and terminalclient/wwwroot).
        /// </summary>
        /// <returns></returns>
        DirectoryInfo GetWebAppRootDirectory();
    }
}
