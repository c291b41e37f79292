/*
 * Keeps a list of byte arrays per id in an in-memory XDocument loaded from the file named by the
 * open string. The root Storage holds one Entry element per id, with an Id attribute and one
 * base64 Value element per item. Open must come before any read or write, because Root throws
 * InvalidOperationException while no document is loaded. Each write or delete changes the document
 * and saves the whole file under the lock that the document members share; Close only drops the
 * in-memory document.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Torritix.TrustedDevice.SelCrypt.Interfaces;

namespace Torritix.TrustedDevice.SelCrypt
{
    /// <summary>
    /// Data storage in one XML file (the open string is its path): an element per id holding its values in
    /// base64. Every change is written to the file at once.
    /// </summary>
    public class XmlDataStorage : IDataStorage
    {
        private readonly object _sync = new object();
        private string _path;
        private XDocument _document;

        public void Open(string openString)
        {
            if (string.IsNullOrEmpty(openString))
            {
                throw new ArgumentNullException(nameof(openString));
            }

            lock (_sync)
            {
                _path = openString;
                // A missing file starts as an empty Storage root, and the file is not created
                // until the first change is saved.
                _document = File.Exists(_path) ? XDocument.Load(_path) : new XDocument(new XElement("Storage"));
            }
        }

        /// <summary>
        /// Opens the storage empty: the file's earlier content is dropped.
        /// </summary>
        public void OpenDestroy(string openString)
        {
            // The file is deleted before Open, so Open always starts from an empty root.
            if (File.Exists(openString))
            {
                File.Delete(openString);
            }

            Open(openString);
        }

        /// <summary>
        /// Works on any two paths, independent of the opened document, and turns any failure into
        /// false.
        /// </summary>
        public bool Move(string currentFilePath, string newFilePath)
        {
            try
            {
                File.Move(currentFilePath, newFilePath);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Close()
        {
            lock (_sync)
            {
                // Nothing is saved here because each change was already written; later reads and
                // writes throw through Root.
                _document = null;
            }
        }

        /// <summary>
        /// Gives the first value, or null when the id has no entry or the entry has no values.
        /// </summary>
        public byte[] Read(string id) => ReadList(id)?.FirstOrDefault();

        public List<byte[]> ReadList(string id)
        {
            lock (_sync)
            {
                // Returns null when no entry exists, and an empty list when the entry has no Value
                // elements.
                return Find(id)?.Elements("Value").Select(v => Convert.FromBase64String(v.Value)).ToList();
            }
        }

        public void Write(string id, byte[] data) => WriteList(id, new List<byte[]> { data });

        public void WriteList(string id, List<byte[]> data)
        {
            lock (_sync)
            {
                // The old entry is removed and a new one is added, so a rewritten id moves to the
                // end of the root.
                Find(id)?.Remove();
                Root.Add(new XElement("Entry", new XAttribute("Id", id), data.Select(d => new XElement("Value", Convert.ToBase64String(d)))));
                Save();
            }
        }

        public void Delete(string id)
        {
            lock (_sync)
            {
                Find(id)?.Remove();
                Save();
            }
        }

        private XElement Root => (_document ?? throw new InvalidOperationException("The data storage is not open")).Root;

        /// <summary>
        /// Casting a missing Id attribute gives null, so such entries never match a non-null id.
        /// </summary>
        private XElement Find(string id) => Root.Elements("Entry").FirstOrDefault(e => (string)e.Attribute("Id") == id);

        private void Save()
        {
            // A relative path is resolved against the current directory, and its folder is created
            // if needed before saving.
            var folder = Path.GetDirectoryName(Path.GetFullPath(_path));
            Directory.CreateDirectory(folder);
            _document.Save(_path);
        }

        public void Dispose()
        {
            Close();
        }
    }
}
