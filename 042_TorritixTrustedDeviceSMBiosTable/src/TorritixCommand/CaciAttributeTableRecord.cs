namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
    /// <summary>
    /// An attribute without type specific data.  It functions both as a representation
    /// of the header for complete attributes and as a fallback for unknown types
    /// </summary>
    public class CaciAttributeTableRecord : ICaciAttributeTableRecord
    {
        /// <summary>
        /// Attribute header
        /// </summary>
        public AciAttributeTableRecord Header { get; set; }

        /// <summary>
        /// Constructor with basic header values
        /// </summary>
        /// <param name="handle">The attribute handle</param>
        /// <param name="type">The attribute type</param>
        /// <param name="nameHandle">The string table name handle</param>
        public CaciAttributeTableRecord(ushort handle, byte type, ushort nameHandle)
        {
            Header = new AciAttributeTableRecord { AttributeHandle = handle, AttributeType = type, NameHandle = nameHandle };
        }

        /// <summary>
        /// Basic string dump of the header, does not include anything specific to derived types.
        /// </summary>
        /// <returns>String representation</returns>
        public override string ToString()
        {
            return $"Attribute: Handle {Header.AttributeHandle}, Type 0x{Header.AttributeType:x}, NameHandle {Header.NameHandle}";
        }

        /// <summary>
        /// String dump of the header including the name, does not include anything specific to derived types.
        /// </summary>
        /// <param name="table">The BIOS string table that holds the name</param>
        /// <returns>String representation</returns>
        public virtual string ToString(IPldmAttributeTable table)
        {
            // This resolves the name through the header's string handle, while the value records
            // resolve it by attribute handle.
            return $"Attribute: Handle {Header.AttributeHandle}, Type 0x{Header.AttributeType:x}, Name \"{table.GetStringForHandle(Header.NameHandle)}\"";
        }
    }
}
