/*
 * Presents a Stream whose bytes live under one key reached through IRegistryAccessor, split into
 * values named chunk_0, chunk_1 and so on, each holding at most 4096 bytes, for at most 4096
 * chunks (16 MB). The constructor opens or creates the key according to the FileMode. Read and
 * Write map the position to a chunk index and offset and rewrite whole chunks. Length is the sum
 * of chunk sizes up to the first missing chunk, cached until SetLength clears it. The static
 * helpers run single key or store operations, disposing any accessor they build themselves.
 */
using Torritix.TrustedDevice.Sel.Interfaces;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Torritix.TrustedDevice.Sel.Common.Utils
{
    public class RegistryFileStream : Stream
    {
        private const int ChunkSize = 4096; // Constant chunk size
        private const int MaxChunks = 4096; // 16 MB / 4 KB
        private readonly string _filePath;
        private long _position;
        private bool _isClosed = false;
        /// <summary>
        /// -1 means not yet computed; Length fills it in, Write keeps it current once it is known,
        /// and SetLength resets it.
        /// </summary>
        private long _length = -1;
        private readonly IRegistryAccessor _registryAccessor;

        protected RegistryFileStream(string fileName, IRegistryAccessor accessor, FileMode mode)
        {
            // With no accessor given, the stream builds a SecureStorageRegistryAccessor of its
            // own, and Close later releases the key through whichever accessor is held.
            _registryAccessor = accessor ?? new SecureStorageRegistryAccessor();
            _filePath = fileName;

            switch(mode) {
                case FileMode.CreateNew:
                    if (_registryAccessor.KeyExists(_filePath))
                        throw new IOException($"{_filePath} already exists.");
                    _registryAccessor.CreateKey(_filePath);
                    break;
                case FileMode.Create:
                case FileMode.Truncate:
                    // Delete followed by create empties the file, so Create and Truncate both
                    // start from no chunks whether or not the key existed.
                    _registryAccessor.DeleteKey(_filePath);
                    _registryAccessor.CreateKey(_filePath);
                    break;
                case FileMode.Open:
                    if (!_registryAccessor.KeyExists(_filePath))
                        throw new FileNotFoundException($"{_filePath} not found.");
                    _registryAccessor.OpenKey(_filePath);
                    break;
                case FileMode.OpenOrCreate:
                // Append opens or creates the file; the position is then moved to the end.
                case FileMode.Append:
                    if (_registryAccessor.KeyExists(_filePath))
                        _registryAccessor.OpenKey(_filePath);
                    else
                        _registryAccessor.CreateKey(_filePath);
                    break;
                // Reached only for values outside the FileMode members, such as a cast integer.
                default:
                    throw new ArgumentException($"Bad mode: {mode} for {_filePath}");
            }

            if (mode == FileMode.Append)
                _position = Length;
        }

        /// <summary>
        /// Any exception from the constructor, such as FileNotFoundException for Open or
        /// IOException for CreateNew, comes back as null, so callers must check for null rather
        /// than catch.
        /// </summary>
        public static RegistryFileStream? Open(string fileName, FileMode mode, FileAccess _1, FileShare _2, IRegistryAccessor? accessor)
        {
            try
            {
                return new RegistryFileStream(fileName, accessor, mode);
            }
            catch
            {
                return null;
            }
        }

        public override bool CanRead => !_isClosed;
        public override bool CanSeek => !_isClosed;
        public override bool CanWrite => !_isClosed;

        public override long Length
        {
            get
            {
                EnsureNotClosed();
                if (_length != -1)
                    return _length;

                long totalLength = 0;
                // Chunks are counted from chunk_0 until the first missing value; chunks of 4096,
                // 4096 and 10 bytes give 8202. SecureStorageRegistryAccessor.CreateKey writes an
                // empty chunk_0, so a new file reports 0.
                for (int i = 0; i < MaxChunks; i++)
                {
                    byte[] chunk = _registryAccessor.GetValue(_filePath, $"chunk_{i}");
                    if (chunk == null) break;
                    totalLength += chunk.Length;
                }

                _length = totalLength;
                
                return totalLength;
            }
        }

        public override long Position
        {
            get => _position;
            // Setting Position goes through Seek, so the same range check applies.
            set => Seek(value, SeekOrigin.Begin);
        }

        public override void Flush()
        {
            // Each Write hands its chunks to the accessor at once, so Flush only checks that the
            // stream is open.
            EnsureNotClosed();
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            EnsureNotClosed();
            int totalBytesRead = 0;

            while (totalBytesRead < count)
            {
                // Position 5000 maps to chunk_1 at offset 904, so at most 3192 bytes come from
                // that chunk before the loop moves on to chunk_2.
                int currentChunk = (int)(_position / ChunkSize);
                int currentOffset = (int)(_position % ChunkSize);
                int bytesToRead = Math.Min(ChunkSize - currentOffset, count - totalBytesRead);

                byte[] chunkData = _registryAccessor.GetValue(_filePath, $"chunk_{currentChunk}");
                // A missing chunk, or an offset at or past the end of the chunk, marks the end of
                // data. The call then returns fewer bytes than asked for, or 0 at the end.
                if (chunkData == null || currentOffset >= chunkData.Length)
                    break;

                int bytesRead = Math.Min(bytesToRead, chunkData.Length - currentOffset);
                Array.Copy(chunkData, currentOffset, buffer, offset + totalBytesRead, bytesRead);

                _position += bytesRead;
                totalBytesRead += bytesRead;
            }

            return totalBytesRead;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            EnsureNotClosed();

            long currentLength = Length;
            // Writing past the end first fills the gap with zeros. With length 100 and position
            // 300, the position goes back to 100, and a 200-byte zero write brings it to 300
            // before the caller's bytes go in. The inner call sees position equal to length, so it
            // does not recurse again.
            if (count > 0 && _position > currentLength)
            {
                long target = _position;
                _position = currentLength;
                Write(new byte[target - currentLength], 0, (int)(target - currentLength));
            }

            int totalBytesWritten = 0;

            while (totalBytesWritten < count)
            {
                int currentChunk = (int)(_position / ChunkSize);
                int currentOffset = (int)(_position % ChunkSize);
                int bytesToWrite = Math.Min(ChunkSize - currentOffset, count - totalBytesWritten);

                string chunkName = $"chunk_{currentChunk}";

                // Get existing chunk or create a new one
                byte[] chunkData;
                byte[] existingChunkData = _registryAccessor.GetValue(_filePath, chunkName);
                if (existingChunkData != null)
                {
                    // The whole chunk is read, patched and stored back, so a chunk never shrinks
                    // and never grows past 4096 bytes. For example, a 1000-byte chunk written at
                    // offset 800 with 500 bytes becomes 1300 bytes long.
                    chunkData = new byte[Math.Min(Math.Max(currentOffset + bytesToWrite, existingChunkData.Length), ChunkSize)];
                    Array.Copy(existingChunkData, 0, chunkData, 0, existingChunkData.Length);
                }
                else
                {
                    chunkData = new byte[Math.Min(currentOffset + bytesToWrite, ChunkSize)];
                }

                // Write data into chunk
                Array.Copy(buffer, offset + totalBytesWritten, chunkData, currentOffset, bytesToWrite);
                _registryAccessor.SetValue(_filePath, chunkName, chunkData);

                _position += bytesToWrite;
                totalBytesWritten += bytesToWrite;
            }

            // A length that was never computed (-1) is left to be computed on next use.
            if (_length != -1 && _position > _length)
                _length = _position;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            EnsureNotClosed();
            long newPosition = origin switch
            {
                SeekOrigin.Begin => offset,
                SeekOrigin.Current => _position + offset,
                SeekOrigin.End => Length + offset,
                _ => throw new ArgumentOutOfRangeException(nameof(origin)),
            };
            // Positions run from 0 up to but not including 16 MB. Seeking past the current length
            // is allowed, and the next Write fills the gap with zeros.
            if (newPosition < 0 || newPosition >= MaxChunks * ChunkSize  ) 
                throw new ArgumentOutOfRangeException(nameof(offset));

            _position = newPosition;
            return _position;
        }

        public override void SetLength(long value)
        {
            // Cleared before the closed check and the range check, so the next Length call rescans
            // the chunks even if this call throws.
            _length = -1; // force recalculation
            EnsureNotClosed();
            if (value < 0 || value > MaxChunks * ChunkSize)
                throw new ArgumentOutOfRangeException(nameof(value));

            // For example, 5000 bytes needs 2 chunks; chunks from 2 up to the first missing one are
            // then cleared. The last kept chunk is trimmed to the remaining bytes.
            int numberOfChunksRequired = (int)Math.Ceiling((double)value / ChunkSize);

            // A value of 0 needs no chunks and no trim, so removal starts at chunk_0. Chunks are
            // only trimmed or removed here, never added, and _position is left as it is.
            int lastChunkSize = (int)(value % ChunkSize);
            if (lastChunkSize != 0)
            {
                string lastChunkName = $"chunk_{numberOfChunksRequired - 1}";
                byte[] lastChunk = _registryAccessor.GetValue(_filePath, lastChunkName);
                if (lastChunk != null && lastChunk.Length > lastChunkSize)
                    _registryAccessor.SetValue(_filePath, lastChunkName, lastChunk.Take(lastChunkSize).ToArray());
            }

            // Remove any extra chunks if shrinking
            for (int i = numberOfChunksRequired; i < MaxChunks && _registryAccessor.GetValue(_filePath, $"chunk_{i}") != null; i++)
            {
                _registryAccessor.SetValue(_filePath, $"chunk_{i}", null); // Null = removal
            }
        }

        public override void Close()
        {
            if (!_isClosed) {
                _registryAccessor.CloseKey(_filePath);
                // _isClosed is set before base.Close, which calls Dispose(true) and so calls Close
                // again; the flag makes that second call do nothing.
                _isClosed = true;
                base.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                Close();
            }
            base.Dispose(disposing);
        }

        private void EnsureNotClosed()
        {
            ObjectDisposedException.ThrowIf(_isClosed, this);
        }

        // Static APIS instead of File and Directory counterparts
        
        public static bool Exists(string fileName, IRegistryAccessor? accessor)
        {
            // Records whether this method built the accessor, so only that one is disposed and an
            // accessor passed in by the caller stays usable.
            bool isStreamCreated = accessor == null;
            accessor = accessor ?? new SecureStorageRegistryAccessor();
            try
            {
                return accessor.KeyExists(fileName);
            }
            finally
            {
                if (isStreamCreated)
                    (accessor as IDisposable)?.Dispose();
            }
        }

        public static bool DirectoryExists(string fileName, IRegistryAccessor? accessor)
        {
            bool isStreamCreated = accessor == null;
            accessor = accessor ?? new SecureStorageRegistryAccessor();
            try
            {
                return accessor.DirectoryExists(fileName);
            }
            finally
            {
                if (isStreamCreated)
                    (accessor as IDisposable)?.Dispose();
            }
        }

        public static void Delete(string fileName, IRegistryAccessor? accessor)
        {
            bool isStreamCreated = accessor == null;
            accessor = accessor ?? new SecureStorageRegistryAccessor();
            try
            {
                accessor.DeleteKey(fileName);
            }
            finally
            {
                if (isStreamCreated)
                    (accessor as IDisposable)?.Dispose();
            }
        }

        public static void DirectoryDelete(string fileName, IRegistryAccessor? accessor)
        {
            bool isStreamCreated = accessor == null;
            accessor = accessor ?? new SecureStorageRegistryAccessor();
            try
            {
                accessor.DeleteDirectoryKey(fileName);
            }
            finally
            {
                if (isStreamCreated)
                    (accessor as IDisposable)?.Dispose();
            }
        }

        public static long GetLength(string fileName, IRegistryAccessor? accessor)
        {
            // Uses FileMode.Open, so a missing key throws FileNotFoundException rather than giving
            // a length of 0.
            RegistryFileStream stream = new RegistryFileStream(fileName, accessor, FileMode.Open);
            return stream.Length;
        }

        public static IEnumerable<string> EnumerateSubKeyNames(string keyName, IRegistryAccessor? accessor)
        {
            bool isStreamCreated = accessor == null;
            accessor = accessor ?? new SecureStorageRegistryAccessor();
            try
            {
                return accessor.EnumerateSubKeyNames(keyName);
            }
            finally
            {
                if (isStreamCreated)
                    (accessor as IDisposable)?.Dispose();
            }
        }
    }
}
