using Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand;
using Torritix.TrustedDevice.SMBiosTableLib.Exceptions;
using Torritix.TrustedDevice.SMBiosTableLib.Implementations;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;
using Torritix.TrustedDevice.SMBiosTableLib.SMBiosDataObjects;
using System;
using System.Management;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using Torritix.TrustedDevice.SMBiosTableLib.SmbiosStrategy;

namespace Torritix.TrustedDevice.SMBiosTableLib
{
    namespace TorritixCommand
    {
        /// <summary>
        /// Class to encapsulate the raw methods to call the SMBios interface on a Torritix system.
        /// </summary>
        public class TorritixRawCommand : ITorritixRawCommand, IDisposable
        {
            private byte[] byteBuffer;
			
            private const uint SecurityKey = 0;
			
            /// <summary>
            /// The token to use for specifying a buffer for data in
            /// </summary>
            public const uint BIOS_REQUEST_BUFFER_INPUT = 0x80000000;
            
            /// <summary>
            /// The token to use for specifying a buffer for data out
            /// </summary>
            public const uint BIOS_REQUEST_BUFFER_OUTPUT = 0x40000000;
            
            /// <summary>
            /// A mask to use to apply to any command or builtin buffer size to get its true size
            /// </summary>
            public const uint BIOS_REQUEST_BUFFER_SIZE_MASK = 0x3FFFFFFF;

            ///Indicates mutex to synchronize WMI queries
            private static Mutex _wmiMutex = new Mutex();
            
            /// The management scope for BFn
            private ManagementScope Scope { get; set; }
            
            /// <summary>
            /// Buffer size to use for the boot list.
            /// </summary>
            private const int bootListBufferSize = 0x800;

            /// The maximum buffer size BIOS will accept
            private UInt32 BufferSize { get; set; }
            
            /// The WMI Method instance for the "DoBFn" method that is used to call into the SMBIOS
            private IWmiObject WmiMgmtObj { get; set; }
            
            /// The WMI Class that will be used to create instances of the buffer class.
            private IWmiClass WmiMgmtClass { get; set; }

            /// <summary>
            /// The object cannot make requests until Initialize has run: BufferSize is 0 and there
            /// is no WMI object.
            /// </summary>
            public TorritixRawCommand()
            {
                Scope = null;
                BufferSize = 0;
                WmiMgmtObj = null;
                WmiMgmtClass = null;
            }

            /// <summary>
            /// The finalizer path only clears references and never disposes the WMI wrappers.
            /// </summary>
            ~TorritixRawCommand()
            {
                Dispose(false);
            }

