/*
 * Contract for a disposable store configured through a dictionary of dynamic parameters that holds
 * byte arrays, or lists of them, under string ids.
 */
using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.SelCrypt.Interfaces
{
    public interface ISecureStorage : IDisposable
    {
        void Initialize(Dictionary<string, dynamic> parameters);
        void SaveData(String id, byte[] data);
        byte[] RetrieveData(String id);
        void DeleteData(String id);

        void SaveDataList(String id, List<byte[]> data);
        List<byte[]> RetrieveDataList(String id);

        /// <summary>
        /// Besides saving a whole list at once, entries can be added at either end, removed queue-
        /// or stack-style, or read at the first or last position.
        /// </summary>
        void AppendData(String id, byte[] data);
        void PrependData(String id, byte[] data);

        void EnqueueData(String id, byte[] data);
        byte[] DequeueData(String id);

        void PushData(String id, byte[] data);
        byte[] PopData(String id);

        byte[] FirstData(String id);
        byte[] LastData(String id);

        // properties
        string StorageParameterName { get; }
        string StorageOpenString { get; }
        string RenameFileListString { get; }
    }
}
