using System;
using Torritix.TrustedDevice.SMBiosTableLib.SmbiosStrategy;
#pragma warning disable 1591
namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
    /// <summary>
    /// StandardReturnCodes are the standard return codes for the Torritix DAT and Torritix SMBios token and eDiag interfaces
    /// </summary>
    public enum StandardReturnCodes
    {
        /// <summary>
        /// success
        /// </summary>
        Success = 0,
        /// <summary>
        /// optional success state 1 (currently unused)
        /// </summary>
        OptionalSuccess1 = 1,
        /// <summary>
        /// optional success state 2 (currently used to indicate no more updates available in DAT)
        /// </summary>
        OptionalSuccess2 = 2,
        /// <summary>
        /// generic error
        /// </summary>
        Error = -1,
        /// <summary>
        /// invalid class/select
        /// </summary>
        NotSupported = -2,
        /// <summary>
        /// reserved for future use - digital signature verification failure
        /// </summary>
        FunctionDidNotExecute = -3, // reserved for future use - digital signature verification failure
        /// <summary>
        /// bad command syntax
        /// </summary>
        OutputBufferNotProperlyFormatted = -5,
        /// <summary>
        /// out buffer too small
        /// </summary>
        OutputBufferNotLargeEnough = -6,
        /// <summary>
        /// invalid security key
        /// </summary>
        InvalidSecurityKey = -7,

        /// <summary>
        /// ABIOS might be busy for a while due to a mode switch or boot event.
        /// </summary>
        BusyTryLater = unchecked((int)0x80000000),// return value when bios is busy (mode pending)
    }

    /// <summary>
    /// Interface for raw Torritix commands
    /// </summary>
    public interface ITorritixRawCommand : IDisposable
    {
        /// <summary>
        /// Initialize the interface to the Torritix command driver
        /// </summary>
        void Initialize();

        /// <summary>
        /// Read the 'location' non-volatile byte from the extended bios area.
        /// </summary>
        /// <param name="location">non-volatile location value</param>
        Tuple<short, short, short> ReadNonVolatileStorage(ushort location);

        /// <summary>
        /// Modify a location in non-volatile storage
        /// </summary>
        /// <param name="location">location to write</param>
        /// <param name="value">value to write</param>
        Tuple<short, short, short> WriteNonVolatileStorage(ushort location, ushort value);

        /// <summary>
        /// This method can be called to execute an ABIOS request on the Torritix command driver
        /// </summary>
        /// <param name="cbClass">The ABIOS class</param>
        /// <param name="cbSelect">The ABIOS select</param>
        /// <param name="ioParam1">(IN/OUT) parameter 1</param>
        /// <param name="ioParam2">(IN/OUT) parameter 2</param>
        /// <param name="ioParam3">(IN/OUT) parameter 3</param>
        /// <param name="ioParam4">(IN/OUT) parameter 4</param>
        void ExecuteABiosRequest(ushort cbClass, ushort cbSelect, ref BiosRequestResponseParameter ioParam1, ref BiosRequestResponseParameter ioParam2, ref BiosRequestResponseParameter ioParam3, ref BiosRequestResponseParameter ioParam4);

        /// <summary>
        /// Called to retrieve the active boot list type info from the Torritix command driver, if any
        /// </summary>
        BootListType GetActiveBootList();

        /// <summary>
        /// Called to set the active boot list type info via the Torritix command driver, if any
        /// </summary>
        /// <param name="newBootListType">BootListType to activate</param>
        /// <returns>true if success</returns>
        bool SetActiveBootList(BootListType newBootListType);

        /// <summary>
        /// Called to determine whether an Admin password is enabled
        /// </summary>
        /// <returns>true if admin password enabled, false if not</returns>
        bool IsAdminPasswordEnabled();
    }

    /// <summary>
    /// Specifies the type of SMBIOS Security Key parameters used for privileged access to Torritix commands
    /// </summary>
    public enum SECKEYPARAM : byte
    {
        /// <summary>
        /// Indicates key is a "Value" type
        /// </summary>
        Value = 0,

        /// <summary>
        /// Indicates key is a "pointer" type
        /// </summary>
        Pointer = 1,
    };
}