            /// <summary>
			/// Initialize command object
			/// </summary>
            public void Initialize()
            {
                try
                {
                    // The mutex is static, so it serializes WMI access across every instance in
                    // the process. Release must happen on this same thread.
                    _wmiMutex.WaitOne();
                    Scope = new ManagementScope("root\\wmi");
                    // BDat instances carry the request and response bytes. Fetching the class has
                    // no timeout.
                    WmiMgmtClass = new WmiClass(new ManagementClass(Scope, new ManagementPath("BDat"), new ObjectGetOptions() { Timeout = ManagementOptions.InfiniteTimeout }));
                    
                    // Figure out how large our buffer is
                    BufferSize = 0;
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(Scope, new SelectQuery(@"WMI_Query")))
                    {
                        using (ManagementObjectCollection collection = searcher.Get())
                        {
                            if (collection == null)
                            {
                                throw new TorritixCommandException("Failed to obtain any WMI data");
                            }

                            uint? configBufferSize = null;
                            foreach (ManagementObject mo in collection)
                            {
                                ManagementBaseObject data = (ManagementBaseObject)mo["QDATA"];
                                if (data == null)
                                {
                                    throw new TorritixCommandException("Failed to locate WMI data");
                                }

                                byte[] returnData = (byte[])data["Bytes"];
                                //First check for "TORRITIX WMI "...
                                if (returnData[0] != 0x44 || returnData[1] != 0x45 || returnData[2] != 0x4c || returnData[3] != 0x4c || returnData[4] != 0x20 || returnData[5] != 0x57 || returnData[6] != 0x4d || returnData[7] != 0x49)//"TORRITIX WMI "
                                {
                                    // Records without the expected signature are skipped. If none
                                    // match, the throw below fires.
                                    continue;
                                }

                                // Little-endian 32-bit size taken from bytes 12 to 15. For
                                // example, 00 10 00 00 gives 0x1000 = 4096.
                                configBufferSize = returnData[12] +
                                                   ((UInt32)(returnData[13]) << 8) +
                                                   ((UInt32)(returnData[14]) << 16) +
                                                   ((UInt32)(returnData[15]) << 24);
                                // The first matching record wins. Any later ones are ignored.
                                break;
                            }

                            if (configBufferSize != null)
                            {
                                BufferSize = configBufferSize.Value; //Size of config_buffer_t
                            }
                            else
                            {
                                throw new TorritixCommandException("Failed to determine the buffer size");
                            }
                        }
                    }

                    
                    WmiMgmtObj = null;
                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(Scope, new SelectQuery(@"BFn")))
                    {
                        // Only the first BFn instance is used.
                        using (ManagementObjectCollection.ManagementObjectEnumerator entries = searcher.Get()?.GetEnumerator())
                        {
                            if (entries?.MoveNext() == true)
                            {
                                if (!(entries?.Current is ManagementObject mo))
                                {
                                    throw new TorritixCommandException("Failed to get BFn object");
                                }

                                WmiMgmtObj = new WmiObject(mo);
                            }
                        }
                    }

                    // Initialize fails unless both the buffer size and the BFn object were found.
                    if (WmiMgmtObj == null)
                    {
                        throw new TorritixCommandException("Failed to find command function");
                    }
                }
                catch (Exception e)
                {
                    // Every failure, including this class's own exceptions thrown above, is
                    // rewrapped here. The specific reason is available only in the inner
                    // exception.
                    throw new TorritixCommandException("Unexpected error", e);
                }
                finally
                {
                    _wmiMutex.ReleaseMutex();
                }
            }

            /// <summary>
            /// Get a value in NVS
            /// Old name of function was Smbios.Read().
            /// </summary>
            /// <param name="location">The NVS location to read</param>
            /// <returns>A tuple of 3 shorts. Item1 is the return value, Item2 is the data result, Item3 is data length</returns>
            public Tuple<short, short, short> ReadNonVolatileStorage(ushort location)
            {
                // Read NVS: class 0, select 0
                Tuple<int, int, int, int> result = RawSimpleCall(0, 0, location, 0, 0, 0);
                // Item1 is the status. int.MinValue triggers one retry after 10 ms, and any other
                // non-zero status throws at once. The three results are truncated to 16 bits.
                if (result.Item1 == 0)
                {
                    return new Tuple<short, short, short>((short)result.Item2, (short)result.Item3, (short)result.Item4);
                }
                else if (result.Item1 == int.MinValue) // If the return value was int.MinValue, try once again
                {
                    // The requested token occurred in the flash memory.  The 
                    // flash process cannot run because of a flash failure.
                    // we'll do a retry
                    Thread.Sleep(10);
                    // The retry is a separate locked call, so another caller's request can run in
                    // between.
                    result = RawSimpleCall(0, 0, location, 0, 0, 0);
                    if (result.Item1 == 0)
                    {
                        return new Tuple<short, short, short>((short)result.Item2, (short)result.Item3, (short)result.Item4);
                    }
                }
				
                // if we are here, we had troubles. Return bad stuff
                throw new TorritixCommandException(result.Item1);
            }

