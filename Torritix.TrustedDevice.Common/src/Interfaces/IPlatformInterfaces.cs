using System;
using System.Collections.Generic;
using System.IO;
using System.Management;

namespace Torritix.TrustedDevice.Common.Interfaces
{
    /// <summary>
    /// Writes events to the Windows event log.
    /// </summary>
    public interface IWindowsEventLogger
    {
        /// <summary>
        /// Writes event <paramref name="eventId"/> of <paramref name="source"/> with its insertion strings.
        /// </summary>
        void WriteEventLog(Enums.EventLogSource source, Enums.EventId eventId, ILogHelper logHelper, byte[] rawData, params object[] insertionStrings);
    }

    /// <summary>
    /// The platform's identity as the servers know it.
    /// </summary>
    public interface ISystemInformation
    {
        /// <summary>
        /// Service tag (system serial number).
        /// </summary>
        string ServiceTag { get; }

        /// <summary>
        /// System image id (system SKU), four hex digits.
        /// </summary>
        string ImageId { get; }

        string BiosVersion { get; }

        /// <summary>
        /// Hardware id (system UUID).
        /// </summary>
        string HardwareId { get; }

        string ModelId { get; }

        string ClientVersion { get; }

        string ClientTimestamp { get; }
    }

    public interface ISystemInformationFactory
    {
        ISystemInformation Create();
    }

    /// <summary>
    /// Queries WMI.
    /// </summary>
    public interface IWmiHelperWrapper : IDisposable
    {
        /// <summary>The objects of the last query (null when it failed); enumerated as ManagementBaseObject.</summary>
        WmiObjectCollection Collection { get; }

        /// <summary>
        /// Runs "SELECT * FROM className" in the namespace and returns the number of objects found (0 when the
        /// query fails).
        /// </summary>
        int ConnectAndQueryObjects(string wmiNamespace, string className, bool throwOnError);

        /// <summary>The class of the last query.</summary>
        string ClassName { get; }

        /// <summary>The number of objects the last query found.</summary>
        int ObjectCount { get; }

        string GetProp(ManagementBaseObject managementObject, string propertyName);

        string GetServiceTag();
    }

    /// <summary>
    /// A BIOS image file found on the disk (boot block copies of a corrupted BIOS).
    /// </summary>
    public interface IBootBlockImageFile
    {
        string ImagePath { get; }

        void CopyTo(string path);
    }

    /// <summary>
    /// Hash kinds of a stored image.
    /// </summary>
    public enum HashEnum
    {
        Sha256,
        Sha384,
        Sha512
    }

    /// <summary>
    /// An image in the image store.
    /// </summary>
    public interface IStoredImage
    {
        DateTime ImageCaptureTime { get; }

        string GetFileName();

        HashEnum? GetPreferredHashType();

        string GetHash(HashEnum hashType);
    }

    /// <summary>
    /// The store of captured BIOS images (the image store plug-in).
    /// </summary>
    public interface IImageStore
    {
        /// <summary>
        /// Adds the image read from the stream: (is new, file path, SHA-256 hash, capture time, size).
        /// </summary>
        Tuple<bool, string, IEnumerable<byte>, DateTime, long> AddImageToStore(Stream image, StoredImageFormat format);

        /// <summary>
        /// Adds a copy of an image file: (is new, file path, SHA-256 hash, capture time, size).
        /// </summary>
        Tuple<bool, string, IEnumerable<byte>, DateTime, long> AddImageToStore(IBootBlockImageFile image, StoredImageFormat format);

        IEnumerable<IStoredImage> GetStoredImages();
    }

    /// <summary>
    /// Creates directories and files with the agent's access rules and checks that paths were not redirected
    /// (links) or opened up.
    /// </summary>
    public interface IPathIntegrityImplementation
    {
        IEnumerable<string> TopLevelPathList { get; }

        DirectoryInfo CreateDirectoryWithDesiredAcls(string path);

        FileStream CreateFileWithDesiredAcls(string path);

        bool PathExists(string path);

        string GetPathDirectoryName(string path);

        bool ValidateCorrectPathIntegrity(string path, bool correct);

        bool ValidateCorrectInstallerPathIntegrity(string path);

        void CheckUnexpectedPath(IEnumerable<string> expectedPaths);
    }

    /// <summary>
    /// Hands out the path integrity implementation of the platform.
    /// </summary>
    public interface IPathIntegrityImplementationObject
    {
        IPathIntegrityImplementation GetPathIntegrityImplementationObject(ILogHelper logHelper);
    }
}
