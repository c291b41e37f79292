// Stand-in for a named kernel mutex that other processes of the session see: Mono keeps named mutexes inside one
// process, so on Linux the mutex is a lock on a file of that name in the temporary folder, held until disposed.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Win32Desktop
{
    public sealed class NamedMutex : IDisposable
    {
        private readonly FileStream stream;

        /// <summary>
        /// Opens the mutex; createdNew is true when no other process holds it, and this one then does.
        /// </summary>
        public NamedMutex(string name, out bool createdNew)
        {
            string path;
            using (var sha = SHA1.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.UserName + "\n" + name));
                path = Path.Combine(Path.GetTempPath(), "Win32Desktop-" + BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty) + ".lock");
            }

            stream = new FileStream(path, FileMode.OpenOrCreate, FileAccess.ReadWrite, FileShare.ReadWrite);
            try
            {
                stream.Lock(0, 1);
                createdNew = true;
            }
            catch (IOException)
            {
                createdNew = false;
            }
        }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