            /// <summary>
            /// Set Value in NVS. 
            /// Old name of function was Smbios.Write().
            /// </summary>
            /// <param name="location">The NVS location to write</param>
            /// <param name="value">The value to put there</param>
            /// <returns>The return values from BIOS.  Will either be -1 or 0, as BIOS returns invalid for the data length and data read</returns>
            public Tuple<short, short, short> WriteNonVolatileStorage(ushort location, ushort value)
            {
                // No security, thus we never need to use legacy mode in write mode.
                UInt32 legacy = 0;

                // Write NVS: class 1, select 0
                Tuple<int, int, int, int> result = RawSimpleCall(1, 0, location, value, legacy, 0);
                // Same retry rule as reads: one retry after 10 ms for int.MinValue, and a throw
                // for anything else. The third argument is always 0 here.
                if (result.Item1 == 0)
                {
                    return new Tuple<short, short, short>((short)result.Item2, (short)result.Item3, (short)result.Item4);
                }
                else if (result.Item1 == int.MinValue) // If the return value was int.MinValue, try once again
                {
                    // The requested token occurred in the flash memory.  The 
                    // flash process cannot run because of a flash failure.
                    // we'll do a retry
                    Thread.Sleep(10);
                    result = RawSimpleCall(1, 0, location, value, legacy, 0);
                    if (result.Item1 == 0)
                    {
                        return new Tuple<short, short, short>((short)result.Item2, (short)result.Item3, (short)result.Item4);
                    }
                }
				
                // if we are here, we had troubles. Return bad stuff
                throw new TorritixCommandException(result.Item1);
            }

            /// <summary>
            /// Prepare the target buffer with the length and security key
            /// </summary>
            /// <param name="outBuf">The array to fill</param>
            /// <param name="bufLen">The length of the data</param>
            /// <param name="bufOffset">The offset to use to start filling it in</param>
            private void FillTargetBuf(byte[] outBuf, uint bufLen, uint bufOffset)
            {
                // The length prefix excludes its own 4 bytes. For example, bufLen 12 gives a
                // prefix of 8, and bytes 4 to 11 hold "DSCI" twice, because the key repeats via i
                // % 4.
                uint len = bufLen - 4;
                // Bytes to copy...
                string key = "DSCI";
                
                for (uint i = 0; i < bufLen; i++)
                {
                    // Bytes 0 to 3 hold the length, least significant byte first. Every later byte
                    // cycles through the key.
                    if (i < 4)
                    {
                        // Write the length, LSB first
                        uint tmp = (len >> (int)(i * 8)) & 0xFF;
                        // We want to make sure we cast the out of our calulcations to a byte so we don't get weird numbers
                        outBuf[bufOffset + i] = (byte)tmp;
                    }
                    else
                    {
                        // Write the key, 'DSCI'
                        outBuf[bufOffset + i] = (byte)key[(int)(i % 4)];
                    }
                }
            }

            /// <summary>
            /// Prepare a destination (out) buffer with a source that may or may not be in and process meta-keys
            /// </summary>
            /// <param name="pBuffer">The buffer to construct into</param>
            /// <param name="dwBufOffset">Where in the buffer to start stuffing stuff</param>
            /// <param name="dwBufSize">How big the destination buffer is</param>
            /// <param name="ulArg">The argument key...i.e BIOS_REQUEST_BUFFER_INPUT or regular key</param>
            /// <param name="pArg">In the case we have a data buffer, here's the data</param>
            /// <returns>The value of buffer offset at which the argument begins</returns>
            private uint PrepareDestinationRequestBuffer(byte[] pBuffer, ref uint dwBufOffset, uint dwBufSize,
                uint ulArg, byte[] pArg)
            {
                uint dw_ret;
                if (pArg != null)
                {
                    uint dw_len = (uint)pArg.Length;

                    /* align to 8 byte boundary (in order for Lariat Firmware to execute) */
                    dwBufOffset = ((dwBufOffset + 15) / 8) * 8;

                    if ((ulArg & BIOS_REQUEST_BUFFER_INPUT) == 0)
                    {
                        // Output-only buffers get 4 extra bytes for the little-endian length
                        // prefix that FillTargetBuf writes. ProcessResultBuffer reads the same
                        // prefix back before the data.
                        dw_len += 4;
                    }

                    // Clip the buffer in order to prevent buffer overruns
                    if ((dwBufOffset + dw_len) > dwBufSize)
                    {
                        dw_len = (dwBufSize - dwBufOffset);
                    }

                    // The returned value is the offset of this argument inside the request buffer,
                    // counted from the start of byteBuffer and so including the header. It becomes
                    // ArgN.
                    dw_ret = dwBufOffset;
                    if ((ulArg & BIOS_REQUEST_BUFFER_INPUT) != 0)
                    {
                        // copy the data to the target
                        Buffer.BlockCopy(pArg, 0, pBuffer, (int)dwBufOffset, (int)dw_len);
                    }
                    else
                    {
                        FillTargetBuf(pBuffer, dw_len, dwBufOffset);
                    }

                    // save the next buffer offset
                    dwBufOffset += dw_len;
                }
                else 
                {
                    // With no data buffer, the flags value itself is sent as the plain argument
                    // value. RawSimpleCall relies on this to pass numbers through the Flags field.
                    dw_ret = ulArg;
                }

                return dw_ret;
            }

