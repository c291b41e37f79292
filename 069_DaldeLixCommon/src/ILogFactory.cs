namespace DaldeLix.Common
{
    using System;

    /// <summary>
    /// Used by agent to add a log factory class which will facilitate the logging process.
    /// For example, the LogService class would define a CreateLogger function to create a component
    /// level ILog object that the component would use to log information to the log file.
    /// </summary>
    public interface ILogFactory
    {
        /// <summary>
        /// Creates a component level ILog object that the component would use to log information to the log file.
        /// </summary>
        /// <param name="subSystemName">Sub system name.
        /// This string can be trimmed to below 36 characters using the DataLogPathManager.TruncateSubSystemNameInLog property</param>
        /// <param name="owningType">Owning component type</param>
        /// <returns>ILog object</returns>
        ILog CreateLogger(string subSystemName, Type owningType);
    }
}
