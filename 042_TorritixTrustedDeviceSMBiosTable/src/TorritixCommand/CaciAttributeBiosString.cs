using Torritix.TrustedDevice.SMBiosTableLib.Exceptions;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
  /// <summary>
  /// BIOS string type. Inherits the common attribute table Attribute Type Handle 
  /// class, and implements the parsing of the string record.
  /// </summary>
  public class CaciAttributeBiosString : CaciAttributeTableRecord
  {
    /// <summary>
    /// PLDM Version 1.1.0
    /// BIOS attribute string record
    /// </summary>
    public AciAttributeBiosStringRecord Record { get; set; }

    /// <summary>
    /// Default string
    /// </summary>
    public string DefaultString { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public CaciAttributeBiosString(ushort handle, byte type, ushort nameHandle, byte[] table, ref int offset) : base(handle, type, nameHandle)
    {
      // Check for buffer overrun
      if ((offset > table.Length) || 
          (offset + System.Runtime.InteropServices.Marshal.SizeOf<AciAttributeBiosStringRecord>() > table.Length))
      {
        // The fixed record must fit whole before it is marshalled, or Marshal.Copy would read past
        // the table.
        throw new AttributeParseBufferOverrunException(
          type,
          Marshal.SizeOf<AciAttributeBiosStringRecord>(),
          offset,
          table.Length);
      }

      // Unmarshall the structure
      IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf<AciAttributeBiosStringRecord>());
      // The bytes go through unmanaged memory because PtrToStructure needs a pointer; the record's
      // layout decides how they map to fields.
      Marshal.Copy(
        table,
        offset,
        ptr,
        Marshal.SizeOf<AciAttributeBiosStringRecord>());
      this.Record = Marshal.PtrToStructure<AciAttributeBiosStringRecord>(ptr);
      // Freed right after the structure is copied out; if Copy or PtrToStructure throws, this line
      // is skipped.
      Marshal.FreeHGlobal(ptr);

      // Increment offset
      offset += Marshal.SizeOf<AciAttributeBiosStringRecord>();

      // Sanity check string length
      if ((offset > table.Length) ||
          (offset + this.Record.DefaultStringLength > table.Length))
      {
        // The default string's length comes from the record itself, so it is checked against the
        // remaining bytes before decoding.
        throw new AttributeParseBufferOverrunException(
          type,
          this.Record.DefaultStringLength,
          offset,
          table.Length);
      }

      // Unmarshall the string
      this.DefaultString = Encoding.ASCII.GetString(
        table,
        offset,
        (int)this.Record.DefaultStringLength);

      // Increment offset
      offset += (int)this.Record.DefaultStringLength;
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // The default string is shown as decoded; non-ASCII bytes turn into '?' under
      // Encoding.ASCII.
      return $"{base.ToString()}: STRING Type {this.Record.StringType} MinLen {this.Record.MinimumStringLength} MaxLen {this.Record.MaximumStringLength} Default \"{this.DefaultString}\"";
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString(IPldmAttributeTable table)
    {
      return $"{base.ToString(table)}: STRING Type {this.Record.StringType} MinLen {this.Record.MinimumStringLength} MaxLen {this.Record.MaximumStringLength} Default \"{this.DefaultString}\"";
    }
  }
}
