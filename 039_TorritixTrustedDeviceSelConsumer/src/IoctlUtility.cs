using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Sel.Consumer.Interfaces;

namespace Torritix.TrustedDevice.Sel.Consumer
{
    /// <summary>
    /// The IoctlUtility class handles calls to N-Tier Driver. It uses the win32 API function DeviceIoControl.
    /// </summary>
    public class IoctlUtility
    {
        /// <summary>
        /// wrapper for DeviceIoControl 
        /// </summary>
        private readonly IDeviceIoWrapper _deviceIoWrapper;

        /// <summary>
        /// instance of log helper object for logging the exception
        /// </summary>
        private readonly ILogHelper _logHelper;

        /// <summary>
        /// This constructor initialize the _deviceIoWrapper and _logHelper for the current object
        /// </summary>
        /// <param name="deviceIoWrapper">wrapper for DeviceIoControl</param>
        /// <param name="logHelper">instance of log helper class for logging exception</param>
        /// <exception cref="ArgumentNullException">only for _logHelper is null</exception>
        public IoctlUtility(IDeviceIoWrapper deviceIoWrapper, ILogHelper logHelper)
        {
            // A null deviceIoWrapper is accepted here and only fails later, when Ioctl reaches the
            // DeviceIoControl call.
            _deviceIoWrapper = deviceIoWrapper;
            _logHelper = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
        }

        /// <summary>
        /// Gets queue element size for record length calculation via an IOCTL
        /// </summary>
        /// <param name="fileStream">FileStream object having the Event Queue file stream opened. Stream is typically opened at the queue level.</param>
        /// <returns>0 if the operation was unsuccessful otherwise the length of the record</returns>
        public uint GetRecordLength(FileStream fileStream)
        {
            // Zero is the failure value, so callers cannot tell a failed query from a driver that
            // reports a zero record length.
            uint recordLength = 0;
            try
            {
                const uint code = 0x80796320;
                byte[] outObject = new byte[1024];
                // No input buffer is sent; outCount equals the array length, so the driver may
                // fill the whole 1024 bytes, but only the first four are read back.
                Ioctl(fileStream, code, null, outObject, 0, 0, 0, outObject.Length);
                // The record length is read from the first four bytes of the reply in the
                // machine's byte order, little-endian on Windows.
                recordLength = BitConverter.ToUInt32(outObject, 0);
            }
            catch (Win32Exception e)
            {
                // Only driver errors are swallowed here; other exceptions thrown by Ioctl reach
                // the caller.
                _logHelper.LogException(e);
            }
            return recordLength;
        }

        /// <summary>
        /// Utility function for calling DeviceIoControl using proper object(string, byte[], object) marshalling into win32 space.
        /// </summary>
        /// <param name="fileStream">FileStream object having the Event Queue file stream opened. Stream is typically opened at the queue level.</param>
        /// <param name="code">IOCTL constant from numerous IOCTLs supported</param>
        /// <param name="inObject">Data input to DeviceIoControl, which can be a byte[], string, or structure</param>
        /// <param name="outObject">Output buffer as byte[] or structure</param>
        /// <param name="inOffset">input buffer offset when using a byte[]</param>
        /// <param name="inCount">input buffer size when using a byte[]</param>
        /// <param name="outOffset">output buffer offset when using a byte[]</param>
        /// <param name="outCount">output buffer size when using a byte[]</param>
        /// <exception cref="ArgumentNullException">inOffset or inCount provided and inObject is null</exception>
        /// <exception cref="ArgumentException">inObject and inOffset combination is out of range</exception>
        /// <exception cref="IOException">Unable to read input file</exception>
        /// <exception cref="Win32Exception">Handles a Win32 invalid argument issue</exception>
        /// <exception cref="InvalidOperationException">The port has been closed.</exception>
        private void Ioctl(FileStream fileStream, uint code, object inObject, object outObject, int inOffset, int inCount, int outOffset, int outCount)
        {
            // A null stream makes the call a silent no-op, so GetRecordLength then returns zero
            // from an untouched buffer.
            if (fileStream == null)
            {
                return;
            }

            try
            {
                int inSize = 0;
                int outSize = 0;
                byte[] outArray = null;

                // Both pointers are disposed on every path, including when the driver call throws.
                using (MarshalPointer inPtr = new MarshalPointer())
                using (MarshalPointer outPtr = new MarshalPointer())
                {
                    if (inObject != null)
                    {
                        inSize = ProcessInputObject(inObject, inOffset, inCount, inPtr);
                    }
                    if (outObject != null)
                    {
                        if (outObject.GetType().Equals(typeof(byte[])))
                        {
                            // prepare target buffer to accept data returned by the driver
                            outArray = (byte[])outObject;
                            outSize = outArray.Length;
                            // The output size is the smaller of the array length and outCount, so
                            // the driver never writes past the managed array. For example, a
                            // 1024-byte array with outCount 16 gives outSize 16.
                            if (outCount < outSize)
                            {
                                outSize = outCount;
                            }
                        }
                        else
                        {
                            // Structures are always filled from offset zero, whatever the caller
                            // passed.
                            outOffset = 0;
                            outSize = Marshal.SizeOf(outObject);
                        }

                        // allocate out buffer in unmanaged memory
                        outPtr.Handle = Marshal.AllocHGlobal(outSize);
                    }

                    bool rc = false;
                    uint bytesRead = 0;
                    // With no handle the call is skipped, rc stays false, and
                    // ProcessDeviceIoResponse throws a Win32Exception.
                    if (fileStream.SafeFileHandle != null)
                    {
                        // DeviceIoControl is a native win32 function.
                        rc = _deviceIoWrapper.DeviceIoControlWrapper(fileStream.SafeFileHandle, code, inPtr.Handle, (uint)inSize, outPtr.Handle, (uint)outSize, out bytesRead, IntPtr.Zero);
                    }

                    // This must run inside the using block, because it copies from outPtr before
                    // that memory is freed.
                    ProcessDeviceIoResponse(outObject, outOffset, rc, bytesRead, outSize, outArray, outPtr);
                }
            }
            catch (Exception ex)
            {
                // Win32Exception is used for driver issues. As this is used to handle if a queue does not exists
                // Pinning operationg does not work if marshalling of inObject into unmanaged memory fails.
                if (!ex.GetType().Equals(typeof(Win32Exception)))
                {
                    // Win32Exceptions are rethrown without logging, because a missing queue is an
                    // expected case. Every other exception is logged before it is rethrown.
                    _logHelper.LogError($"Caught an exception pinning: {ex.Message}");
                    _logHelper.LogException(ex);
                }
                // A bare throw keeps the original stack trace.
                throw;
            }
        }

