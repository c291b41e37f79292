/*
 * Writes and reads one secure log. Events are serialized into fixed-length records, each signed
 * with an RSA key and linked into a per-file SHA-256 hash chain whose current end is stored in the
 * metadata file. Create or Open must come first: Setup loads the key, opens the metadata file,
 * pushes the settings by IOCTL and loads the file list. WriteEvent picks or creates the current
 * file and rolls over on size; Append then seals each record against the stored chain end and
 * saves the new end. VerifyRecords walks every file from its initial hash for both Validate and
 * GetEventEnumerator.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Torritix.TrustedDevice.SecureEventLog.Interfaces;
using Torritix.TrustedDevice.Sel.Common.Cryptography;
using Torritix.TrustedDevice.Sel.Common.DataElements;
using Torritix.TrustedDevice.Sel.Common.DriverInterface;
using Torritix.TrustedDevice.Sel.Common.Utils;
using Torritix.TrustedDevice.Sel.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces.Constants;

namespace Torritix.TrustedDevice.SecureEventLog
{
    /// <summary>
    /// A secure log: a folder of the event log tree holding the metadata file (settings, public signing key,
    /// the log files with the first and last hash of their chains) and the log files.
    /// Each record has the fixed record length: the payload length (4 bytes), the serialized event, padding,
    /// and at the end the RSA signature (PKCS#1, SHA-256) over the hash of the previous link and the record
    /// body. A file's chain starts at its initial hash; each record's signature extends it, and the metadata
    /// keeps the last link, so that changed, removed and cut-off records are all found.
    /// </summary>
    public class SecureLog : ISecureLog
    {
        /// <summary>
        /// IOCTLs of the driver interface (101's emulation answers them): read and set the metadata.
        /// </summary>
        private const uint GetMetadataIoctl = 0x8079619Bu;
        private const uint SetMetadataIoctl = 0x8079A19Fu;
        /// <summary>
        /// Each record starts with the payload length as a 4-byte int written by BitConverter, so
        /// in machine byte order.
        /// </summary>
        private const int PayloadLengthSize = sizeof(int);
        /// <summary>
        /// The size of a SHA-256 digest, matching the 32-byte links that LinkHash and NextLink
        /// produce.
        /// </summary>
        private const uint ChainHashLength = 32;

        /// <summary>
        /// Guards _openFiles, _currentFile and the metadata file. Monitor is re-entrant, so
        /// Rollover can call NewLogFile and Append while holding it.
        /// </summary>
        private readonly object _sync = new object();
        /// <summary>
        /// Cache of opened log files; OpenFile hands back an existing instance rather than opening
        /// a file twice, and Close empties it.
        /// </summary>
        private readonly List<LogFile> _openFiles = new List<LogFile>();
        private ILogManager _manager;
        private IControlledFile _metadataFile;
        private IRegistryAccessor _accessor;
        /// <summary>
        /// Holds the private key; Setup refuses a blob without one, and Dispose releases it.
        /// </summary>
        private BcryptRsaKey _signingKey;
        /// <summary>
        /// The file new records go to. It stays null until the first WriteEvent or NewLogFile, and
        /// is reset to null by Close.
        /// </summary>
        private LogFile _currentFile;
        private string _folder;

        public string Name { get; private set; }

        public uint ContentVersion { get; private set; }

        /// <summary>
        /// Total bytes per record: length prefix, payload, zero padding and signature.
        /// </summary>
        public uint RecordLength { get; private set; }

        public DtdselAlgorithm SigningAlgorithm => DtdselAlgorithm.Rsa;

        public DtdselHash HashAlgorithm => DtdselHash.Sha256;

        public ObservableCollection<IMetadataLogFileInfo> Logs { get; set; } = new ObservableCollection<IMetadataLogFileInfo>();

        public Dictionary<string, RawEventData> Events { get; } = new Dictionary<string, RawEventData>();

        /// <summary>
        /// The public half of the signing key.
        /// </summary>
        public byte[] PublicKey => _signingKey?.GetPublic().GetBytes();

        public void Create(ILogManager manager, string logName, Dictionary<string, object> properties)
        {
            // OpenOrCreate creates the metadata file if it is missing; LogManager.Create has
            // already checked that it is absent.
            Setup(manager, logName, properties, FileMode.OpenOrCreate);
        }

        public void Open(ILogManager manager, string logName, Dictionary<string, object> properties)
        {
            Setup(manager, logName, properties, FileMode.Open);
        }

        private void Setup(ILogManager manager, string logName, Dictionary<string, object> properties, FileMode mode)
        {
            _manager = manager ?? throw new ArgumentNullException(nameof(manager));
            Name = logName;
            // Missing or mistyped properties come back as defaults, so a null key or a zero record
            // length is caught below.
            var settings = SecureLogMetadata.FromProperties(properties);
            if (settings.SigningKey == null)
            {
                throw new SecureEventLogGeneralException($"No signing key for log {logName}");
            }

            _signingKey = new BcryptRsaKey();
            _signingKey.SetBlob(settings.SigningKey);
            // Only a private key can sign, so a public-only blob is refused here rather than at
            // the first write.
            if (_signingKey.PrivateExponent == null)
            {
                throw new SecureEventLogGeneralException($"The signing key of log {logName} has no private part");
            }

            ContentVersion = settings.ContentVersion;
            RecordLength = settings.RecordLength;
            // The record must hold the 4-byte length, the signature (modulus length) and at least
            // one more byte. With a 2048-bit key (256-byte modulus), 4 + 256 = 260, so
            // RecordLength must be at least 261.
            if (RecordLength <= PayloadLengthSize + _signingKey.Modulus.Length)
            {
                throw new SecureEventLogGeneralException($"Record length {RecordLength} of log {logName} leaves no room for data");
            }

            // Only a LogManager supplies an accessor; any other ILogManager gives null, the
            // default storage.
            _accessor = (manager as LogManager)?.Accessor;
            _folder = Path.Combine(manager.EventFolderHeirarchy, logName);
            // A metadata object passed in the properties is used as given and is not opened here.
            _metadataFile = settings.MetadataObject;
            if (_metadataFile == null)
            {
                var metadataFile = new MetadataFile();
                if (!metadataFile.FileOpen(Path.Combine(_folder, manager.MetadataFileName), mode, FileAccess.ReadWrite, FileShare.ReadWrite, _accessor))
                {
                    throw new SecureEventLogGeneralException($"Could not open the metadata of log {logName}");
                }

                _metadataFile = metadataFile;
            }

            // The settings are sent on every setup, on Open as well as Create, and they carry only
            // the public half of the key.
            var set = new SetLogMetadata
            {
                ContentVersion = ContentVersion,
                RecordLength = RecordLength,
                HashAlgorithm = DtdselHash.Sha256,
                HashLength = ChainHashLength,
                SigningKeyAlgorithm = DtdselAlgorithm.Rsa,
                SigningPublicKeyBlob = _signingKey.GetPublic(),
                RetentionPeriodInDays = settings.RetentionPeriodInDays
            };
            var bytes = set.GetBytes();
            // Input only: the output buffer is null and its length is 0.
            _metadataFile.FileIoctl(SetMetadataIoctl, bytes, null, 0, bytes.Length, 0, 0);
            // Fills Logs from the metadata as reported after the settings were applied.
            ReadEvents();
        }

        /// <summary>
        /// The metadata as the driver reports it.
        /// </summary>
        private GetLogMetadata ReadMetadata()
        {
            // A fixed 32 KiB output buffer; the returned length tells GetLogMetadata how much of
            // it to parse.
            var buffer = new byte[32768];
            var length = _metadataFile.FileIoctl(GetMetadataIoctl, null, buffer, 0, 0, 0, buffer.Length);
            return GetLogMetadata.FromBytes(buffer, (int)length);
        }

        private void WriteMetadata(GetLogMetadata metadata)
        {
            // The metadata never shrinks (entries are replaced by ones of the same size or added), so it
            // is written over from the start.
            var bytes = metadata.GetBytes();
            _metadataFile.FileSeek(0, SeekOrigin.Begin);
            _metadataFile.FileWrite(bytes, 0, bytes.Length);
            // Flushed right away, so the stored chain end is written out after every record.
            _metadataFile.GetStream().Flush();
        }

        /// <summary>
        /// Records the new last link of a file's chain in the metadata.
        /// </summary>
        private void SetCurrentHash(string fileName, byte[] currentHash)
        {
            // Read-modify-write of the whole metadata; every caller holds _sync, so no other
            // update lands between the read and the write.
            var metadata = ReadMetadata();
            var index = metadata.LogFiles.FindIndex(f => f.FileInfoFilename.Equals(fileName, StringComparison.OrdinalIgnoreCase));
            if (index < 0)
            {
                throw new SecureEventLogGeneralException($"Log file {fileName} is not in the metadata of log {Name}");
            }

            // Keeps the file's initial hash from the old entry; only the chain end changes.
            var entry = new MetadataLogFileInfo(fileName, currentHash, metadata.LogFiles[index].InitialHash);
            // CurrentLogFile is held apart from LogFiles, so it is replaced too when it names this
            // file.
            if (metadata.CurrentLogFile?.FileInfoFilename.Equals(fileName, StringComparison.OrdinalIgnoreCase) ?? false)
            {
                metadata.CurrentLogFile = entry;
            }

            metadata.LogFiles[index] = entry;
            WriteMetadata(metadata);
        }

        public void NewLogFile(string logName)
        {
            lock (_sync)
            {
                var file = OpenFile(logName, FileMode.OpenOrCreate);
                // First throws InvalidOperationException if the metadata has no entry for the
                // file.
                var info = ReadMetadata().LogFiles.First(f => f.FileInfoFilename.Equals(file.LogName, StringComparison.OrdinalIgnoreCase));
                // Only an empty file is reset; a reopened file with records keeps its stored chain
                // end, so new records continue that chain.
                if (file.CurrentEof == 0)
                {
                    // An empty file's chain ends where it starts.
                    SetCurrentHash(file.LogName, info.InitialHash);
                }

                // From here WriteEvent appends to this file. ReadEvents refreshes Logs, whose
                // count names the next default rollover file.
                _currentFile = file;
                ReadEvents();
            }
        }

        private LogFile OpenFile(string logName, FileMode mode)
        {
            // Names are handled without the .dlug extension: "Audit_File.2.dlug" and
            // "Audit_File.2" reach the same file and the same cache entry, compared
            // case-insensitively.
            var name = logName.EndsWith(".dlug", StringComparison.OrdinalIgnoreCase) ? logName.Substring(0, logName.Length - ".dlug".Length) : logName;
            var open = _openFiles.FirstOrDefault(f => f.LogName.Equals(name, StringComparison.OrdinalIgnoreCase));
            if (open != null)
            {
                return open;
            }

            var file = new LogFile(Path.Combine(_folder, name + ".dlug"), (int)RecordLength, _accessor);
            if (!file.Open(file.Name, mode, FileAccess.ReadWrite))
            {
                throw new SecureEventLogGeneralException($"Could not open log file {name} of log {Name}");
            }

            // Kept until Close, so later calls for the same name get this instance.
            _openFiles.Add(file);
            return file;
        }

        public ILogFile OpenLogFile(string logName)
        {
            lock (_sync)
            {
                // With FileMode.Open a missing file makes OpenFile throw instead of creating it.
                return OpenFile(logName, FileMode.Open);
            }
        }

        public ILogFile OpenLogFile(IMetadataLogFileInfo logFileInfo)
        {
            return OpenLogFile(logFileInfo.FileInfoFilename);
        }

        public void Close()
        {
            lock (_sync)
            {
                // The cache and the current file are cleared below, so nothing closed here is
                // handed out again by OpenFile.
                foreach (var file in _openFiles)
                {
                    file.Close();
                }

                _openFiles.Clear();
                _currentFile = null;
                _metadataFile?.Close();
            }
        }

        public void Rollover(RolloverReason reason = RolloverReason.Unknown, string fileName = null, long offset = 0)
        {
            lock (_sync)
            {
                // The default name uses the number of files known from the metadata: with three
                // listed, the new file is "<Name>_File.3".
                NewLogFile(fileName ?? $"{Name}_File.{Logs.Count}");
                // Size and age rollovers are logged as normal, any other reason (Unknown included)
                // as a rollover due to error; the reason's bytes are the notice's data.
                var notice = new SystemNotificationEventRecord(
                    reason == RolloverReason.MaximumFileSizeExceeded || reason == RolloverReason.MaximumAgeExceeded
                        ? SystemNotificationEventRecordSystemMessageId.NormalLogFileRollover
                        : SystemNotificationEventRecordSystemMessageId.LogFileRolloverDueToError,
                    UnderlyingEnumBitConverter.ToBytes(reason));
                // The notice goes into the new current file and is chained like any event.
                Append(new RawEventData(notice));
            }
        }

        public void WriteEvent(RawEventData data)
        {
            if (data == null)
            {
                throw new ArgumentNullException(nameof(data));
            }

            lock (_sync)
            {
                if (_currentFile == null)
                {
                    // Prefers the metadata's current file, then the last listed one; with neither,
                    // the log has no files yet and file 0 is created.
                    var current = ReadMetadata().CurrentLogFile ?? (IMetadataLogFileInfo)Logs.LastOrDefault();
                    if (current == null)
                    {
                        NewLogFile($"{Name}_File.0");
                    }
                    else
                    {
                        _currentFile = OpenFile(current.FileInfoFilename, FileMode.Open);
                    }
                }

                var maxSize = (_manager.Policy?.MaxFileSizeInBytes ?? 0);
                // CurrentEof > 0 keeps an empty file from rolling over. Example: with a
                // 1,048,576-byte limit and RecordLength 4,096, a file at 1,044,480 bytes takes one
                // more record, exactly reaching the limit, and at 1,048,576 it rolls over.
                if (maxSize > 0 && _currentFile.CurrentEof > 0 && _currentFile.CurrentEof + RecordLength > maxSize)
                {
                    // Rollover writes its own notice first, so the event below follows it in the
                    // new file.
                    Rollover(RolloverReason.MaximumFileSizeExceeded);
                }

                Append(data);
            }
        }

        private void Append(RawEventData data)
        {
            // The chain end is read from the metadata on each write rather than kept in memory.
            var info = ReadMetadata().LogFiles.First(f => f.FileInfoFilename.Equals(_currentFile.LogName, StringComparison.OrdinalIgnoreCase));
            var record = SealRecord(data, info.CurrentHash, _signingKey, (int)RecordLength, out var nextHash);
            _currentFile.WriteEvent(record);
            // Stored only after the record is written; if the write throws, the stored end still
            // names the previous record.
            SetCurrentHash(_currentFile.LogName, nextHash);
        }

        /// <summary>
        /// Refreshes the list of log files from the metadata.
        /// </summary>
        public void ReadEvents()
        {
            var metadata = ReadMetadata();
            // Cleared and refilled in place, so holders of the ObservableCollection see the
            // change.
            Logs.Clear();
            foreach (var file in metadata.LogFiles)
            {
                Logs.Add(file);
            }
        }

        /// <summary>
        /// The events of all log files, oldest file first, each record checked against the public key and
        /// chain in the metadata. A record that fails the check is replaced by a corrupted-record notice
        /// (file name and offset); so is the end of a file whose chain ends elsewhere than the metadata says.
        /// </summary>
        public IEnumerable<RawEventData> GetEventEnumerator()
        {
            // Nothing is read until the result is enumerated.
            return new RecordReader(this);
        }

        /// <summary>
        /// Checks every record of the log; SecureEventLogTamperException names the first that fails.
        /// </summary>
        public void Validate()
        {
            // Stops at the first failure; files after the failing one are not read.
            foreach (var result in VerifyRecords())
            {
                if (!result.Valid)
                {
                    throw new SecureEventLogTamperException($"in log {Name}: record at offset {result.Offset} of {result.FileName} failed verification");
                }
            }
        }

        private IEnumerable<RecordResult> VerifyRecords()
        {
            GetLogMetadata metadata;
            List<LogFile> files;
            lock (_sync)
            {
                // The metadata and file objects are taken under one lock; each file is then read
                // under its own lock, so writes can come between files.
                metadata = ReadMetadata();
                files = metadata.LogFiles.Select(f => OpenFile(f.FileInfoFilename, FileMode.Open)).ToList();
            }

            var publicKey = metadata.SigningPublicKeyBlob;
            for (int i = 0; i < files.Count; i++)
            {
                var file = files[i];
                var info = metadata.LogFiles[i];
                // Each file's chain is checked on its own, starting from the initial hash stored
                // for it.
                var hash = info.InitialHash;
                var results = new List<RecordResult>();
                lock (_sync)
                {
                    long offset = 0;
                    // Reading restarts at the file's beginning, matching offset 0.
                    file.SetReadOffset();
                    byte[] record;
                    while ((record = file.ReadEvent()) != null)
                    {
                        // A failed record still yields a next link from its signature bytes, so
                        // one bad record does not also fail every record after it.
                        var valid = VerifyRecord(record, hash, publicKey, out var nextHash);
                        // The payload is read only from records whose signature holds; ReadPayload
                        // can still return null for a bad length.
                        results.Add(new RecordResult(file.LogName, offset, valid, valid ? ReadPayload(record) : null));
                        hash = nextHash;
                        offset += RecordLength;
                    }

                    // After the last record the chain must reach the stored end. A cut-off or
                    // added tail shows as one invalid entry at the end offset: three 512-byte
                    // records give offset 1,536.
                    if (!hash.SequenceEqual(info.CurrentHash))
                    {
                        results.Add(new RecordResult(file.LogName, offset, false, null));
                    }
                }

                // Results are yielded outside the lock, so a slow consumer does not hold up
                // writers.
                foreach (var result in results)
                {
                    yield return result;
                }
            }
        }

        #region Records

        /// <summary>
        /// Builds the signed record of an event, chained to the previous link.
        /// </summary>
        public static byte[] SealRecord(RawEventData data, byte[] previousHash, BcryptRsaKey key, int recordLength, out byte[] nextHash)
        {
            var payload = data.Serialize();
            // The signature is as long as the modulus: 256 bytes for a 2048-bit key.
            int signatureLength = key.Modulus.Length;
            // Example: RecordLength 1,024 with a 256-byte signature leaves a 768-byte body, so
            // payloads up to 764 bytes fit.
            int bodyLength = recordLength - signatureLength;
            if (payload.Length > bodyLength - PayloadLengthSize)
            {
                throw new SecureEventLogGeneralException($"Event of {payload.Length} bytes does not fit a record of {recordLength} bytes");
            }

            // A new array is zeroed, so the padding after the payload is zero bytes, and it is
            // covered by the signature.
            var record = new byte[recordLength];
            BitConverter.GetBytes(payload.Length).CopyTo(record, 0);
            payload.CopyTo(record, PayloadLengthSize);
            // Signs SHA-256 of the previous link followed by the whole body, binding the record to
            // its predecessor in the chain.
            var signature = key.SignHash(LinkHash(previousHash, record, bodyLength), HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            signature.CopyTo(record, bodyLength);
            // The next link hashes the signature rather than the body; VerifyRecord derives it the
            // same way from the stored bytes.
            nextHash = NextLink(previousHash, signature);
            return record;
        }

        /// <summary>
        /// Checks a record's signature against the previous link; the next link is computed either way.
        /// </summary>
        public static bool VerifyRecord(byte[] record, byte[] previousHash, BcryptRsaKey publicKey, out byte[] nextHash)
        {
            int signatureLength = publicKey.Modulus.Length;
            // The layout is taken from the record and key alone, with the body being everything
            // before the last modulus-length bytes.
            int bodyLength = record.Length - signatureLength;
            var signature = new byte[signatureLength];
            Array.Copy(record, bodyLength, signature, 0, signatureLength);
            // Computed before the check, so the caller gets a link even when verification fails.
            nextHash = NextLink(previousHash, signature);
            try
            {
                return publicKey.VerifyHash(LinkHash(previousHash, record, bodyLength), signature, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            }
            catch (CryptographicException)
            {
                // A malformed signature or key counts as a failed record instead of ending the
                // walk.
                return false;
            }
        }

        /// <summary>
        /// The event in a record (without checking it); null when the record holds none.
        /// </summary>
        public static RawEventData ReadPayload(byte[] record)
        {
            int length = BitConverter.ToInt32(record, 0);
            // Lengths below RawEventData.RecordSize or past the record's end are rejected before
            // the copy below.
            if (length < RawEventData.RecordSize || length > record.Length - PayloadLengthSize)
            {
                return null;
            }

            var payload = new byte[length];
            Array.Copy(record, PayloadLengthSize, payload, 0, length);
            return RawEventData.Deserialize(payload);
        }

        private static byte[] LinkHash(byte[] previousHash, byte[] record, int bodyLength)
        {
            using (var sha = SHA256.Create())
            {
                // The previous link and then the body bytes up to bodyLength go into one SHA-256
                // digest.
                sha.TransformBlock(previousHash, 0, previousHash.Length, null, 0);
                sha.TransformFinalBlock(record, 0, bodyLength);
                return sha.Hash;
            }
        }

        private static byte[] NextLink(byte[] previousHash, byte[] signature)
        {
            using (var sha = SHA256.Create())
            {
                sha.TransformBlock(previousHash, 0, previousHash.Length, null, 0);
                sha.TransformFinalBlock(signature, 0, signature.Length);
                return sha.Hash;
            }
        }

        /// <summary>
        /// One entry per record, plus one for a chain that ends elsewhere than the metadata says;
        /// Data is null for invalid entries.
        /// </summary>
        private sealed class RecordResult
        {
            public RecordResult(string fileName, long offset, bool valid, RawEventData data)
            {
                FileName = fileName;
                Offset = offset;
                Valid = valid;
                Data = data;
            }

            public string FileName { get; }

            public long Offset { get; }

            public bool Valid { get; }

            public RawEventData Data { get; }
        }

        /// <summary>
        /// Each enumeration reads the log anew, so events written since are seen.
        /// </summary>
        private sealed class RecordReader : IEnumerable<RawEventData>
        {
            private readonly SecureLog _log;

            public RecordReader(SecureLog log)
            {
                _log = log;
            }

            public IEnumerator<RawEventData> GetEnumerator()
            {
                foreach (var result in _log.VerifyRecords())
                {
                    if (result.Valid)
                    {
                        // A valid record without a readable event is skipped.
                        if (result.Data != null)
                        {
                            yield return result.Data;
                        }
                    }
                    else
                    {
                        // In place of the event, an invalid entry becomes an error-severity notice
                        // naming the file and the record offset.
                        yield return new RawEventData(new SystemNotificationCorruptedRecordEventRecord(result.FileName, result.Offset) { Severity = EventSeverity.Error });
                    }
                }
            }

            System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
        }

        #endregion

        /// <summary>
        /// The metadata file of a log folder.
        /// </summary>
        private sealed class MetadataFile : ControlledFile
        {
        }

        public void Dispose()
        {
            // Files are closed first; after the key is released, PublicKey returns null.
            Close();
            _signingKey?.Dispose();
            _signingKey = null;
        }
    }
}
