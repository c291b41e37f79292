using System;
using System.IO;
using Microsoft.Win32;

namespace Torritix.TrustedDevice.Sel.Interfaces;

/// <summary>
/// Log file backing store that gives raw file, IOCTL and registry access through one handle.
/// </summary>
public interface IControlledFile : IDisposable
{
    /// <summary>
    /// Attaches the log file to its manager.
    /// </summary>
    /// <param name="manager">The manager to attach the file to.</param>
    void SetManager(ILogManager manager);

    /// <summary>
    /// Opens or creates the backing file for a log
    /// </summary>
    /// <returns>True if the file(s) were created, false if they already existed or were opened.</returns>
    bool Open();

    /// <summary>
    /// Opens or creates the backing file for a log
    /// </summary>
    /// <param name="logName">The name of the log to open the file for.</param>
    /// <returns>True if the file(s) were created, false if they already existed or were opened.</returns>
    bool Open(string logName);

    /// <summary>
    /// Opens the handle with explicit Windows mode, access and share flags, using the given
    /// accessor for registry-backed state.
    /// </summary>
    bool FileOpen(
        string logName,
        FileMode mode,
        FileAccess access,
        FileShare share,
        IRegistryAccessor accessor);

    /// <summary>
    /// Moves the file position and returns the new one, following Stream.Seek semantics.
    /// </summary>
    long FileSeek(long offset, SeekOrigin origin);

    /// <summary>
    /// Returns the number of bytes read, which can be fewer than count.
    /// </summary>
    int FileRead(byte[] buffer, int offset, int count);

    void FileWrite(byte[] buffer, int offset, int count);

    /// <summary>
    /// Opens or creates the backing file for a log
    /// </summary>
    /// <param name="logName">The name of the log to open the file for.</param>
    /// <param name="mode">The windows file mode use while opening the handle.</param>
    /// <param name="access">The windows file access mode to use while opening the handle.</param>
    /// <returns>True if the file(s) were created, false if they already existed or were opened.</returns>
    bool Open(string logName, FileMode mode, FileAccess access);

    /// <summary>
    /// Sends an IOCTL to the secure event log driver.
    /// </summary>
    /// <param name="code">IOCTL code</param>
    /// <param name="inObject">Input data</param>
    /// <param name="outObject">Returned data</param>
    /// <param name="inOffset">Start of input data to consider</param>
    /// <param name="inCount">Amount of input data to consider</param>
    /// <param name="outOffset">Start of returned data to consider</param>
    /// <param name="outCount">Amount of returned data to consider</param>
    /// <returns>Based on ioctl, unsigned value which may or may malligned</returns>
    uint FileIoctl(uint code, object? inObject, object? outObject, int inOffset, int inCount, int outOffset, int outCount);

    /// <summary>
    /// Reports whether a handle is currently open.
    /// </summary>
    public bool IsOpen();

    Stream GetStream();

    IRegistryAccessor GetRegistryAccessor();

    void Close();
}
