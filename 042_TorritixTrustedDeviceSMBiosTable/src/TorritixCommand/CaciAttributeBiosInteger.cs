using Torritix.TrustedDevice.SMBiosTableLib.Exceptions;
using System;
using System.Runtime.InteropServices;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
  /// <summary>
  /// BIOS integer type. Inherits the common attribute table Attribute Type Handle 
  /// class, and implements the parsing of the integer record.
  /// </summary>
  public class CaciAttributeBiosInteger : CaciAttributeTableRecord
  {
    /// <summary>
    /// PLDM Version 1.1.0
    /// BIOS attribute integer record
    /// </summary>
    public AciAttributeBiosIntegerRecord Record { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public CaciAttributeBiosInteger(ushort handle, byte type, ushort nameHandle, byte[] table, ref int offset) : base(handle, type, nameHandle)
    {
      // Check for buffer overrun
      if ((offset > table.Length) ||
          (offset + System.Runtime.InteropServices.Marshal.SizeOf<AciAttributeBiosIntegerRecord>() > table.Length))
      {
        // The integer entry is a fixed record only, so its size is the whole entry and nothing
        // variable follows.
        throw new AttributeParseBufferOverrunException(
          type,
          Marshal.SizeOf<AciAttributeBiosIntegerRecord>(),
          offset,
          table.Length);
      }

      // Unmarshall the structure
      IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf<AciAttributeBiosIntegerRecord>());
      // The record bytes are copied to unmanaged memory so PtrToStructure can build the struct
      // from its declared layout.
      Marshal.Copy(
        table,
        offset,
        ptr,
        Marshal.SizeOf<AciAttributeBiosIntegerRecord>());
      this.Record = Marshal.PtrToStructure<AciAttributeBiosIntegerRecord>(ptr);
      // Freed at once after the copy; an exception between alloc and here skips the free.
      Marshal.FreeHGlobal(ptr);

      // Increment offset
      offset += Marshal.SizeOf<AciAttributeBiosIntegerRecord>();
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      return $"{base.ToString()}: INTEGER Min {this.Record.LowerBound} Max {this.Record.UpperBound} Increment {this.Record.ScalarIncrement} Default \"{this.Record.DefaultValue}\"";
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString(IPldmAttributeTable table)
    {
      return $"{base.ToString(table)}: INTEGER Min {this.Record.LowerBound} Max {this.Record.UpperBound} Increment {this.Record.ScalarIncrement} Default \"{this.Record.DefaultValue}\"";
    }
  }
}
