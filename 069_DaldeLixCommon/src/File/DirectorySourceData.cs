using System;
using System.Collections.Generic;
using System.IO;

namespace DaldeLix.Common.File
{
    /// <summary>
    /// Data needed to configure a DirectorySource: the folder, its wildcards and the plug-in type to look for.
    /// </summary>
    public struct DirectorySourceData
    {
        public DirectorySourceData(string directory, IEnumerable<string> wildcards, Type externalInterfaceType)
        {
            Directory = directory;
            Wildcards = wildcards;
            ExternalInterfaceType = externalInterfaceType;
        }

        public string Directory { get; }

        public IEnumerable<string> Wildcards { get; }

        public Type ExternalInterfaceType { get; }

        public bool IsValid()
        {
            return !string.IsNullOrWhiteSpace(Directory) && System.IO.Directory.Exists(Directory) && Wildcards != null;
        }
    }
}
