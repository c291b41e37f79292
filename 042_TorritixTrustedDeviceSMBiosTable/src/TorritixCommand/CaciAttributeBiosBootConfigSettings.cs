using Torritix.TrustedDevice.SMBiosTableLib.Exceptions;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
  /// <summary>
  /// BIOS boot config settings type. Inherits the common attribute table Attribute 
  /// Type Handle class, and implements both the boot config settings parsing, and 
  /// the parsing of the possible boot source string handle array.
  /// </summary>
  public class CaciAttributeBiosBootConfigSettings : CaciAttributeTableRecord
  {
    /// <summary>
    /// PLDM Version 1.1.0
    /// BIOS attribute boot config setting record
    /// </summary>
    public AciAttributeBiosBootConfigSettingRecord Record { get; set; }

    /// <summary>
    /// PLDM Version 1.1.0
    /// Possible boot source string handles array
    /// </summary>
    public ushort[] PossibleBootSourceStringHandles { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public CaciAttributeBiosBootConfigSettings(ushort handle, byte type, ushort nameHandle, byte[] table, ref int offset) : base(handle, type, nameHandle)
    {
      // Check for buffer overrun
      if ((offset > table.Length) ||
          (offset + System.Runtime.InteropServices.Marshal.SizeOf<AciAttributeBiosBootConfigSettingRecord>() > table.Length))
      {
        // The fixed part is checked first because the handle count that follows is a field of this
        // record.
        throw new AttributeParseBufferOverrunException(
          type,
          Marshal.SizeOf<AciAttributeBiosBootConfigSettingRecord>(),
          offset,
          table.Length);
      }

      // Unmarshall the structure
      IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf<AciAttributeBiosBootConfigSettingRecord>());
      // The record bytes are copied to unmanaged memory so PtrToStructure can build the struct
      // from its declared layout.
      Marshal.Copy(
        table,
        offset,
        ptr,
        Marshal.SizeOf<AciAttributeBiosBootConfigSettingRecord>());
      this.Record = Marshal.PtrToStructure<AciAttributeBiosBootConfigSettingRecord>(ptr);
      Marshal.FreeHGlobal(ptr);

      // Increment offset
      offset += Marshal.SizeOf<AciAttributeBiosBootConfigSettingRecord>();

      // Check count once more
      int length = (table.Length <= offset) ? 1 : (int)this.Record.NumberOfPossibleBootSourceSettings * 2;
      // Unlike the enumeration, the count is read from the record, so there is no extra count
      // byte: 4 settings need 4 * 2 = 8 bytes.
      if ((offset > table.Length) ||
          (offset + length > table.Length))
      {
        throw new AttributeParseBufferOverrunException(
          type,
          length,
          offset,
          table.Length);
      }

      // Get the settings
      this.PossibleBootSourceStringHandles = new ushort[this.Record.NumberOfPossibleBootSourceSettings];
      for (int i = 0; i < this.PossibleBootSourceStringHandles.Length; ++i)
      {
        // Each handle is two little-endian bytes, low byte first.
        this.PossibleBootSourceStringHandles[i] = (ushort)(table[offset] + ((ushort)table[offset + 1] << 8));
        offset += 2;
      }
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // Type and mode are printed in hex; the handles stay raw here, and the table overload turns
      // them into names.
      System.Text.StringBuilder sb = new System.Text.StringBuilder(
        $"{base.ToString()}: BOOT CONFIG Type 0x{this.Record.BootConfigType:x} Mode 0x{this.Record.SupportedOrderedAndFailThroughModes:x} Min {this.Record.MinimumNumberOfBootSourceSettings} Max {this.Record.MaximumNumberOfBootSourceSettings} Num {this.Record.NumberOfPossibleBootSourceSettings} Settings [");
      foreach (ushort s in this.PossibleBootSourceStringHandles)
      {
        sb.Append($" {s}");
      }
      sb.Append("]");
      return sb.ToString();
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString(IPldmAttributeTable table)
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder();
      sb.Append($"{base.ToString(table)}: BOOT CONFIG Type 0x{this.Record.BootConfigType:x} Mode 0x{this.Record.SupportedOrderedAndFailThroughModes:x} Min {this.Record.MinimumNumberOfBootSourceSettings} Max {this.Record.MaximumNumberOfBootSourceSettings} Num {this.Record.NumberOfPossibleBootSourceSettings} Settings [");
      foreach (ushort s in this.PossibleBootSourceStringHandles)
      {
        sb.Append($" \"{table.GetStringForHandle(s)}\"");
      }
      sb.Append("]");
      return sb.ToString();
    }
  }
}