        /// <summary>
        /// Processes response from DeviceIoControl, marshal the unmanaged buffer back into outObject will respect buffer operations on single buffer DeviceIoControl operations.
        /// </summary>
        /// <param name="outObject">Output buffere</param>
        /// <param name="outOffset">offset to start copying the outArray to</param>
        /// <param name="rc">return code of DeviceIoControl</param>
        /// <param name="bytesRead">The number of bytes copied to the buffer pointed to by outPtr</param>
        /// <param name="outSize">target buffer size</param>
        /// <param name="outarray">byte array with output buffer contents</param>
        /// <param name="outPtr">selu address output buffer pointer</param>
        /// <exception cref="Win32Exception">invalid operation</exception>
        private static void ProcessDeviceIoResponse(object outObject, int outOffset, bool rc, uint bytesRead, int outSize, byte[] outarray,
            MarshalPointer outPtr)
        {
            if (rc)
            {
                if (outObject != null)
                {
                    // bytesRead is capped at outSize so the copy stays within the allocated
                    // unmanaged buffer.
                    if (bytesRead > outSize)
                    {
                        bytesRead = (uint)outSize;
                    }
                    if (outarray != null)
                    {
                        // The bytes land in the caller's array starting at outOffset, so outOffset
                        // plus bytesRead must fit within the array, or Marshal.Copy throws.
                        Marshal.Copy(outPtr.Handle, outarray, outOffset, (int)bytesRead);
                    }
                    else
                    {
                        // The structure is filled regardless of bytesRead, so any bytes the driver
                        // did not write come from whatever the unmanaged memory already held.
                        Marshal.PtrToStructure(outPtr.Handle, outObject);
                    }
                }
            }
            else
            {
                // GetLastWin32Error reflects the driver call only if SetLastError is enabled on
                // the import and no other native call has run in between.
                throw new Win32Exception(Marshal.GetLastWin32Error());
            }
        }

        /// <summary>
        /// copy data so it can be returning into unmanaged memory
        /// </summary>
        /// <param name="inObject">object being converted to an unmanged pointer</param>
        /// <param name="inOffset">offset of the first element</param>
        /// <param name="inCount">total number of bytes to copy</param>
        /// <param name="inPtr">object that is holding the unmanaged memory</param>
        /// <returns>the number of bytes copied into unmanaged memory</returns>
        private static int ProcessInputObject(object inObject, int inOffset, int inCount, MarshalPointer inPtr)
        {
            int inSize;
            if (inObject.GetType().Equals(typeof(byte[])))
            {
                byte[] inArray = (byte[])inObject;
                inSize = inArray.Length;
                // The copy length is the smaller of the array length and inCount.
                if (inCount < inSize)
                {
                    inSize = inCount;
                }
                inPtr.Handle = Marshal.AllocHGlobal(inSize);
                Marshal.Copy(inArray, inOffset, inPtr.Handle, inSize);
            }
            else if (inObject.GetType().Equals(typeof(string)))
            {
                // Strings are sent as UTF-16 with no terminating null. For example, "ab" becomes 4
                // bytes.
                byte[] inArray = Encoding.Unicode.GetBytes((string)inObject);
                inSize = inArray.Length;
                inPtr.Handle = Marshal.AllocHGlobal(inSize);
                Marshal.Copy(inArray, inOffset, inPtr.Handle, inSize);
            }
            else
            {
                inSize = Marshal.SizeOf(inObject);
                inPtr.Handle = Marshal.AllocHGlobal(inSize);
                // The false argument means the buffer is freshly allocated, so there is no old
                // structure content to release.
                Marshal.StructureToPtr(inObject, inPtr.Handle, false);
            }
            return inSize;
        }
    }
}
