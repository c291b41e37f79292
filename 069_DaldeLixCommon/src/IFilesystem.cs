namespace DaldeLix.Common
{
    using System;
    using System.IO;
    using System.Security.AccessControl;

    /// <summary>
    /// A file-system abstraction, so callers can swap in a substitute in tests.
    /// </summary>
    public interface IFilesystem
    {
        /// <summary>
        /// Determines whether the specified file exists.
        /// </summary>
        /// <param name="path">The file to check.</param>
        /// <returns>true if the caller has the required permissions and path contains the name 
        /// of an existing file; otherwise, false.</returns>
        bool FileExists(string path);

        /// <summary>
        /// Creates or overwrites a file in the specified path.
        /// </summary>
        /// <param name="path">The path and name of the file to create.</param>
        /// <param name="fileSecurity">A System.Security.AccessControl.FileSecurity object that determines the access control and audit security for the file.</param>
        void FileCreate(string path, FileSecurity fileSecurity);

        /// <summary>
        /// Initializes a new instance of the System.IO.FileStream class with the specified path, 
        /// creation mode and read/write permission.
        /// </summary>
        /// <param name="path">A relative or absolute path for the file that the FileStream object will encapsulate.</param>
        /// <param name="mode">A FileMode  constant that determines how to open or create the file.</param>
        /// <param name="access">A FileAccess constant that determines how the file can be accessed by the FileStream object.</param>
        /// <param name="share">A FileShare constant that determines how the file will be shared by processes.</param>
        /// <returns>A class that wraps a FileStream.</returns>
        IFileStream FileStreamCreate(string path, FileMode mode, FileAccess access, FileShare share);

        /// <summary>
        /// Deletes the specified file.
        /// </summary>
        /// <param name="path">The name of the file to be deleted. Wildcard characters are not supported.</param>
        void FileDelete(string path);

        /// <summary>
        /// Creates or over writes the specified file.
        /// </summary>
        /// <param name="path">The name of the file.</param>
        /// <param name="append">if set to <c>true</c> append data to the file; otherwise overwrite file.</param>
        /// <param name="data">The data.</param>
        /// <returns>Returns the time (UTC) that the file was last written.</returns>
        long FileWrite(string path, bool append, string data);

        /// <summary>
        /// Moves a specified file to a new location, providing the option to specify a new file name.
        /// </summary>
        /// <param name="sourceFileName">The name of the file to move. Can include a relative or absolute path.</param>
        /// <param name="destFileName">The new path and name for the file.</param>
        void FileMove(string sourceFileName, string destFileName);

        /// <summary>
        /// Gets the date and time, in coordinated universal time (UTC), that the last write to the specified file.
        /// </summary>
        /// <param name="path">The file for which to obtain write date and time information.</param>
        /// <returns>A System.DateTime structure set to the date and time that the specified file was last written to, expressed as the
        /// coordinated universal time (UTC). This value is precise to 100 nanoseconds. </returns>
        DateTime FileGetLastWriteTimeUtc(string path);

        /// <summary>
        /// Applies Windows access control security to a specified file.
        /// </summary>
        /// <param name="path">The file to which to apply access control security.</param>
        /// <param name="fileSecurity">An object that describes an access control list (ACL) entry for the specified file.</param>
        void FileSetAccessControl(string path, FileSecurity fileSecurity);

        /// <summary>
        /// Gets the length of the specified file.
        /// </summary>
        /// <param name="path">The file to get the size of.</param>
        /// <returns>Returns the size of the file.</returns>
        long FileSize(string path);

        /// <summary>
        /// Returns a value specifying whether this DataFilesystem implementation represents an existing directory.
        /// </summary>
        /// <param name="path">The directory's path.</param>
        /// <returns>
        /// A Boolean value specifying whether this Directory is a directory on the file system. true
        /// if the path represents an existing directory; otherwise, false.
        /// </returns>
        bool DirectoryExists(string path);

        /// <summary>
        /// Creates all directories and subdirectories in the specified path and returns a <see cref="DirectoryInfo"/> representation of the path.
        /// </summary>
        /// <param name="path">The directory path to create.</param>
        /// <returns>A DirectoryInfo object representing the directory at the specified path. This object is
        /// returned regardless of whether a directory at the specified path already exists.
        /// </returns>
        DirectoryInfo DirectoryCreate(string path);

        /// <summary>
        /// Gets the file names and path of the files within the specified directory.
        /// </summary>
        /// <param name="path">The directory to obtain the files from.</param>
        /// <returns>An array of file path and names.</returns>
        string[] DirectoryGetFiles(string path);

        /// <summary>
        /// Deletes the directory and its content.
        /// </summary>
        /// <param name="path">The full path to the directory.</param>
        /// <param name="recursive">if true, deletes recursively all subdirectories, otherwise only child files.</param>
        void DirectoryDelete(string path, bool recursive);
    }
}
