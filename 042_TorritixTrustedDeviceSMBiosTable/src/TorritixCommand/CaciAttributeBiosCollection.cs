using Torritix.TrustedDevice.SMBiosTableLib.Exceptions;
using System;
using System.Runtime.InteropServices;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
  /// <summary>
  /// BIOS collection type. Inherits the common attribute table Attribute 
  /// Type Handle class, and implements the parsing of the collection record.
  /// </summary>
  public class CaciAttributeBiosCollection : CaciAttributeTableRecord
  {
    /// <summary>
    /// PLDM Version 1.1.0
    /// BIOS attribute collection record
    /// </summary>
    public AciAttributeBiosCollectionRecord Record { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public CaciAttributeBiosCollection(ushort handle, byte type, ushort nameHandle, byte[] table, ref int offset) : base(handle, type, nameHandle)
    {
      // Check for buffer overrun
      if ((offset > table.Length) ||
          (offset + System.Runtime.InteropServices.Marshal.SizeOf<AciAttributeBiosCollectionRecord>() > table.Length))
      {
        // The collection is a fixed record only; offset moves by its marshalled size and nothing
        // follows.
        throw new AttributeParseBufferOverrunException(
          type,
          Marshal.SizeOf<AciAttributeBiosCollectionRecord>(),
          offset,
          table.Length);
      }

      // Unmarshall the structure
      IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf<AciAttributeBiosCollectionRecord>());
      // The record bytes are copied to unmanaged memory so PtrToStructure can build the struct
      // from its declared layout.
      Marshal.Copy(
        table,
        offset,
        ptr,
        Marshal.SizeOf<AciAttributeBiosCollectionRecord>());
      this.Record = Marshal.PtrToStructure<AciAttributeBiosCollectionRecord>(ptr);
      Marshal.FreeHGlobal(ptr);

      // Increment offset
      offset += Marshal.SizeOf<AciAttributeBiosCollectionRecord>();
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return $"{base.ToString()}: COLLECTION Name {this.Record.CollectionNameStringHandle} Type 0x{this.Record.CollectionType:x} NumAttributes {this.Record.MaximumNumberOfAttributes}";
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString(IPldmAttributeTable table)
    {
      // Only the collection name is a string handle; type and attribute count are printed as
      // numbers.
      return $"{base.ToString(table)}: COLLECTION Name \"{table.GetStringForHandle(this.Record.CollectionNameStringHandle)}\" Type 0x{this.Record.CollectionType:x} NumAttributes {this.Record.MaximumNumberOfAttributes}";
    }
  }
}