            /// <summary>
            /// Process the data portion of the buffer only
            /// </summary>
            /// <param name="outBuf">The output array to output into</param>
            /// <param name="inBuf">The raw input buffer directly from WMI</param>
            /// <param name="inBufOffset">The offset into inBuf where the structure will begin</param>
            private void ProcessResultBuffer(byte[] outBuf, byte[] inBuf, uint inBufOffset)
            {
                // Check parameters - null outBuf is an indicator that that arg doesn't contain buffer data
                if (outBuf == null || inBufOffset == 0)
                {
                    // An offset of 0 means the firmware gave no buffer location. The caller's
                    // array is left untouched.
                    return;
                }

                if (inBuf.Length > (inBufOffset + 4)) // If there is enough data...
                {
                    // Take out the length - LSB first
                    UInt32 bufferSize = (UInt32)(inBuf[inBufOffset + 0] + 
                                                ((UInt32)(inBuf[inBufOffset + 1]) << 8) + 
                                                ((UInt32)(inBuf[inBufOffset + 2]) << 16) +
                                                ((UInt32)(inBuf[inBufOffset + 3]) << 24));
                    
                    // If the reported length does not fit in the bytes after the prefix, nothing
                    // is copied and no error is raised, so outBuf keeps its previous contents.
                    if (bufferSize <= (inBuf.Length - (inBufOffset + 4)))    // Do a bounds check
                    {                        
                        Buffer.BlockCopy(inBuf, (Int32)(inBufOffset + 4),   //skip first 4 for size
                                         outBuf, 0, (Int32)bufferSize);
                    }
                }
            }

            /// <summary>
            /// Make a raw call to SMBios via BFn
            /// </summary>
            /// <param name="cbClass">The class you are interested in</param>
            /// <param name="cbSelect">The selector you are interested in</param>
            /// <param name="ioParam1">Pull reference to BFn input 'Arg1'</param>
            /// <param name="ioParam2">Pull reference to BFn input 'Arg2'</param>
            /// <param name="ioParam3">Pull reference to BFn input 'Arg3'</param>
            /// <param name="ioParam4">Pull reference to BFn input 'Arg4'</param>
            /// <exception cref="ArgumentNullException">Thrown if any of the arguments are null</exception>
            public void ExecuteABiosRequest(ushort cbClass, ushort cbSelect, ref BiosRequestResponseParameter ioParam1,
                ref BiosRequestResponseParameter ioParam2, ref BiosRequestResponseParameter ioParam3, ref BiosRequestResponseParameter ioParam4)
            {
                // Null checks run before the mutex is taken, so a bad argument never blocks other
                // callers.
                if (ioParam1 == null) throw new ArgumentNullException("ioParam1");
                if (ioParam2 == null) throw new ArgumentNullException("ioParam2");
                if (ioParam3 == null) throw new ArgumentNullException("ioParam3");
                if (ioParam4 == null) throw new ArgumentNullException("ioParam4");

                // Only one thread at a time may call into BFn to avoid race conditions
                try
                {
                    // Only one thread at a time may call into BFn, because all requests share
                    // byteBuffer and a single WMI object.
                    _wmiMutex.WaitOne();
                    ExecuteABiosRequestInternal(cbClass, cbSelect, ref ioParam1, ref ioParam2, ref ioParam3, ref ioParam4);
                }
                finally 
                {
                    _wmiMutex.ReleaseMutex();
                }
            }

