using System;
using DaldeLix.Plugin.Communication.Interfaces;
using Torritix.TrustedDevice.Common.Enums;

namespace Torritix.TrustedDevice.Common.Exceptions
{
    /// <summary>
    /// A server request failed; ResponseError holds the HTTP status and ErrorKind the reason.
    /// </summary>
    public class ServerResponseErrorException : Exception
    {
        public ServerResponseErrorException(IServerResponse responseError, ServerResponseErrorKind errorKind, string message, Exception innerException = null)
            : base(message, innerException)
        {
            ResponseError = responseError;
            ErrorKind = errorKind;
        }

        public IServerResponse ResponseError { get; }

        public ServerResponseErrorKind ErrorKind { get; }
    }

    /// <summary>
    /// The BIOS driver failed; ErrorCode is the Win32 error, 0 when there is none.
    /// </summary>
    public class DriverErrorException : Exception
    {
        public DriverErrorException(int errorCode, string message, Exception innerException = null)
            : base(message, innerException)
        {
            ErrorCode = errorCode;
        }

        public int ErrorCode { get; }
    }

    /// <summary>
    /// The platform lacks information a verification needs.
    /// </summary>
    public class PlatformErrorException : Exception
    {
        public PlatformErrorException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A BIOS measurement or server answer is incomplete or inconsistent.
    /// </summary>
    public class InvalidBiosDataException : Exception
    {
        public InvalidBiosDataException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// The platform's image id is not in the form the server knows.
    /// </summary>
    public class UnrecognizedImageIdException : Exception
    {
        public UnrecognizedImageIdException(string message, Exception innerException = null) : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// A plug-in step failed (see PluginExceptionHelper).
    /// </summary>
    public class PluginException : Exception
    {
        public PluginException(string pluginName, Exception innerException)
            : base($"{pluginName}: {innerException?.Message}", innerException)
        {
            PluginName = pluginName;
        }

        public string PluginName { get; }
    }

    /// <summary>
    /// A registry value has another type than the one asked for.
    /// </summary>
    public class RegistryValueTypeException : Exception
    {
        public RegistryValueTypeException(string message) : base(message)
        {
        }
    }
}
