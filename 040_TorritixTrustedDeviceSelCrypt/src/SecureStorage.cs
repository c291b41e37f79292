/*
 * Stores a list of byte arrays per id in one of three back ends, chosen on every call. With a data
 * storage set by Initialize, each value is sealed with AES-GCM on write and unsealed on read.
 * Without one, values go unsealed to the agent's secure data under the prefix SecureStorage_, or
 * to an in-memory dictionary when there is no agent or libOnly is set. Every public operation runs
 * Load and Store under one lock, so a read-modify-write such as an append or a dequeue is not
 * interleaved with other callers of this instance. The queue and stack calls are thin wrappers:
 * enqueue and push both append, dequeue takes the first value and pop takes the last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using DaldeLix.Common;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice.SelCrypt.Cryptography;
using Torritix.TrustedDevice.SelCrypt.Interfaces;

namespace Torritix.TrustedDevice.SelCrypt
{
    /// <summary>
    /// Secure storage of the trusted-device plug-ins: named values and lists of values. Initialized with a
    /// data storage (parameter StorageParameterName, opened with StorageOpenString), each value is kept there
    /// encrypted with AES-GCM (a SecureStorageRecord of nonce and cipher text with tag) under a key the agent
    /// keeps in its secure data (libOnly: a key of this instance alone). Without a data storage the values go
    /// to the agent's secure data directly.
    /// </summary>
    public class SecureStorage : ISecureStorage
    {
        /// <summary>
        /// This is an AES-256 key; LoadKey accepts a stored key only if it has exactly this length.
        /// </summary>
        private const int KeyLength = 32;
        private const int NonceLength = 12;
        /// <summary>
        /// Unseal treats the last 16 bytes of a record's data as the tag and the rest as cipher
        /// text.
        /// </summary>
        private const int TagLength = 16;
        private const string AgentDataPrefix = "SecureStorage_";

        /// <summary>
        /// Guards _dataStorage, _key and _memory; every public member that reads or changes them
        /// takes this lock.
        /// </summary>
        private readonly object _sync = new object();
        private readonly IAgent _agent;
        private readonly ILog _log;
        private readonly bool _libOnly;
        /// <summary>
        /// Used only while no data storage is set and either there is no agent or libOnly is true;
        /// its contents last only as long as this instance.
        /// </summary>
        private readonly Dictionary<string, List<byte[]>> _memory = new Dictionary<string, List<byte[]>>();
        private readonly ITorritixAuthenticatedAesGcm _aesGcm = new TorritixAuthenticatedAesGcm();
        private readonly ITorritixRandomNumberGenerator _random = new TorritixRandomNumberGenerator();
        private IDataStorage _dataStorage;
        private byte[] _key;

        public SecureStorage(IAgent agent, ILog log, bool libOnly = false)
        {
            _agent = agent;
            _log = log;
            _libOnly = libOnly;
        }

        public string StorageParameterName => "DataStorage";

        public string StorageOpenString => "OpenString";

        public string RenameFileListString => "RenameFileList";

        public void Initialize(Dictionary<string, dynamic> parameters)
        {
            if (parameters == null)
            {
                throw new ArgumentNullException(nameof(parameters));
            }

            // A value that is not an IDataStorage counts as missing and leads to the
            // ArgumentException below.
            IDataStorage dataStorage = parameters.TryGetValue(StorageParameterName, out var storage) ? storage as IDataStorage : null;
            if (dataStorage == null)
            {
                throw new ArgumentException($"No {StorageParameterName} given", nameof(parameters));
            }

            string openString = parameters.TryGetValue(StorageOpenString, out var open) ? open as string : null;
            // The storage is opened before it is published under the lock. With XmlDataStorage, a
            // null or empty open string throws here and leaves this instance unchanged.
            dataStorage.Open(openString);
            lock (_sync)
            {
                _dataStorage = dataStorage;
                // The key name depends on the open string, so each storage location gets its own
                // key in the agent's secure data.
                _key = LoadKey(openString);
            }
        }

        private byte[] LoadKey(string openString)
        {
            var key = new byte[KeyLength];
            // With libOnly or no agent, a random key is made on every Initialize and kept nowhere,
            // so values sealed by an earlier instance fail to unseal under the new key.
            if (_libOnly || _agent == null)
            {
                _random.GetBytes(key);
                return key;
            }

            // The name is the prefix, then Key_, then the SHA-256 of the UTF-8 open string as 64
            // uppercase hex digits. The 32 hash bytes format as AB-CD-… (95 characters) and the
            // dashes are removed. A null open string is hashed as the empty string.
            var name = AgentDataPrefix + "Key_" + BitConverter.ToString(TorritixSha256Hash(openString ?? string.Empty)).Replace("-", string.Empty);
            // A stored value of any other type or length is ignored and replaced below by a new
            // random key.
            if (_agent.SecureDataLoad(typeof(byte[]), name) is byte[] stored && stored.Length == KeyLength)
            {
                return stored;
            }

            _random.GetBytes(key);
            // A failed save is only logged, and the new key still serves this instance.
            if (!_agent.SecureDataSave(key, name))
            {
                _log?.Write(LogMsgType.Warning, "The secure storage key could not be kept by the agent");
            }

            return key;
        }

        private static byte[] TorritixSha256Hash(string text)
        {
            using (var sha = SHA256.Create())
            {
                return sha.ComputeHash(System.Text.Encoding.UTF8.GetBytes(text));
            }
        }

        private byte[] Seal(byte[] data)
        {
            var nonce = new byte[NonceLength];
            // Every sealed value gets its own random 12-byte nonce.
            _random.GetBytes(nonce);
            var (cipher, tag) = _aesGcm.Encrypt(_key, nonce, data);
            // The record keeps the nonce plus the cipher text with the tag appended, the layout
            // that Unseal splits again.
            return new SecureStorageRecord(nonce, cipher.Concat(tag).ToArray()).GetBytes();
        }

        private byte[] Unseal(byte[] sealedData)
        {
            // The record's Salt field carries the nonce that Seal wrote.
            var record = SecureStorageRecord.Read(sealedData);
            var data = record.Data.ToArray();
            // For 40 bytes of record data, the first 24 are cipher text and the last 16 are the
            // tag.
            var cipher = data.Take(data.Length - TagLength).ToArray();
            var tag = data.Skip(data.Length - TagLength).ToArray();
            return _aesGcm.Decrypt(_key, record.Salt.ToArray(), cipher, tag);
        }

        private List<byte[]> Load(string id)
        {
            // Once Initialize has run, the data storage takes precedence over the agent. A null
            // list from ReadList stays null; otherwise every value is unsealed.
            if (_dataStorage != null)
            {
                return _dataStorage.ReadList(id)?.Select(Unseal).ToList();
            }

            if (_agent != null && !_libOnly)
            {
                return _agent.SecureDataLoad(typeof(List<byte[]>), AgentDataPrefix + id) as List<byte[]>;
            }

            // A copy is returned, so changes made by Change or Take reach the dictionary only
            // through Store.
            return _memory.TryGetValue(id, out var list) ? list.ToList() : null;
        }

        private void Store(string id, List<byte[]> values)
        {
            if (_dataStorage != null)
            {
                // The whole list is rewritten on every change, and every value is sealed again
                // with a new nonce.
                _dataStorage.WriteList(id, values.Select(Seal).ToList());
            }
            else if (_agent != null && !_libOnly)
            {
                // Unlike the key save in LoadKey, a failed save here throws.
                if (!_agent.SecureDataSave(values, AgentDataPrefix + id))
                {
                    throw new CryptographicException($"Secure data {id} could not be saved");
                }
            }
            else
            {
                _memory[id] = values.ToList();
            }
        }

        private void Change(string id, Action<List<byte[]>> change)
        {
            lock (_sync)
            {
                // An unknown id starts as an empty list, so any change creates the entry. Loading,
                // changing and storing share one lock, so concurrent appends on this instance are
                // all kept.
                var values = Load(id) ?? new List<byte[]>();
                change(values);
                Store(id, values);
            }
        }

        private byte[] Take(string id, bool first, bool remove)
        {
            lock (_sync)
            {
                var values = Load(id);
                // An unknown id and an empty list both give null.
                if (values == null || values.Count == 0)
                {
                    return null;
                }

                // With three values, first picks index 0 and last picks index 2.
                var index = first ? 0 : values.Count - 1;
                var value = values[index];
                if (remove)
                {
                    values.RemoveAt(index);
                    // Removing the only value stores an empty list instead of deleting the id.
                    Store(id, values);
                }

                return value;
            }
        }

        /// <summary>
        /// Replaces the id's whole list with a list holding only this value.
        /// </summary>
        public void SaveData(string id, byte[] data) => Change(id, values => { values.Clear(); values.Add(data); });

        /// <summary>
        /// The value of the id; KeyNotFoundException when the storage holds none.
        /// </summary>
        public byte[] RetrieveData(string id) => Take(id, true, false) ?? throw new KeyNotFoundException($"No secure data {id}");

        /// <summary>
        /// Removes the id from the active back end without loading it first.
        /// </summary>
        public void DeleteData(string id)
        {
            lock (_sync)
            {
                if (_dataStorage != null)
                {
                    _dataStorage.Delete(id);
                }
                else if (_agent != null && !_libOnly)
                {
                    _agent.SecureDataDelete(AgentDataPrefix + id);
                }
                else
                {
                    _memory.Remove(id);
                }
            }
        }

        /// <summary>
        /// Replaces the stored list with the given values; a null list makes AddRange throw.
        /// </summary>
        public void SaveDataList(string id, List<byte[]> data) => Change(id, values => { values.Clear(); values.AddRange(data); });

        public List<byte[]> RetrieveDataList(string id)
        {
            lock (_sync)
            {
                // Returns null for an unknown id.
                return Load(id);
            }
        }

        public void AppendData(string id, byte[] data) => Change(id, values => values.Add(data));

        public void PrependData(string id, byte[] data) => Change(id, values => values.Insert(0, data));

        /// <summary>
        /// Enqueue appends and Dequeue takes the first value, which gives first-in first-out order.
        /// </summary>
        public void EnqueueData(string id, byte[] data) => AppendData(id, data);

        public byte[] DequeueData(string id) => Take(id, true, true);

        /// <summary>
        /// Push also appends but Pop takes the last value, which gives last-in first-out order;
        /// both work on the same list as the queue calls for that id.
        /// </summary>
        public void PushData(string id, byte[] data) => AppendData(id, data);

        public byte[] PopData(string id) => Take(id, false, true);

        public byte[] FirstData(string id) => Take(id, true, false);

        public byte[] LastData(string id) => Take(id, false, false);

        public void Dispose()
        {
            lock (_sync)
            {
                // With the data storage dropped, later calls go to the agent or to memory, as
                // chosen in Load and Store.
                _dataStorage?.Dispose();
                _dataStorage = null;
                if (_key != null)
                {
                    Array.Clear(_key, 0, _key.Length);
                }
            }
        }
    }
}
