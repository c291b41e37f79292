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
            if (!Exchange(PipeName(title), 0, 0, null))
            {
                return IntPtr.Zero;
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

            return Exchange(PipeName(title), 1, message, text);
        }

        /// <summary>
        /// Asks a window found by Find to come to the front.
        /// </summary>
        public static bool Activate(IntPtr handle)
        {
            return Send(handle, ActivateMessage, null);
        }

        /// <summary>
        /// Writes a probe (kind 0) or a message (kind 1) to a window's pipe and waits for the listener's answer
        /// byte. A connection can meet the listener between two connections (reset or refused): it is tried again
        /// until the timeout, so false means no window listens.
        /// </summary>
        private static bool Exchange(string pipeName, int kind, int message, string text)
        {
            var deadline = DateTime.UtcNow.AddMilliseconds(ConnectTimeoutMilliseconds);
            while (true)
            {
                try
                {
                    using (var client = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
                    {
                        client.Connect(ConnectTimeoutMilliseconds);
                        var writer = new BinaryWriter(client, Encoding.UTF8);
                        writer.Write(kind);
                        if (kind == 1)
                        {
                            writer.Write(message);
                            writer.Write(text ?? string.Empty);
                        }

                        writer.Flush();
                        if (client.ReadByte() >= 0)
                        {
                            return true;
                        }
                    }
                }
                catch (Exception e) when (e is TimeoutException || e is IOException)
                {
                }

                if (DateTime.UtcNow >= deadline)
                {
                    return false;
                }

                Thread.Sleep(50);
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
                Exchange(pipeName, 0, 0, null);

                thread.Join(ConnectTimeoutMilliseconds);
            }

            private void Run()
            {
                while (!stopping)
                {
                    using (var server = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1))
                    {
                        server.WaitForConnection();
                        if (stopping)
                        {
                            server.WriteByte(0);
                            return;
                        }

                        try
                        {
                            // Each connection is answered with one byte once it is read, so that the sender's
                            // next connection finds the next listener.
                            var reader = new BinaryReader(server, Encoding.UTF8);
                            if (reader.ReadInt32() != 1)
                            {
                                server.WriteByte(0);
                                continue;
                            }

                            int message = reader.ReadInt32();
                            string text = reader.ReadString();
                            server.WriteByte(1);
                            if (message == ActivateMessage)
                            {
                                onActivate?.Invoke();
                            }
                            else
                            {
                                onMessage?.Invoke(message, text);
                            }
                        }
                        catch (IOException)
                        {
                        }
                    }
                }
            }
        }
    }
}