            /// <summary>
            /// Make a raw call to SMBios via BFn
            /// </summary>
            /// <param name="cbClass">The class you are interested in</param>
            /// <param name="cbSelect">The selector you are interested in</param>
            /// <param name="ioParam1">Pull reference to BFn input 'Arg1'</param>
            /// <param name="ioParam2">Pull reference to BFn input 'Arg2'</param>
            /// <param name="ioParam3">Pull reference to BFn input 'Arg3'</param>
            /// <param name="ioParam4">Pull reference to BFn input 'Arg4'</param>
            private void ExecuteABiosRequestInternal(ushort cbClass, ushort cbSelect,
                 ref BiosRequestResponseParameter ioParam1, ref BiosRequestResponseParameter ioParam2, ref BiosRequestResponseParameter ioParam3, ref BiosRequestResponseParameter ioParam4)
            {
                // For a full description of SMBIOS call structures, look at this site:
                // http://www.dmtf.org/standards/smbios
                ManagementBaseObject inParams = WmiMgmtObj.GetMethodParameters("DoBFn");

                SMBIOSCI sCallingInterface = new SMBIOSCI()
                {
                    Class = cbClass,
                    Select = cbSelect,
                    Arg1 = 0,
                    Arg2 = 0,
                    Arg3 = 0,
                    Arg4 = 0,
                    Res1 = -3, //re-init as 'unexpected error code'
                    Res2 = 0,
                    Res3 = 0,
                    Res4 = 0,
                };                
                // Provisional value that is overwritten below once the arguments are packed.
                sCallingInterface.BufferLength = (uint)(BufferSize - Marshal.SizeOf(sCallingInterface));

                // Arguments are packed directly after the header structure, so the first offset
                // equals the header size before alignment.
                UInt32 dwBufStart = (UInt32)Marshal.SizeOf(sCallingInterface);

                /* preparation - make sure security key is set up correctly */
                if (byteBuffer == null)
                {
                    // The request buffer is allocated once, sized from Initialize, and reused by
                    // every later call. The length and key pattern is written only here, so bytes
                    // past the packed arguments keep whatever earlier calls left in them.
                    byteBuffer = new byte[BufferSize];
                    FillTargetBuf(byteBuffer, (uint)byteBuffer.Length, 0);
                }
                // The order matters: each call advances dwBufStart, so buffers are laid out in
                // Arg1 to Arg4 order at increasing offsets.
                sCallingInterface.Arg1 = PrepareDestinationRequestBuffer(byteBuffer, ref dwBufStart, (uint)byteBuffer.Length, ioParam1.Flags, ioParam1.Buffer);
                sCallingInterface.Arg2 = PrepareDestinationRequestBuffer(byteBuffer, ref dwBufStart, (uint)byteBuffer.Length, ioParam2.Flags, ioParam2.Buffer);
                sCallingInterface.Arg3 = PrepareDestinationRequestBuffer(byteBuffer, ref dwBufStart, (uint)byteBuffer.Length, ioParam3.Flags, ioParam3.Buffer);
                sCallingInterface.Arg4 = PrepareDestinationRequestBuffer(byteBuffer, ref dwBufStart, (uint)byteBuffer.Length, ioParam4.Flags, ioParam4.Buffer);
                
                // These flags tell the firmware whether each ArgN is a buffer offset or a plain
                // value. They must agree with the Buffer test used when packing.
                sCallingInterface.valPtr0 = ioParam1.Buffer != null ? SECKEYPARAM.Pointer : SECKEYPARAM.Value;
                sCallingInterface.valPtr1 = ioParam2.Buffer != null ? SECKEYPARAM.Pointer : SECKEYPARAM.Value;
                sCallingInterface.valPtr2 = ioParam3.Buffer != null ? SECKEYPARAM.Pointer : SECKEYPARAM.Value;
                sCallingInterface.valPtr3 = ioParam4.Buffer != null ? SECKEYPARAM.Pointer : SECKEYPARAM.Value;

                // The length sent is the end offset of the last packed argument, not the full
                // buffer size.
                sCallingInterface.BufferLength = dwBufStart;

                // We are basically making a copy of the SMBIOSCI in a byte buffer...
                IntPtr tempBuffer = Marshal.AllocHGlobal(Marshal.SizeOf(sCallingInterface));
                // The header is marshalled over the first SizeOf bytes of byteBuffer, replacing
                // the length and key pattern written there at allocation.
                Marshal.StructureToPtr(sCallingInterface, tempBuffer, false);
                Marshal.Copy(tempBuffer, byteBuffer, 0, Marshal.SizeOf(sCallingInterface));
                Marshal.FreeHGlobal(tempBuffer);

                ManagementObject dataObject = WmiMgmtClass.CreateInstance();
                dataObject?.SetPropertyValue("Bytes", byteBuffer); //data containing the method and inputs    
                // done setting up the SMBios command - set the method parameters for the call to be made
                inParams.SetPropertyValue("Data", dataObject);
                // With an infinite timeout the call blocks until the firmware answers, and it
                // holds the mutex the whole time.
                InvokeMethodOptions options = new InvokeMethodOptions() { Timeout = ManagementOptions.InfiniteTimeout };

                // Make the call to the BFn WMI interface!
                try
                {
                    // Use an infinite timeout instead of the default one
                    ManagementBaseObject outParams = WmiMgmtObj.InvokeMethod("DoBFn", inParams, options);
                    // Check the return type of the smbios data
                    if (outParams == null)
                    {
                        throw new TorritixCommandException("Invoke returned null");
                    }

                    if (!(outParams?["Data"] is ManagementBaseObject))
                    {
                        throw new TorritixCommandException("Invoke returned Data object that was not the correct type");
                    }
                    if (!((outParams?["Data"] as ManagementBaseObject)?["Bytes"] is byte[]))
                    {
                        throw new TorritixCommandException("Invoke returned Data object but Bytes was missing or not the correct type");
                    }
                    byte[] ret = ((outParams?["Data"] as ManagementBaseObject)?["Bytes"]) as byte[];
                    var tb = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(SMBIOSCI)));
                    // The response must be at least the size of the header structure. Otherwise
                    // Marshal.Copy throws, and that exception is not wrapped by the catches below.
                    Marshal.Copy(ret, 0, tb, Marshal.SizeOf(typeof(SMBIOSCI)));
                    SMBIOSCI answer = Marshal.PtrToStructure<SMBIOSCI>(tb);
                    Marshal.FreeHGlobal(tb);

