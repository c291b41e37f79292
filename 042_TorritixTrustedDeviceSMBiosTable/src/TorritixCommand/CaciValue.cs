using System;
using System.Runtime.InteropServices;
using System.Text;
using Torritix.TrustedDevice.SMBiosTableLib.Exceptions;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
    /// <summary>
    /// An attribute current value without type specific data.  It functions both as a representation
    /// of the header for complete values and as a fallback for unknown types
    /// </summary>
    public class CaciValueTableRecord : ICaciValueTableRecord
    {
        /// <summary>
        /// Attribute header
        /// </summary>
        public AciValueTableRecord Header { get; set; }

        /// <summary>
        /// Constructor with basic header values
        /// </summary>
        /// <param name="handle">The attribute handle</param>
        /// <param name="type">The attribute type</param>
        public CaciValueTableRecord(ushort handle, byte type)
        {
            Header = new AciValueTableRecord { AttributeHandle = handle, AttributeType = type };
        }

        /// <summary>
        /// Basic string dump of the header, does not include anything specific to derived types.
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            return $"Value: Handle {Header.AttributeHandle}, Type 0x{Header.AttributeType:x}";
        }

        /// <summary>
        /// String dump of the header including the name, does not include anything specific to derived types.
        /// </summary>
        /// <param name="table">The BIOS string table that holds the name</param>
        /// <returns>String representation</returns>
        public virtual string ToString(IPldmAttributeTable table)
        {
            return $"Value: Handle {Header.AttributeHandle}, Type 0x{Header.AttributeType:x} Name \"{table.GetNameForAttribute(Header.AttributeHandle)}\"";
        }
    }

    /// <summary>
    /// A BIOS enumeration current value.  Value type Bios Enumeration (0x01)
    /// </summary>
    public class CaciValueBiosEnumeration : CaciValueTableRecord
    {
        /// <summary>
        /// List of string handle indexes for the currently selected values.
        /// </summary>
        public byte[] CurrentValueStringHandleIndexes { get; set; }

        /// <summary>
        /// Complete constructor
        /// </summary>
        /// <param name="handle">The attribute handle</param>
        /// <param name="type">The attribute type</param>
        /// <param name="table">Bytes for the value</param>
        /// <param name="offset">Offset in the bytes where the value starts</param>
        public CaciValueBiosEnumeration(ushort handle, byte type, byte[] table, ref int offset) : base(handle, type)
        {
            // The count byte is read only when it exists, so an offset at or past the end still
            // gets a bounds check against one byte. A count of 3 needs 4 bytes: the count plus
            // three indexes.
            int check = (table.Length > offset) ? (1 + table[offset]) : 1;
            // The offset > table.Length test makes an offset beyond the buffer fail here, before
            // any index into table.
            if (offset > table.Length || offset + check > table.Length)
            {
                throw new ValueParseBufferOverrunException(type, check, offset, table.Length);
            }

            // The count is a single byte, so at most 255 indexes follow; a count of zero gives an
            // empty array and advances the offset by one.
            int numItems = table[offset++];
            CurrentValueStringHandleIndexes = new byte[numItems];
            // Indexes are kept raw; they are positions in the attribute's possible value list, not
            // string handles.
            Buffer.BlockCopy(table, offset, CurrentValueStringHandleIndexes, 0, CurrentValueStringHandleIndexes.Length);
            // The offset is passed by ref so the caller can parse the next record from where this
            // one ends.
            offset += CurrentValueStringHandleIndexes.Length;
        }

        /// <summary>
        /// String dump of the value
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder($"{base.ToString()}: ENUMERATION Num {CurrentValueStringHandleIndexes.Length}, Current [");
            foreach (byte handle in CurrentValueStringHandleIndexes)
            {
                str.Append($" {handle}");
            }
            str.Append("]");
            return str.ToString();
        }

        /// <summary>
        /// String dump of the value including the enumeration values
        /// </summary>
        /// <param name="table">The BIOS string table that holds the values</param>
        /// <returns>String representation</returns>
        public override string ToString(IPldmAttributeTable table)
        {
            // The cast throws if the attribute for this handle is not an enumeration attribute.
            CaciAttributeBiosEnumeration attribute = (CaciAttributeBiosEnumeration)table.GetAttribute(Header.AttributeHandle);
            StringBuilder str = new StringBuilder();
            str.Append($"{base.ToString(table)}: ENUMERATION Num {CurrentValueStringHandleIndexes.Length}, Current [");
            foreach (byte handle in CurrentValueStringHandleIndexes)
            {
                // Each stored index selects a string handle from the attribute's possible values;
                // an index outside that list throws.
                str.Append($" \"{table.GetStringForHandle(attribute.PossibleValueStringHandles[handle])}\"");
            }
            str.Append("]");
            return str.ToString();
        }
    }

    /// <summary>
    /// A BIOS string current value.  Value type Bios String (0x02)
    /// </summary>
    public class CaciValueBiosString : CaciValueTableRecord
    {
        /// <summary>
        /// Current string
        /// </summary>
        public string CurrentString { get; set; }

        /// <summary>
        /// Complete constructor
        /// </summary>
        /// <param name="handle">The attribute handle</param>
        /// <param name="type">The attribute type</param>
        /// <param name="table">Bytes for the value</param>
        /// <param name="offset">Offset in the bytes where the value starts</param>
        public CaciValueBiosString(ushort handle, byte type, byte[] table, ref int offset) : base(handle, type)
        {
            // The two-byte length prefix must be present before it is read.
            if (offset > table.Length || offset + 2 > table.Length)
            {
                throw new ValueParseBufferOverrunException(type, 2, offset, table.Length);
            }

            // The length is little-endian: bytes 0x05 0x00 give 5 characters.
            UInt32 strSize = (UInt32)(table[offset++]) + ((UInt32)(table[offset++]) << 8);
            // The check is repeated after the prefix, since the string may run past the buffer
            // even when the prefix fits.
            if (offset > table.Length || offset + strSize > table.Length)
            {
                throw new ValueParseBufferOverrunException(type, (int)strSize, offset, table.Length);
            }

            // Bytes are decoded as ASCII, so any byte above 0x7F becomes '?'.
            CurrentString = Encoding.ASCII.GetString(table, offset, (int)strSize);
            offset += (int)strSize;
        }

        /// <summary>
        /// String dump of the value
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            return base.ToString() + ": STRING \"" + CurrentString + "\"";
        }

        /// <summary>
        /// String dump of the value including the name
        /// </summary>
        /// <param name="table">The BIOS string table that holds the values</param>
        /// <returns>String representation</returns>
        public override string ToString(IPldmAttributeTable table)
        {
            return base.ToString(table) + ": STRING \"" + CurrentString + "\"";
        }
    }

    /// <summary>
    /// A BIOS integer current value.  Value type Bios Integer (0x03)
    /// </summary>
    public class CaciValueBiosInteger : CaciValueTableRecord
    {
        /// <summary>
        /// Current value
        /// </summary>
        public UInt64 CurrentValue { get; set; }

        /// <summary>
        /// Complete constructor
        /// </summary>
        /// <param name="handle">The attribute handle</param>
        /// <param name="type">The attribute type</param>
        /// <param name="table">Bytes for the value</param>
        /// <param name="offset">Offset in the bytes where the value starts</param>
        public CaciValueBiosInteger(ushort handle, byte type, byte[] table, ref int offset) : base(handle, type)
        {
            // The whole fixed-size record must fit before it is copied into unmanaged memory.
            if (offset > table.Length || offset + Marshal.SizeOf<AciValueBiosIntegerRecord>() > table.Length)
            {
                throw new ValueParseBufferOverrunException(type, Marshal.SizeOf<AciValueBiosIntegerRecord>(), offset, table.Length);
            }

            // The bytes go through unmanaged memory so PtrToStructure can lay them out per the
            // record's declared layout.
            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf<AciValueBiosIntegerRecord>());
            Marshal.Copy(table, offset, ptr, Marshal.SizeOf<AciValueBiosIntegerRecord>());
            AciValueBiosIntegerRecord record = Marshal.PtrToStructure<AciValueBiosIntegerRecord>(ptr);
            // Freed right after the copy; an exception between allocation and free would leak the
            // block.
            Marshal.FreeHGlobal(ptr);

            CurrentValue = record.Value;
            offset += Marshal.SizeOf<AciValueBiosIntegerRecord>();
        }

        /// <summary>
        /// String dump of the value
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            return $"{base.ToString()}: INTEGER {CurrentValue}";
        }

        /// <summary>
        /// String dump of the value including the name
        /// </summary>
        /// <param name="table">The BIOS string table that holds the values</param>
        /// <returns>String representation</returns>
        public override string ToString(IPldmAttributeTable table)
        {
            return $"{base.ToString(table)}: INTEGER {CurrentValue}";
        }
    }

    /// <summary>
    /// A BIOS boot configuration settings value.  Value type Bios Current Boot Settings (0x04)
    /// </summary>
    public class CaciValueBiosBootConfigSettings : CaciValueTableRecord
    {
        private readonly byte[] _bootSourceStringHandleIndexes;

        /// <summary>
        /// Complete constructor
        /// </summary>
        /// <param name="handle">The attribute handle</param>
        /// <param name="type">The attribute type</param>
        /// <param name="table">Bytes for the value</param>
        /// <param name="offset">Offset in the bytes where the value starts</param>
        public CaciValueBiosBootConfigSettings(ushort handle, byte type, byte[] table, ref int offset) : base(handle, type)
        {
            // The fixed part of the record is checked first; the variable list after it is checked
            // separately once its count is known.
            if (offset > table.Length || offset + Marshal.SizeOf<AciValueBiosBootConfigSettingsRecord>() > table.Length)
            {
                throw new ValueParseBufferOverrunException(type, Marshal.SizeOf<AciValueBiosBootConfigSettingsRecord>(), offset, table.Length);
            }

            IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf<AciValueBiosBootConfigSettingsRecord>());
            Marshal.Copy(table, offset, ptr, Marshal.SizeOf<AciValueBiosBootConfigSettingsRecord>());
            AciValueBiosBootConfigSettingsRecord record = Marshal.PtrToStructure<AciValueBiosBootConfigSettingsRecord>(ptr);
            Marshal.FreeHGlobal(ptr);

            // The offset moves past the fixed part before the count check, so the list is checked
            // from where it actually starts.
            offset += Marshal.SizeOf<AciValueBiosBootConfigSettingsRecord>();
            // The list holds one byte per boot source, so its length equals
            // NumberOfBootSourceSettings.
            if (offset > table.Length || offset + record.NumberOfBootSourceSettings > table.Length)
            {
                throw new ValueParseBufferOverrunException(type, record.NumberOfBootSourceSettings, offset, table.Length);
            }

            // These indexes give the current boot order as positions in the attribute's possible
            // boot sources.
            _bootSourceStringHandleIndexes = new byte[record.NumberOfBootSourceSettings];
            Buffer.BlockCopy(table, offset, _bootSourceStringHandleIndexes, 0, _bootSourceStringHandleIndexes.Length);
            offset += _bootSourceStringHandleIndexes.Length;
        }

        /// <summary>
        /// String dump of the value
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder($"{base.ToString()}: BOOT SETTINGS Num {_bootSourceStringHandleIndexes.Length} Current [");
            foreach (byte handle in _bootSourceStringHandleIndexes)
            {
                str.Append($" {handle}");
            }
            str.Append("]");
            return str.ToString();
        }

        /// <summary>
        /// String dump of the value including the boot sources
        /// </summary>
        /// <param name="table">The BIOS string table that holds the values</param>
        /// <returns>String representation</returns>
        public override string ToString(IPldmAttributeTable table)
        {
            // The cast throws if the attribute for this handle is not a boot settings attribute.
            CaciAttributeBiosBootConfigSettings attribute = (CaciAttributeBiosBootConfigSettings)table.GetAttribute(Header.AttributeHandle);
            StringBuilder str = new StringBuilder();
            str.Append($"{base.ToString(table)}: BOOT SETTINGS Num {_bootSourceStringHandleIndexes.Length} Current [");
            foreach (byte handle in _bootSourceStringHandleIndexes)
            {
                // An index outside PossibleBootSourceStringHandles throws.
                str.Append($" \"{table.GetStringForHandle(attribute.PossibleBootSourceStringHandles[handle])}\"");
            }
            str.Append("]");
            return str.ToString();
        }
    }

    /// <summary>
    /// A BIOS collection settings value.  Value type Bios Collection (0x05)
    /// </summary>
    public class CaciValueBiosCollectionSettings : CaciValueTableRecord
    {
        private readonly ushort[] _attributeHandles;

        /// <summary>
        /// Complete constructor
        /// </summary>
        /// <param name="handle">The attribute handle</param>
        /// <param name="type">The attribute type</param>
        /// <param name="table">Bytes for the value</param>
        /// <param name="offset">Offset in the bytes where the value starts</param>
        public CaciValueBiosCollectionSettings(ushort handle, byte type, byte[] table, ref int offset) : base(handle, type)
        {
            // Each entry is a two-byte handle, so a count of 3 needs 1 + 2 * 3 = 7 bytes.
            int check = (table.Length > offset) ? (1 + 2 * table[offset]) : 1;
            if (offset > table.Length || offset + check > table.Length)
            {
                throw new ValueParseBufferOverrunException(type, check, offset, table.Length);
            }

            int numItems = table[offset++];
            _attributeHandles = new ushort[numItems];

            for (int i = 0; i < _attributeHandles.Length; ++i)
            {
                // Each handle is little-endian: bytes 0x10 0x02 give 0x0210 (528).
                UInt32 temp = (UInt32)(table[offset++]) + ((UInt32)(table[offset++]) << 8);
                _attributeHandles[i] = (ushort)temp;
            }
        }

        /// <summary>
        /// String dump of the value
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            StringBuilder str = new StringBuilder($"{base.ToString()}: COLLECTION Num {_attributeHandles.Length} Current [");
            foreach (ushort handle in _attributeHandles)
            {
                str.Append($" {handle}");
            }
            str.Append("]");
            return str.ToString();
        }

        /// <summary>
        /// String dump of the value including the attribute names
        /// </summary>
        /// <param name="table">The BIOS string table that holds the values</param>
        /// <returns>String representation</returns>
        public override string ToString(IPldmAttributeTable table)
        {
            StringBuilder str = new StringBuilder();
            str.Append($"{base.ToString(table)}: COLLECTION Num {_attributeHandles.Length} Current [");
            foreach (ushort handle in _attributeHandles)
            {
                // Entries are attribute handles, not string handles, so they resolve through the
                // attribute names.
                str.Append($" \"{table.GetNameForAttribute(handle)}\"");
            }
            str.Append("]");
            return str.ToString();
        }
    }

    /// <summary>
    /// A BIOS configuration set value.  Value type Bios Config Set (0x06)
    /// </summary>
    public class CaciValueBiosConfigSet : CaciValueTableRecord
    {
        private readonly byte _currentConfigSetStringHandleIndex;

        /// <summary>
        /// Complete constructor
        /// </summary>
        /// <param name="handle">The attribute handle</param>
        /// <param name="type">The attribute type</param>
        /// <param name="table">Bytes for the value</param>
        /// <param name="offset">Offset in the bytes where the value starts</param>
        public CaciValueBiosConfigSet(ushort handle, byte type, byte[] table, ref int offset) : base(handle, type)
        {
            // The value is a single byte index.
            if (offset > table.Length || offset + 1 > table.Length)
            {
                throw new ValueParseBufferOverrunException(type, 1, offset, table.Length);
            }

            _currentConfigSetStringHandleIndex = table[offset++];
        }

        /// <summary>
        /// String dump of the value
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            return $"{base.ToString()}: CONFIG {_currentConfigSetStringHandleIndex}";
        }

        /// <summary>
        /// String dump of the value including the config set value string
        /// </summary>
        /// <param name="table">The BIOS string table that holds the values</param>
        /// <returns>String representation</returns>
        public override string ToString(IPldmAttributeTable table)
        {
            CaciAttributeBiosConfigSet attribute = (CaciAttributeBiosConfigSet)table.GetAttribute(Header.AttributeHandle);
            // The stored byte selects a handle from the attribute's possible config strings; an
            // index outside that list throws.
            return base.ToString(table) + ": CONFIG \"" + table.GetStringForHandle(attribute.PossibleBiosConfigStringHandles[_currentConfigSetStringHandleIndex]) + "\"";
        }
    }
}
