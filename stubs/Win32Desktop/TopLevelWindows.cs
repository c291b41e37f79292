// Stand-in for user32's FindWindow, SendMessage(WM_COPYDATA) and SetForegroundWindow between processes on Linux,
// where there is no Windows window manager: a window that wants to be found publishes itself under its title on a
// local pipe (a Unix socket under Mono); finding it means connecting to that pipe, and a message is one
// (number, text) pair written to it. A handle returned by Find stands for a title, not for a real window.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Security.Cryptography;
using System.Text;
using System.Threading;

namespace Win32Desktop
{
    public static class TopLevelWindows
    {
        private const int ActivateMessage = -1;
        private const int ConnectTimeoutMilliseconds = 1000;
        private static readonly List<string> FoundTitles = new List<string>();

        /// <summary>
        /// Publishes a window under its title until the result is disposed. onMessage gets each message sent to
        /// the window, onActivate each request to bring it to the front; both run on a background thread.
        /// </summary>
        public static IDisposable Publish(string title, Action<int, string> onMessage, Action onActivate)
        {
            return new Listener(PipeName(title), onMessage, onActivate);
        }

        /// <summary>
        /// The handle of the window published under the title, IntPtr.Zero when none is.
        /// </summary>
        public static IntPtr Find(string title)
        {
            using (var client = Connect(PipeName(title)))
            {
                if (client == null)
                {
                    return IntPtr.Zero;
                }

                new BinaryWriter(client).Write(0);
            }

            lock (FoundTitles)
            {
                int index = FoundTitles.IndexOf(title);
                if (index < 0)
                {
                    FoundTitles.Add(title);
                    index = FoundTitles.Count - 1;
                }

                return new IntPtr(index + 1);
            }
        }

        /// <summary>
        /// Sends a message with a text to a window found by Find; false when it is gone.
        /// </summary>
        public static bool Send(IntPtr handle, int message, string text)
        {
            string title;
            lock (FoundTitles)
            {
                int index = handle.ToInt32() - 1;
                if (index < 0 || index >= FoundTitles.Count)
                {
                    return false;
                }

                title = FoundTitles[index];
            }

            using (var client = Connect(PipeName(title)))
            {
                if (client == null)
                {
                    return false;
                }

                var writer = new BinaryWriter(client, Encoding.UTF8);
                writer.Write(1);
                writer.Write(message);
                writer.Write(text ?? string.Empty);
                writer.Flush();
                return true;
            }
        }

        /// <summary>
        /// Asks a window found by Find to come to the front.
        /// </summary>
        public static bool Activate(IntPtr handle)
        {
            return Send(handle, ActivateMessage, null);
        }

        /// <summary>
        /// Connects to a window's pipe, trying again while its listener is between two connections; null when
        /// no window listens within the timeout.
        /// </summary>
        private static NamedPipeClientStream Connect(string pipeName)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(ConnectTimeoutMilliseconds);
            while (true)
            {
                var client = new NamedPipeClientStream(".", pipeName, PipeDirection.Out);
                try
                {
                    client.Connect(ConnectTimeoutMilliseconds);
                    return client;
                }
                catch (Exception e) when (e is TimeoutException || e is IOException)
                {
                    client.Dispose();
                    if (DateTime.UtcNow >= deadline)
                    {
                        return null;
                    }

                    Thread.Sleep(50);
                }
            }
        }

        private static string PipeName(string title)
        {
            using (var sha = SHA1.Create())
            {
                var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(Environment.UserName + "\n" + title));
                return "Win32Desktop-" + BitConverter.ToString(hash, 0, 8).Replace("-", string.Empty);
            }
        }

        private sealed class Listener : IDisposable
        {
            private readonly string pipeName;
            private readonly Action<int, string> onMessage;
            private readonly Action onActivate;
            private readonly Thread thread;
            private volatile bool stopping;

            public Listener(string pipeName, Action<int, string> onMessage, Action onActivate)
            {
                this.pipeName = pipeName;
                this.onMessage = onMessage;
                this.onActivate = onActivate;
                thread = new Thread(Run) { IsBackground = true, Name = "Win32Desktop " + pipeName };
                thread.Start();
            }

            public void Dispose()
            {
                stopping = true;
                // Wakes the listener that waits for a connection.
                Connect(pipeName)?.Dispose();

                thread.Join(ConnectTimeoutMilliseconds);
            }

            private void Run()
            {
                while (!stopping)
                {
                    using (var server = new NamedPipeServerStream(pipeName, PipeDirection.In, 1))
                    {
                        server.WaitForConnection();
                        if (stopping)
                        {
                            return;
                        }

                        try
                        {
                            var reader = new BinaryReader(server, Encoding.UTF8);
                            if (reader.ReadInt32() != 1)
                            {
                                continue;
                            }

                            int message = reader.ReadInt32();
                            string text = reader.ReadString();
                            if (message == ActivateMessage)
                            {
                                onActivate?.Invoke();
                            }
                            else
                            {
                                onMessage?.Invoke(message, text);
                            }
                        }
                        catch (EndOfStreamException)
                        {
                        }
                    }
                }
            }
        }
    }
}
