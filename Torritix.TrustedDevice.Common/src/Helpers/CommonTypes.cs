using System;
using System.Collections.Generic;
using System.Linq;

namespace Torritix.TrustedDevice.Common
{
    /// <summary>
    /// Holds a value of one of two types.
    /// </summary>
    public class Variant<T1, T2>
    {
        private readonly object _value;

        public Variant(T1 value)
        {
            _value = value;
            Index = 0;
        }

        public Variant(T2 value)
        {
            _value = value;
            Index = 1;
        }

        /// <summary>
        /// 0 when the value is a T1, 1 when it is a T2.
        /// </summary>
        public int Index { get; }

        public bool Is<T>() => _value is T;

        public T Get<T>() => (T)_value;

        public object Value => _value;

        public override string ToString() => Convert.ToString(_value, System.Globalization.CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// How an image is kept in the image store.
    /// </summary>
    public enum StoredImageFormat
    {
        BIN,
        Compressed
    }

    /// <summary>
    /// A BIOS image was added to the image store.
    /// </summary>
    public class ImageCapturedArgs : EventArgs
    {
        public ImageCapturedArgs(string filePath, bool isNewCapture, IEnumerable<byte> sha256Hash, DateTime captureTime, long imageSize)
        {
            FilePath = filePath;
            IsNewCapture = isNewCapture;
            Sha256Hash = sha256Hash?.ToArray();
            CaptureTime = captureTime;
            ImageSize = imageSize;
        }

        public string FilePath { get; }

        /// <summary>
        /// False when the store already held an image with the same hash.
        /// </summary>
        public bool IsNewCapture { get; }

        public IEnumerable<byte> Sha256Hash { get; }

        public DateTime CaptureTime { get; }

        public long ImageSize { get; }
    }

    /// <summary>
    /// Lists an exception a method handles (ThrownException: passed on to the caller) and the exception unit
    /// tests inject to exercise that path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property, AllowMultiple = true)]
    public class ExceptionHandlingAttribute : Attribute
    {
        public Type ThrownException { get; set; }

        public Type UnitTestGeneratedException { get; set; }

        public bool IgnoreExceptionTesting { get; set; }

        /// <summary>
        /// False when the method passes on the exceptions it does not list instead of handling them.
        /// </summary>
        public bool HasDefaultExceptionHandler { get; set; } = true;
    }

    /// <summary>
    /// How often a recurring log message is written.
    /// </summary>
    public enum LogFrequencySetting
    {
        Never,
        Once,
        Always
    }
}
