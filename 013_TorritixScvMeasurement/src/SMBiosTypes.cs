/*
 * Maps the formatted area of raw SMBIOS records onto byte-packed classes whose fields follow the
 * record's byte order. Each type's static Load hands the record bytes to SMBiosRecord.Load, which
 * copies exactly the class's marshalled size into unmanaged memory and marshals it into a new
 * instance. Bytes past that size are ignored. Under the SMBIOS standard, the byte-valued text
 * properties such as Manufacturer are indexes into the strings that follow the formatted area, not
 * the text itself.
 */
using System;
using System.Runtime.InteropServices;

namespace Torritix.Scv.Measurement
{
    /// <summary>
    /// Copies the formatted part of an SMBIOS record into a packed class (see Type17MemoryInformation); null when
    /// the record is shorter than the class.
    /// </summary>
    internal static class SMBiosRecord
    {
        /// <summary>
        /// T must be a class with sequential, Pack = 1 layout, so that Marshal.SizeOf equals the
        /// record's byte count; Type2BaseBoardInformation, for example, needs 8 bytes and a 6-byte
        /// record gives null.
        /// </summary>
        internal static T Load<T>(byte[] bytes) where T : class
        {
            var size = Marshal.SizeOf<T>();
            // A null or short record returns null rather than throwing, so every Load caller has
            // to check the result.
            if (bytes == null || bytes.Length < size)
            {
                return null;
            }

            // PtrToStructure reads only from unmanaged memory, so the managed bytes go through a
            // temporary native buffer.
            var memory = Marshal.AllocHGlobal(size);
            try
            {
                // Only the first size bytes are copied; later fields and the string set after the
                // formatted area are dropped.
                Marshal.Copy(bytes, 0, memory, size);
                return Marshal.PtrToStructure<T>(memory);
            }
            finally
            {
                // Freed in finally, so the buffer is released even when marshalling throws.
                Marshal.FreeHGlobal(memory);
            }
        }
    }

    /// <summary>
    /// SMBIOS type 1, system information (SMBIOS 2.4 layout).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Type1SystemInformation
    {
        private readonly byte _type;
        private readonly byte _length;
        private readonly ushort _handle;
        private readonly byte _manufacturer;
        private readonly byte _productName;
        private readonly byte _version;
        private readonly byte _serialNumber;
        /// <summary>
        /// The 16-byte UUID is marshalled inline as a fixed array; without SizeConst the packed
        /// layout would not match the record.
        /// </summary>
        [MarshalAs(UnmanagedType.ByValArray, SizeConst = 16)]
        private readonly byte[] _uuid;
        private readonly byte _wakeUpType;
        private readonly byte _skuNumber;
        private readonly byte _family;

        public byte Type => _type;
        public byte Manufacturer => _manufacturer;
        public byte ProductName => _productName;
        public byte Version => _version;
        public byte SerialNumber => _serialNumber;
        /// <summary>
        /// Guid(byte[]) reads the first three UUID fields little-endian, so the string form follows
        /// the byte order in which those fields are stored.
        /// </summary>
        public Guid Uuid => new Guid(_uuid);
        public byte SkuNumber => _skuNumber;
        public byte Family => _family;

        /// <summary>
        /// Needs at least 27 bytes: 4 header bytes, 4 string indexes, 16 UUID bytes and 3 trailing
        /// bytes.
        /// </summary>
        public static Type1SystemInformation Load(byte[] bytes) => SMBiosRecord.Load<Type1SystemInformation>(bytes);
    }

    /// <summary>
    /// SMBIOS type 2, baseboard information.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Type2BaseBoardInformation
    {
        private readonly byte _type;
        private readonly byte _length;
        private readonly ushort _handle;
        private readonly byte _manufacturer;
        private readonly byte _product;
        private readonly byte _version;
        private readonly byte _serialNumber;

        public byte Type => _type;
        public byte Manufacturer => _manufacturer;
        public byte Product => _product;
        public byte Version => _version;
        public byte SerialNumber => _serialNumber;

        /// <summary>
        /// Needs at least 8 bytes: the 4-byte header plus four string indexes.
        /// </summary>
        public static Type2BaseBoardInformation Load(byte[] bytes) => SMBiosRecord.Load<Type2BaseBoardInformation>(bytes);
    }

    /// <summary>
    /// SMBIOS type 4, processor information (SMBIOS 2.0 layout: up to the current speed).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    public class Type4CpuInformation
    {
        private readonly byte _type;
        private readonly byte _length;
        private readonly ushort _handle;
        private readonly byte _socketDesignation;
        private readonly byte _processorType;
        private readonly byte _processorFamily;
        private readonly byte _processorManufacturer;
        /// <summary>
        /// The 8-byte processor ID is read as one unsigned value in the machine's byte order.
        /// </summary>
        private readonly ulong _processorId;
        private readonly byte _processorVersion;
        private readonly byte _voltage;
        private readonly ushort _externalClock;
        private readonly ushort _maxSpeed;
        private readonly ushort _currentSpeed;

        public byte Type => _type;
        public byte ProcessorFamily => _processorFamily;
        public byte ProcessorManufacturer => _processorManufacturer;
        public ulong ProcessorId => _processorId;
        public byte ProcessorVersion => _processorVersion;

        /// <summary>
        /// Needs at least 24 bytes, through the 2-byte current speed field.
        /// </summary>
        public static Type4CpuInformation Load(byte[] bytes) => SMBiosRecord.Load<Type4CpuInformation>(bytes);
    }
}
