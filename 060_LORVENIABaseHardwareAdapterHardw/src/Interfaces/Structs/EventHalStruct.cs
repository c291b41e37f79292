/*
 * Holds one hardware event as a value type whose text and byte fields have fixed sizes, so it can
 * be marshalled to and from unmanaged memory.
 */
using System;
using System.Runtime.InteropServices;

namespace LORVENIA.Base.HardwareAdapter.HardwareAbstractionLayer.Interfaces.Structs
{
    [Serializable()]
    public struct EventHalStruct
    {
        #region Public Fields

        public UInt32 EreignisTyp;

        public UInt32 EreignisSubTyp;

        public UInt32 BusNr;

        public UInt32 ModulAdresse;

        public UInt32 PortNr;

        /// <summary>
        /// Marshalled inline as a fixed 50-character buffer, so longer values are truncated.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 50)]
        public string IdentMedium;

        /// <summary>
        /// Marshalled inline as ten bytes.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 10)]
        public byte[] CsnHex;

        #endregion Public Fields
    }
}