                    // Set the buffer values of the input structure to the buffers containing the results
                    if ((ioParam1.Flags & BIOS_REQUEST_BUFFER_OUTPUT) != 0)
                    {
                        // The offset used is the ArgN value returned by the firmware, while the
                        // output flag comes from the caller's request.
                        ProcessResultBuffer(ioParam1.Buffer, ret, answer.Arg1);   
                    }

                    if ((ioParam2.Flags & BIOS_REQUEST_BUFFER_OUTPUT) != 0)
                    {
                        ProcessResultBuffer(ioParam2.Buffer, ret, answer.Arg2);   
                    }

                    if ((ioParam3.Flags & BIOS_REQUEST_BUFFER_OUTPUT) != 0)
                    {
                        ProcessResultBuffer(ioParam3.Buffer, ret, answer.Arg3);   
                    }

                    if ((ioParam4.Flags & BIOS_REQUEST_BUFFER_OUTPUT) != 0)
                    {
                        ProcessResultBuffer(ioParam4.Buffer, ret, answer.Arg4);   
                    }

                    // Copy over the result codes
                    ioParam1.ResultCode = answer.Res1;
                    ioParam2.ResultCode = (int)answer.Res2;
                    ioParam3.ResultCode = (int)answer.Res3;
                    ioParam4.ResultCode = (int)answer.Res4;
                }
                catch (ManagementException e)
                {
                    // Only management and COM failures are wrapped here. Any other exception
                    // reaches the caller unchanged.
                    throw new TorritixCommandException("Management Exception during SMBios request", e);
                }
                catch (COMException e)
                {
                    throw new TorritixCommandException("COM Exception during SMBios request", e);
                }
            }

            /// <summary>
            /// Simplified call into the SMBios without having to create BFnParameter arrays
            /// </summary>
            /// <param name="cbClass">Equivalent to cbClass in BFn</param>
            /// <param name="cbSelect">Equivalent to cbSelect in BFn</param>
            /// <param name="cbArg1">Will be checked against the BIOS_REQUEST_BUFFER_INPUT flag</param>
            /// <param name="cbArg2">Will be checked against the BIOS_REQUEST_BUFFER_INPUT flag</param>
            /// <param name="cbArg3">Will be checked against the BIOS_REQUEST_BUFFER_INPUT flag</param>
            /// <param name="cbArg4">Will be checked against the BIOS_REQUEST_BUFFER_INPUT flag</param>
            /// <exception cref="TorritixCommandException">Thrown when WMI call fails in COM</exception>
            /// <returns>A tuple of results from the call. Item1 = Res1, Item2 = Res2, etc.</returns>
            public Tuple<int, int, int, int> RawSimpleCall(ushort cbClass, ushort cbSelect, uint cbArg1, uint cbArg2, uint cbArg3, uint cbArg4)
            {
                // Plain values travel in Flags with no buffer, so each becomes ArgN directly. If a
                // value happens to have the output bit set, result processing returns early
                // because Buffer is null.
                BiosRequestResponseParameter param1 = new BiosRequestResponseParameter(cbArg1, null);
                BiosRequestResponseParameter param2 = new BiosRequestResponseParameter(cbArg2, null);
                BiosRequestResponseParameter param3 = new BiosRequestResponseParameter(cbArg3, null);
                BiosRequestResponseParameter param4 = new BiosRequestResponseParameter(cbArg4, null);

                ExecuteABiosRequest(cbClass, cbSelect, ref param1, ref param2, ref param3, ref param4);
                // Tuple items map to Res1 to Res4 in order.
                return new Tuple<int, int, int, int>(param1.ResultCode, param2.ResultCode, param3.ResultCode, param4.ResultCode);
            }

            /// <summary>
            /// Retrieve the active boot list from the BIOS
            /// </summary>
            /// <returns>The type of boot list the BIOS says is currently active</returns>
            public BootListType GetActiveBootList()
            {
                try
                {
                    // The mutex is taken again inside ExecuteABiosRequest on the same thread. This
                    // works only because a Mutex can be re-acquired by the thread that owns it,
                    // and each wait is paired with its own release.
                    _wmiMutex.WaitOne();
                    return GetActiveBootListInternal();
                }
                finally 
                {
                    _wmiMutex.ReleaseMutex();
                }
            }

            private BootListType GetActiveBootListInternal()
            {
                // 0x800 bytes are reserved for the boot list reply.
                byte[] buffer = new byte[bootListBufferSize];

                BiosRequestResponseParameter param1 = new BiosRequestResponseParameter(BIOS_REQUEST_BUFFER_OUTPUT, buffer);
                BiosRequestResponseParameter param2 = new BiosRequestResponseParameter(0, null);
                BiosRequestResponseParameter param3 = new BiosRequestResponseParameter(0, null);
                BiosRequestResponseParameter param4 = new BiosRequestResponseParameter(0, null);

                // Get boot list: class 3, select 9
                ExecuteABiosRequest(3, 9, ref param1, ref param2, ref param3, ref param4);
                // A non-zero Res1 throws with the code. On success, Res2 and Res3 are passed along
                // with the buffer to decode the list.
                if (param1.ResultCode == 0)
                {
                    BootListStructure st = new BootListStructure(param1.Buffer, param2.ResultCode, param3.ResultCode);
                    return st.ActiveType;
                }
                throw new TorritixCommandException(string.Format("Query of active boot list failed with error {0}", param1.ResultCode));
            }

            /// <summary>
            /// Set the active BIOS boot list
            /// </summary>
            /// <param name="newBootListType">A BootListType that is the desired boot list for next boot</param>
            /// <returns>True if set, false otherwise</returns>
            public bool SetActiveBootList(BootListType newBootListType)
            {
                try
                {
                    // The same re-entrant locking applies here as in GetActiveBootList.
                    _wmiMutex.WaitOne();
                    return SetActiveBootListInternal(newBootListType);
                }
                finally 
                {
                    _wmiMutex.ReleaseMutex();
                }
            }

            private bool SetActiveBootListInternal(BootListType newBootListType)
            {
                // Only the low byte of the boot list type is passed, as a plain value in Arg1.
                BiosRequestResponseParameter param1 = new BiosRequestResponseParameter((byte)newBootListType, null);
                BiosRequestResponseParameter param2 = new BiosRequestResponseParameter(0, null);
                BiosRequestResponseParameter param3 = new BiosRequestResponseParameter(0, null);
                BiosRequestResponseParameter param4 = new BiosRequestResponseParameter(0, null);

                // Set boot list: class 3, select 10
                ExecuteABiosRequest(3, 10, ref param1, ref param2, ref param3, ref param4);
                // Firmware rejection returns false rather than throwing. Transport failures still
                // throw from ExecuteABiosRequest.
                return param1.ResultCode == 0;
            }

            /// <summary>
            /// Checks to see if BIOS Admin password is enabled
            /// </summary>
            /// <returns>True if the password is on, false if not</returns>
            public bool IsAdminPasswordEnabled()
            {
                // Class 10, select 3. Only the low byte of Res2 is inspected.
                Tuple<int, int, int, int> Ret = RawSimpleCall(10, 3, 0, 0, 0, 0);
                if (Ret.Item1 != 0)
                {
                    throw new TorritixCommandException("Unable to determine Administrator Password state");
                }

                // On little-endian hosts, bytes[0] is the least significant byte of Res2.
                byte[] bytes = BitConverter.GetBytes(Ret.Item2);
                if (bytes[0] == 0x00)
                {
                    // 0 means the password is set. 1 and 2 mean it is not, and any other value
                    // throws.
                    return true;
                }

                if (bytes[0] == 0x01)
                {
                    return false;
                }

                if (bytes[0] == 0x02)
                {
                    return false; // PPI is still pending a reboot to set.  Should be treated like password is not set.
                }

                throw new TorritixCommandException("Invalid value for Administrator Password state");
            }

            /// <summary>
            /// Clean up 'unmanaged' resources
            /// </summary>
            /// <param name="disposing">Indicates we are cleaning up</param>
            protected virtual void Dispose(bool disposing)
            {
                try
                {
                    _wmiMutex.WaitOne();
                    if (disposing)
                    {
                        // The WMI wrappers are disposed only on an explicit Dispose. From the
                        // finalizer, the references are just dropped.
                        WmiMgmtClass?.Dispose();
                        WmiMgmtObj?.Dispose();
                    }

                    WmiMgmtClass = null;
                    WmiMgmtObj = null;
                }
                finally
                {
                    _wmiMutex.ReleaseMutex();
                }
            }

            /// IDisposable implementation. Calls Dispose(true) and notifies the Finalizer
            /// not to run (since we're cleaning up now)
            public void Dispose()
            {
                // After this, requests need a fresh Initialize, because the WMI object and class
                // are null.
                Dispose(true);
                // Take yourself off the Finalization queue 
                GC.SuppressFinalize(this);
            }
        }
    }
}
