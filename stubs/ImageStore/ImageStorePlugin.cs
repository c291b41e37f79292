// Stand-in for the image store agent plug-in (Torritix.TrustedDevice.Agent.Plugin.ImageStore): a store is a folder;
// an image is kept once, as <sha256>.bin (format BIN) or <sha256>.bin.gz (Compressed); adding an image that is
// already there returns the stored one as not new.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using DaldeLix.Common;
using DaldeLix.Common.Annotations;
using DaldeLix.Interfaces;
using Torritix.TrustedDevice;
using Torritix.TrustedDevice.Agent.Plugin.ImageStore.Interfaces;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.Interfaces;
using Torritix.TrustedDevice.Sel.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.ImageStore.Interfaces
{
    /// <summary>
    /// Opens image stores.
    /// </summary>
    public interface IImageStoreFactory : IFrameworkPlugin
    {
        IImageStore GetSecureImageStore(string imageStorePath, IEventQueue eventQueue, string eventProviderName,
            LegacyImageCopyStoreSignatureHelper legacySignatureHelper, ILogHelper logHelper);
    }
}

namespace Torritix.TrustedDevice.Agent.Plugin.ImageStore
{
    /// <summary>
    /// Signature checks of image copies kept by older versions (none are kept here).
    /// </summary>
    public class LegacyImageCopyStoreSignatureHelper
    {
    }

    [Plugin(PluginId, "Image Store", Version = "1.0")]
    public class ImageStorePlugin : BaseAgentPlugin, IImageStoreFactory
    {
        public const string PluginId = "2D802626-B862-4FC1-BBDC-AC495FA9FCAA";

        public ImageStorePlugin(IAgent agent) : base(agent, "IMGSTORE")
        {
        }

        public IImageStore GetSecureImageStore(string imageStorePath, IEventQueue eventQueue, string eventProviderName,
            LegacyImageCopyStoreSignatureHelper legacySignatureHelper, ILogHelper logHelper)
        {
            Directory.CreateDirectory(imageStorePath);
            return new FolderImageStore(imageStorePath, logHelper);
        }
    }

    internal class FolderImageStore : IImageStore
    {
        private readonly string _folder;
        private readonly ILogHelper _logHelper;

        public FolderImageStore(string folder, ILogHelper logHelper)
        {
            _folder = folder;
            _logHelper = logHelper;
        }

        public Tuple<bool, string, IEnumerable<byte>, DateTime, long> AddImageToStore(Stream image, StoredImageFormat format)
        {
            var temporary = Path.Combine(_folder, Guid.NewGuid().ToString("N") + ".tmp");
            byte[] hash;
            long length;
            using (var sha = SHA256.Create())
            {
                using (var file = File.Create(temporary))
                using (var output = format == StoredImageFormat.Compressed ? (Stream)new GZipStream(file, CompressionMode.Compress) : file)
                using (var hashing = new CryptoStream(output, sha, CryptoStreamMode.Write))
                {
                    image.CopyTo(hashing);
                    hashing.FlushFinalBlock();
                    length = image.CanSeek ? image.Length : 0;
                }

                hash = sha.Hash;
            }

            var path = Path.Combine(_folder, BitConverter.ToString(hash).Replace("-", string.Empty) + (format == StoredImageFormat.Compressed ? ".bin.gz" : ".bin"));
            var isNew = !File.Exists(path);
            if (isNew)
            {
                File.Move(temporary, path);
            }
            else
            {
                File.Delete(temporary);
            }

            _logHelper?.LogInfo($"Image store: {(isNew ? "added" : "already holds")} {path}");
            return Tuple.Create(isNew, path, (IEnumerable<byte>)hash, File.GetCreationTimeUtc(path), length);
        }

        public Tuple<bool, string, IEnumerable<byte>, DateTime, long> AddImageToStore(IBootBlockImageFile image, StoredImageFormat format)
        {
            using (var stream = File.OpenRead(image.ImagePath))
            {
                return AddImageToStore(stream, format);
            }
        }

        public IEnumerable<IStoredImage> GetStoredImages()
        {
            return Directory.GetFiles(_folder).Where(f => f.EndsWith(".bin", StringComparison.Ordinal) || f.EndsWith(".bin.gz", StringComparison.Ordinal))
                .Select(f => (IStoredImage)new StoredImage(f)).ToList();
        }

        private class StoredImage : IStoredImage
        {
            private readonly string _path;

            public StoredImage(string path)
            {
                _path = path;
            }

            public DateTime ImageCaptureTime => File.GetCreationTimeUtc(_path);

            public string GetFileName() => _path;

            public HashEnum? GetPreferredHashType() => HashEnum.Sha256;

            public string GetHash(HashEnum hashType) => hashType == HashEnum.Sha256 ? Path.GetFileName(_path).Split('.')[0] : null;
        }
    }
}
