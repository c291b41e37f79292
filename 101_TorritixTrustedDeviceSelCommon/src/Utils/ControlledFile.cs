/*
 * Exposes a log or metadata file, reached through RegistryFileStream with an optional
 * IRegistryAccessor, as an IControlledFile, and serves device-style control codes against it.
 * FileOpen opens the stream and then, depending on the file name, either registers the log in the
 * metadata file of the same directory or fills an empty metadata file with defaults. FileIoctl
 * sends each control code to a helper that reads, rewrites or returns the serialized
 * GetLogMetadata at the start of a stream, or that appends bytes to the open file. All metadata
 * reads and rewrites run under one static lock, and a file must be opened before the stream
 * members or FileIoctl are used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Torritix.TrustedDevice.Sel.Common.DriverInterface;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.Sel.Common.Cryptography;
using Torritix.TrustedDevice.Sel.Interfaces.Constants;

namespace Torritix.TrustedDevice.Sel.Common.Utils;

public class ControlledFile : IControlledFile
{
    protected string Filename { get; set; }
    protected FileMode Mode { get; set; }
    protected FileAccess Access { get; set; }
    /// <summary>
    /// Passed to every RegistryFileStream call, including those that open the metadata file of the
    /// same directory, so it must be set before ProcessLogFileAddition runs.
    /// </summary>
    protected IRegistryAccessor _accessor { get; set; }
    private bool _disposedValue;
    private RegistryFileStream Filestream { get; set; } = null;
    protected ILogManager Manager { get; set; } = null;
    /// <summary>
    /// Static, so metadata reads and rewrites are serialized across every ControlledFile in the
    /// process, not only within one instance.
    /// </summary>
    private static readonly object _fileStreamLock = new object();
    public IRegistryAccessor GetRegistryAccessor() => _accessor;
    public void SetManager(ILogManager manager) => Manager = manager;
    /// <summary>
    /// Reopens with the name, mode and access saved by the last FileOpen; until then these hold
    /// their default values.
    /// </summary>
    public bool Open() => Open(Filename, Mode, Access);
    public bool Open(string logName) => Open(logName, FileMode.Open, FileAccess.Read);
    /// <summary>
    /// The base version throws NotImplementedException, so Open() and Open(string) work only in a
    /// subclass that overrides this.
    /// </summary>
    public virtual bool Open(string logName, FileMode mode, FileAccess access) => throw new NotImplementedException();
    public bool FileOpen(string logName, FileMode mode, FileAccess access, FileShare share, IRegistryAccessor accessor = null)
    {
        // The accessor and name are stored before opening because ProcessLogFileAddition reads
        // _accessor and, when the metadata file itself is opened, Filestream.
        _accessor = accessor;
        Filename = logName;
        // A null result leaves the object closed and skips the metadata bookkeeping below.
        Filestream = RegistryFileStream.Open(logName, mode, access, FileShare.ReadWrite, accessor);
        Mode = mode;
        Access = access;
        if (Filestream != null)
        {
            ProcessLogFileAddition(logName);
        }
        // Returns false when RegistryFileStream.Open gave null; Mode and Access are still recorded
        // in that case.
        return IsOpen();
    }
    public bool IsOpen() => Filestream != null;
    public Stream GetStream() => Filestream;
    /// <summary>
    /// These pass straight through to the stream and need an open file; after Close, Filestream is
    /// null.
    /// </summary>
    public long FileSeek(long offset, SeekOrigin origin) => Filestream.Seek(offset, origin);
    public void FileWrite(byte[] buffer, int offset, int count) => Filestream.Write(buffer, offset, count);
    public int FileRead(byte[] buffer, int offset, int count) => Filestream.Read(buffer, offset, count);
    /// <summary>
    /// Unlike Dispose, this leaves Manager alive and the object reusable; calling it twice does
    /// nothing the second time.
    /// </summary>
    public void Close()
    {
        if (Filestream != null)
        {
            Filestream.Dispose();
            Filestream = null;
        }
    }
    public static bool FileExists(string logName, IRegistryAccessor accessor = null) => RegistryFileStream.Exists(logName, accessor);
    public static void FileDelete(string logName, IRegistryAccessor accessor = null) => RegistryFileStream.Delete(logName, accessor);
    public static IEnumerable<string> EnumerateSubKeyNames(string keyName, IRegistryAccessor accessor = null) => RegistryFileStream.EnumerateSubKeyNames(keyName, accessor);
    /// <summary>
    /// Returns the number of bytes copied into outObject, which is nonzero only for the two
    /// metadata-read codes and the file-data code; unknown codes are accepted and return 0. Buffers
    /// arrive as object and are cast with as, so any argument that is not a byte[] becomes null.
    /// </summary>
    public uint FileIoctl(uint code, object inObject, object outObject, int inOffset, int inCount, int outOffset, int outCount)
    {
        uint retSize = 0;
        switch (code)
        {
            case 0x8079619Bu:
            case 0x807961ABu:
                // Both codes share the same read of the metadata at the start of the open file.
                retSize = ProcessGetLogMetadata(outObject as byte[], outOffset, outCount);
                break;
            case 0x8079A193u:
            case 0x8079A197u:
                retSize = 0;
                break;
            case 0x80796320u:
                // Answers from the metadata file of the same directory, not from the open stream.
                retSize = ProcessGetLogFileData(outObject as byte[], outOffset, outCount);
                break;
            case 0x8079A19Fu:
            case 0x8079A1AFu:
                ProcessSetLogMetadataEx(inObject as byte[], inOffset, inCount);
                retSize = 0;
                break;
            case 0x8079A1B3u:
                ProcessUpdateLogMetadata(inObject as byte[]);
                retSize = 0;
                break;
            case 0x8079A1A7u:
                // Seeking to the end first means inCount bytes from inOffset land after the
                // existing content, whatever the current position. This write is not taken under
                // the static lock.
                Filestream.Seek(0, SeekOrigin.End);
                Filestream.Write(inObject as byte[], inOffset, inCount);
                retSize = 0;
                break;
            case 0x8079A1B7u:
            default:
                retSize = 0;
                break;
        }
        return retSize;
    }
    /// <summary>
    /// Copies the seven fields carried by SetLogMetadata into the stored metadata. Other stored
    /// state, such as LogFiles and CurrentLogFile, is kept as read.
    /// </summary>
    private void ProcessSetLogMetadataEx(byte[] inObject, int inOffset, int inCount)
    {
        // Grab the incoming metadata from the call.
        SetLogMetadata setLogMetadata = SetLogMetadata.FromBytes(inObject);
        // A request that cannot be parsed changes nothing on disk.
        if (setLogMetadata == null) { return; }
        GetLogMetadata getLogMetadata;
        // Read the metadata from the disk.
        byte[] metadataBytes = new byte[32768];
        lock (_fileStreamLock)
        {
            Filestream.Seek(0, SeekOrigin.Begin);
            // Only the first 32768 bytes are handed to the parser as metadata.
            var readBytes = Filestream.Read(metadataBytes, 0, metadataBytes.Length);
            // An empty file gets a fresh default GetLogMetadata, so this call can also create
            // metadata. Content that does not parse yields null, and nothing is written.
            getLogMetadata = readBytes <= 0 ? new GetLogMetadata() : GetLogMetadata.FromBytes(metadataBytes, readBytes);
            // Update the metadata with the incoming options.
            if (getLogMetadata != null)
            {
                getLogMetadata.ContentVersion = setLogMetadata.ContentVersion;
                getLogMetadata.RecordLength = setLogMetadata.RecordLength;
                getLogMetadata.HashAlgorithm = setLogMetadata.HashAlgorithm;
                getLogMetadata.HashLength = setLogMetadata.HashLength;
                getLogMetadata.SigningKeyAlgorithm = setLogMetadata.SigningKeyAlgorithm;
                getLogMetadata.SigningPublicKeyBlob = setLogMetadata.SigningPublicKeyBlob;
                getLogMetadata.RetentionPeriodInDays = setLogMetadata.RetentionPeriodInDays;

                // Rewritten from offset 0 and flushed before the lock is released.
                byte[] bytes = getLogMetadata.GetBytes();
                // Write the data to the disk
                Filestream.Seek(0, SeekOrigin.Begin);
                Filestream.Write(bytes, 0, bytes.Length);
                Filestream.Flush();
            }
        }
        return;
    }
    /// <summary>
    /// Unlike the Ex variant, this needs existing metadata that parses. It overwrites
    /// ContentVersion and RetentionPeriodInDays, and changes the signing key only when the request
    /// carries a key blob.
    /// </summary>
    private void ProcessUpdateLogMetadata(byte[] inObject)
    {
        byte[] metadataBytes = new byte[32768];
        lock (_fileStreamLock)
        {
            Filestream.Seek(0, SeekOrigin.Begin);
            var readBytes = Filestream.Read(metadataBytes, 0, metadataBytes.Length);
            // Read the metadata from the disk.
            GetLogMetadata getLogMetadata = GetLogMetadata.FromBytes(metadataBytes, readBytes);
            // Returning here leaves the lock and writes nothing; the same holds when the request
            // fails to parse.
            if (getLogMetadata == null) { return; }

            // Grab the incoming metadata from the call.
            UpdateLogMetadata updateLogMetadata = UpdateLogMetadata.FromBytes(inObject);
            if (updateLogMetadata == null) { return; }

            // Update the metadata with the incoming options.
            getLogMetadata.ContentVersion = updateLogMetadata.ContentVersion;
            getLogMetadata.RetentionPeriodInDays = updateLogMetadata.RetentionPeriodInDays;
            // A null blob keeps the stored algorithm and key. For example, an update that only
            // changes retention leaves signing as it was.
            if (updateLogMetadata.SigningPublicKeyBlob != null)
            {
                getLogMetadata.SigningKeyAlgorithm = updateLogMetadata.SigningKeyAlgorithm;
                getLogMetadata.SigningPublicKeyBlob = updateLogMetadata.SigningPublicKeyBlob;
            }

            byte[] bytes = getLogMetadata.GetBytes();
            // Write the data to the disk
            Filestream.Seek(0, SeekOrigin.Begin);
            Filestream.Write(bytes, 0, bytes.Length);
            Filestream.Flush();
        }
        return;
    }
    /// <summary>
    /// Builds a LogFileInfo from the stored RecordLength plus two fresh 32-byte random values.
    /// Returns 0 when the metadata file is missing or does not parse.
    /// </summary>
    private uint ProcessGetLogFileData(byte[] outObject, int outOffset, int outCount)
    {
        string metadataFile = Path.Combine(Path.GetDirectoryName(Filename), "dtdsel_89sw9yyg.mdut");
        if (!RegistryFileStream.Exists(metadataFile, _accessor))
        {
            return 0;
        }
        uint retSize = 0;
        lock (_fileStreamLock)
        {
            RegistryFileStream registryFileStream = 
                RegistryFileStream.Open(metadataFile, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, _accessor);
            byte[] metadataBytes = new byte[32768];
            registryFileStream.Seek(0, SeekOrigin.Begin);
            var readBytes = registryFileStream.Read(metadataBytes, 0, metadataBytes.Length);
            GetLogMetadata getLogMetadata = GetLogMetadata.FromBytes(metadataBytes, readBytes);
            if (getLogMetadata == null)
            {
                registryFileStream.Dispose();
                return 0;
            }

            byte[] sector0 = new byte[32];
            byte[] sector1 = new byte[32];
            // New random values are drawn on every call, so these fields differ from call to call.
            System.Security.Cryptography.RandomNumberGenerator.Fill(sector0);
            System.Security.Cryptography.RandomNumberGenerator.Fill(sector1);
            LogFileInfo logInfo = new LogFileInfo(getLogMetadata.RecordLength, sector1, sector0);
            byte[] outBytes = logInfo.GetBytes();
            // Copies at most outCount bytes. With outCount 16 and 40 serialized bytes, 16 are
            // copied and 16 returned. outObject needs that much room after outOffset, or BlockCopy
            // throws.
            Buffer.BlockCopy(outBytes, 0, outObject, outOffset, Math.Min(outCount, outBytes.Length));
            registryFileStream.Dispose();
            retSize = (uint)Math.Min(outCount, outBytes.Length);
        }
        return retSize;
    }
    /// <summary>
    /// Parses and re-serializes the metadata at the start of the open stream rather than copying
    /// raw bytes, and returns 0 if it does not parse.
    /// </summary>
    private uint ProcessGetLogMetadata(byte[] outObject, int outOffset, int outCount)
    {
        byte[] metadataBytes = new byte[32768];
        uint retSize = 0;
        lock (_fileStreamLock)
        {
            Filestream.Seek(0, SeekOrigin.Begin);
            var readBytes = Filestream.Read(metadataBytes, 0, metadataBytes.Length);
            GetLogMetadata getLogMetadata = GetLogMetadata.FromBytes(metadataBytes, readBytes);
            if (getLogMetadata == null) { return 0; }
            byte[] outBytes = getLogMetadata.GetBytes();
            // The same truncation rule as the file-data read: the result is the smaller of
            // outCount and the serialized length.
            Buffer.BlockCopy(outBytes, 0, outObject, outOffset, Math.Min(outCount, outBytes.Length));
            retSize = (uint)Math.Min(outCount, outBytes.Length);
        }
        return retSize;
    }
    /// <summary>
    /// Runs after each FileOpen that returns a stream. A .dlug log is registered in the metadata
    /// file of its directory, and opening that metadata file itself while it is empty seeds
    /// defaults. Any other name does nothing.
    /// </summary>
    private void ProcessLogFileAddition(string logName)
    {
        // CASE 1: We are adding a file to an existing LogMetadata which is contained in the metadata file.
        if (Path.GetExtension(logName).Equals(".dlug", StringComparison.OrdinalIgnoreCase))
        {
            string metadataFile = Path.Combine(Path.GetDirectoryName(logName), "dtdsel_89sw9yyg.mdut");
            // With no metadata file in the directory, the log stays open but unregistered.
            if (RegistryFileStream.Exists(metadataFile, _accessor))
            {
                lock (_fileStreamLock)
                {
                    RegistryFileStream registryFileStream = null;
                    try
                    {
                        // A failed open is swallowed, so the log file still opens and only the
                        // registration is skipped.
                        registryFileStream = RegistryFileStream.Open(metadataFile, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, _accessor);
                    }
                    catch
                    {
                        registryFileStream = null;
                    }
                    if (registryFileStream != null)
                    {
                        byte[] metadataBytes = new byte[32768];
                        registryFileStream.Seek(0, SeekOrigin.Begin);
                        var readBytes = registryFileStream.Read(metadataBytes, 0, metadataBytes.Length);
                        GetLogMetadata getLogMetadata = GetLogMetadata.FromBytes(metadataBytes, readBytes);
                        if (getLogMetadata != null)
                        {
                            string filenameWithoutExtension = Path.GetFileNameWithoutExtension(logName);
                            bool foundInfoEntry = false;
                            // Matching ignores case on the name without extension, so reopening
                            // app.DLUG reuses the entry made for app.dlug.
                            foreach (MetadataLogFileInfo metadataLogFileInfo in getLogMetadata.LogFiles)
                            {
                                if (metadataLogFileInfo.FileInfoFilename.Equals(filenameWithoutExtension, StringComparison.OrdinalIgnoreCase))
                                {
                                    foundInfoEntry = true;
                                    getLogMetadata.CurrentLogFile = metadataLogFileInfo;
                                    break;
                                }
                            }
                            
                            if (!foundInfoEntry)
                            {
                                // Each buffer is HashLength bytes long. With the default of 256,
                                // each holds 256 random bytes.
                                byte[] sector0 = new byte[getLogMetadata.HashLength];
                                byte[] sector1 = new byte[getLogMetadata.HashLength];
                                System.Security.Cryptography.RandomNumberGenerator.Fill(sector0);
                                System.Security.Cryptography.RandomNumberGenerator.Fill(sector1);
                                // The random values go to the constructor as sector1 then sector0,
                                // the same order used in ProcessGetLogFileData.
                                MetadataLogFileInfo newLogInfo = new MetadataLogFileInfo(Path.GetFileNameWithoutExtension(logName), sector1, sector0);
                                getLogMetadata.LogFiles.Add(newLogInfo);
                                getLogMetadata.CurrentLogFile = newLogInfo;
                            }

                            // Write the updated data out
                            byte[] bytes = getLogMetadata.GetBytes();
                            // Write the data to the disk
                            registryFileStream.Seek(0, SeekOrigin.Begin);
                            // The whole metadata, with the selected or new current file, is
                            // rewritten from offset 0 and flushed before the stream is disposed.
                            registryFileStream.Write(bytes, 0, bytes.Length);
                            registryFileStream.Flush();
                        }
                        // Disposed whether or not the metadata parsed.
                        registryFileStream.Dispose();
                    }
                }
            }
        }
        // CASE 2: We are adding a LogMetadata file to the storage.
        else if (Path.GetFileName(logName).Equals("dtdsel_89sw9yyg.mdut", StringComparison.OrdinalIgnoreCase))
        {
            lock (_fileStreamLock)
            {
                // Grab the first metadata section's worth of data
                byte[] metadataBytes = new byte[32768];
                // Here Filestream is the metadata file itself, opened just before by FileOpen.
                Filestream.Seek(0, SeekOrigin.Begin);
                // Check to see if there is any data to read
                if (Filestream.Read(metadataBytes, 0, metadataBytes.Length) == 0)
                {
                    // It is a new file, add some default data of any kind
                    RsaSigningKey rsaSigningKey = new RsaSigningKey(2048);
                    // Only the PublicKey of the generated key goes into the metadata.
                    rsaSigningKey.Create();
                    byte[] newMetadata = new GetLogMetadata
                    {
                        ContentVersion = 2,
                        RecordLength = 1024,
                        HashAlgorithm = DtdselHash.Sha256,
                        HashLength = 256,
                        RetentionPeriodInDays = 256,
                        SigningKeyAlgorithm = DtdselAlgorithm.Rsa,
                        SigningPublicKeyBlob = rsaSigningKey.PublicKey,
                        CurrentLogFile = null,
                    }.GetBytes();

                    // Write the data to the disk
                    Filestream.Seek(0, SeekOrigin.Begin);
                    // Content that is already there, parseable or not, is never overwritten on
                    // this path.
                    Filestream.Write(newMetadata, 0, newMetadata.Length);
                    Filestream.Flush();
                }
            }
        }
    }
    /// <summary>
    /// Releases the stream and Manager at most once. Manager is disposed only while a stream is
    /// still open, so after Close a later Dispose leaves Manager alone.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
        if (!_disposedValue)
        {
            if (disposing)
            {
                if (Filestream != null)
                {
                    Filestream.Dispose();
                    Filestream = null;
                    Manager?.Dispose();
                    Manager = null;
                }
            }

            // Set even when disposing is false, so a later Dispose(true) does nothing.
            _disposedValue = true;
        }
    }

    public void Dispose()
    {
        // Do not change this code. Put cleanup code in 'Dispose(bool disposing)' method
        Dispose(disposing: true);
        // Follows the standard dispose pattern, keeping any finalizer of a subclass from running
        // again.
        GC.SuppressFinalize(this);
    }
}
