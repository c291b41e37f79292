using System;

namespace Torritix.TrustedDevice.Common.Events
{
    /// <summary>
    /// An image could not be read.
    /// </summary>
    public class ImageReadException : Exception
    {
        public ImageReadException(string message, Exception innerException = null) : base(message, innerException)
        {
        }

        public ImageReadException(Exception innerException) : base(innerException?.Message, innerException)
        {
        }
    }

    /// <summary>
    /// An image could not be written to the image store.
    /// </summary>
    public class ImageWriteException : Exception
    {
        public ImageWriteException(string message, Exception innerException = null) : base(message, innerException)
        {
        }

        public ImageWriteException(Exception innerException) : base(innerException?.Message, innerException)
        {
        }
    }
}
