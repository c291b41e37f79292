/*
 * Contract for a disposable backing store that is opened with a string and holds single byte
 * arrays or lists of byte arrays under string ids; it can also move a file path.
 */
using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.SelCrypt.Interfaces
{
    public interface IDataStorage : IDisposable
    {
        void Open(string openString);

        void OpenDestroy(string openString);

        bool Move(string currentFilePath, string newFilePath);

        void Close();

        byte[] Read(String id);

        List<byte[]> ReadList(String id);

        void Write(String id, byte[] data);

        void WriteList(String id, List<byte[]> data);

        void Delete(String id);
    }
}
