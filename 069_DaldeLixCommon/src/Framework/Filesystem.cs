namespace DaldeLix.Common
{
    using System;
    using System.IO;
    using System.Security.AccessControl;

    /// <summary>
    /// A file stream handed out by IFilesystem.
    /// </summary>
    public interface IFileStream : IDisposable
    {
        Stream Stream { get; }
    }

    /// <summary>
    /// IFilesystem over the real file system.
    /// </summary>
    public sealed class Filesystem : IFilesystem
    {
        public static IFilesystem Instance { get; } = new Filesystem();

        private Filesystem()
        {
        }

        public bool FileExists(string path) => System.IO.File.Exists(path);

        public void FileCreate(string path, FileSecurity fileSecurity)
        {
            System.IO.File.Create(path).Dispose();
            FileSetAccessControl(path, fileSecurity);
        }

        public IFileStream FileStreamCreate(string path, FileMode mode, FileAccess access, FileShare share) =>
            new FileStreamHolder(new FileStream(path, mode, access, share));

        public void FileDelete(string path) => System.IO.File.Delete(path);

        public long FileWrite(string path, bool append, string data)
        {
            if (append)
            {
                System.IO.File.AppendAllText(path, data);
            }
            else
            {
                System.IO.File.WriteAllText(path, data);
            }

            return FileSize(path);
        }

        public void FileMove(string sourceFileName, string destFileName) => System.IO.File.Move(sourceFileName, destFileName);

        public DateTime FileGetLastWriteTimeUtc(string path) => System.IO.File.GetLastWriteTimeUtc(path);

        public void FileSetAccessControl(string path, FileSecurity fileSecurity)
        {
            if (fileSecurity == null)
            {
                return;
            }
#if NETFRAMEWORK
            System.IO.File.SetAccessControl(path, fileSecurity);
#else
            new FileInfo(path).SetAccessControl(fileSecurity);
#endif
        }

        public long FileSize(string path) => new FileInfo(path).Length;

        public bool DirectoryExists(string path) => Directory.Exists(path);

        public DirectoryInfo DirectoryCreate(string path) => Directory.CreateDirectory(path);

        public string[] DirectoryGetFiles(string path) => Directory.GetFiles(path);

        public void DirectoryDelete(string path, bool recursive) => Directory.Delete(path, recursive);

        private sealed class FileStreamHolder : IFileStream
        {
            public FileStreamHolder(Stream stream)
            {
                Stream = stream;
            }

            public Stream Stream { get; }

            public void Dispose() => Stream.Dispose();
        }
    }
}
