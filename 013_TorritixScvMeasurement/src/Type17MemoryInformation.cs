/*
 * Maps the fixed-length part of one SMBios type 17 record, which SMBiosEnumerator turns into a
 * memory component. Load copies the record's leading bytes into unmanaged memory and marshals them
 * onto this class, and the read-only properties expose the result. The fields' declaration order
 * and one-byte packing set the layout, so each field lands at the byte offset where its value sits
 * in the record. Manufacturer, SerialNumber, AssetTag and PartNumber hold string numbers, not
 * text; the enumerator looks them up in the strings that follow the record.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace Torritix.Scv.Measurement
{
    [StructLayout(LayoutKind.Sequential, Pack = 1)]
    [DataContract]
    public class Type17MemoryInformation
    {
        public byte Type
        {
            get { return _type; }
        }

        public byte ObjLength
        {
            get { return _length; }
        }

        public ushort Handle
        {
            get { return _handle; }
        }

        public ushort PhysicalMemoryArrayHandle
        {
            get { return _physicalMemoryArrayHandle; }
        }

        public ushort MemoryErrorInformationHandle
        {
            get { return _memoryErrorInformationHandle; }
        }

        public ushort TotalWidth
        {
            get { return _totalWidth; }
        }

        public ushort DataWidth
        {
            get { return _dataWidth; }
        }

        public ushort Size
        {
            get { return _size; }
        }

        public byte FormFactor
        {
            get { return _formFactor; }
        }

        public byte DeviceSet
        {
            get { return _deviceSet; }
        }

        public byte DeviceLocator
        {
            get { return _deviceLocator; }
        }

        public byte BankLocator
        {
            get { return _bankLocator; }
        }

        public byte MemoryType
        {
            get { return _memoryType; }
        }

        public ushort TypeDetail
        {
            get { return _typeDetail; }
        }

        public ushort Speed
        {
            get { return _speed; }
        }

        public byte Manufacturer
        {
            get { return _manufacturer; }
        }

        public byte SerialNumber
        {
            get { return _serialNumber; }
        }

        public byte AssetTag
        {
            get { return _assetTag; }
        }

        public byte PartNumber
        {
            get { return _partNumber; }
        }

        public byte Attributes
        {
            get { return _attributes; }
        }

        public uint ExtendedSize
        {
            get { return _extendedSize; }
        }

        public ushort ConfiguredMemorySpeed
        {
            get { return _configuredMemorySpeed; }
        }

        /// <summary>
        /// Declaration order is the byte layout: with Pack = 1 there is no padding, so the fields
        /// span 34 bytes, e.g. _manufacturer at offset 23 and _extendedSize at offsets 28 to 31.
        /// Reordering, adding or resizing a field shifts every value after it.
        /// </summary>
        private readonly byte _type;
        private readonly byte _length;
        private readonly ushort _handle;
        private readonly ushort _physicalMemoryArrayHandle;
        private readonly ushort _memoryErrorInformationHandle;
        private readonly ushort _totalWidth;
        private readonly ushort _dataWidth;
        private readonly ushort _size;
        private readonly byte _formFactor;
        private readonly byte _deviceSet;
        private readonly byte _deviceLocator;
        private readonly byte _bankLocator;
        private readonly byte _memoryType;
        private readonly ushort _typeDetail;
        private readonly ushort _speed;
        private readonly byte _manufacturer;
        private readonly byte _serialNumber;
        private readonly byte _assetTag;
        private readonly byte _partNumber;
        private readonly byte _attributes;
        private readonly uint _extendedSize;
        private readonly ushort _configuredMemorySpeed;

        /// <summary>
        /// Returns null when bytes is null, shorter than the marshalled size, or the copy or
        /// marshalling throws an ArgumentException; otherwise a new instance is filled from the
        /// first size bytes.
        /// </summary>
        public static Type17MemoryInformation Load(byte[] bytes)
        {
            Type17MemoryInformation result = null;
            // With the layout above this is 34, so a shorter record, e.g. a 27-byte one, yields
            // null instead of a partly filled object.
            int size = Marshal.SizeOf<Type17MemoryInformation>();
            if (bytes != null && bytes.Length >= size)
            {
                IntPtr memory = Marshal.AllocHGlobal(size);
                try
                {
                    // Only the first size bytes are copied; any longer formatted section is
                    // ignored.
                    Marshal.Copy(bytes, 0, memory, size);
                    result = Marshal.PtrToStructure<Type17MemoryInformation>(memory);
                }
                catch (ArgumentNullException)
                {
                    // ArgumentNullException derives from ArgumentException, so both handlers give
                    // the same null result.
                    result = null;
                }
                catch (ArgumentException)
                {
                    result = null;
                }
                finally
                {
                    // Runs on success and failure alike, so the unmanaged buffer is released on
                    // every path.
                    Marshal.FreeHGlobal(memory);
                }
            }

            return result;
        }
    }
}
