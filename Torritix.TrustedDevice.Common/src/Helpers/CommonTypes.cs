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

        /// <summary>
        /// The value when it is a T2, else the T1 value transformed.
        /// </summary>
        public T2 GetOrTransform(Func<T1, T2> transform) => _value is T2 second ? second : transform((T1)_value);

        /// <summary>
        /// The value when it is a T1, else the T2 value transformed.
        /// </summary>
        public T1 GetOrTransform(Func<T2, T1> transform) => _value is T1 first ? first : transform((T2)_value);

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
    /// How often the supported attributes are written to the event log: on every change, on the first pass
    /// only, or on every pass.
    /// </summary>
    public enum LogFrequencySetting
    {
        EveryChange = 0,
        First = 1,
        FirstOnly = First,
        EveryPass = 2,
        AlwaysLog = EveryPass,
        ReoccurringDaily = EveryPass
    }
}
