using System;
using System.IO;
using LORVENIA.Interfaces.Base.Accessors;

namespace LORVENIA.Devicecontroller.WebApp.Base.Accessors
{
    /// <summary>
    /// The web app's root is the folder of the program, where log4net.config lies.
    /// </summary>
    public class WebAppDirectoryAccessor : IWebAppDirectoryAccessor
    {
        public DirectoryInfo GetWebAppRootDirectory()
        {
            return new DirectoryInfo(AppContext.BaseDirectory);
        }
    }
}
