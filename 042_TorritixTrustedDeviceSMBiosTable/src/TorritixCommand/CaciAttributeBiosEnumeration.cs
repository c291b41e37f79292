using System;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
  /// <summary>
  /// BIOS enumeration type. Inherits the common attribute table Attribute Type Handle 
  /// class, and implements parsing of a possible value handle array, as well as parsing
  /// of a default value handle index array.
  /// </summary>
  public class CaciAttributeBiosEnumeration : CaciAttributeTableRecord
  {
    /// <summary>
    /// PLDM version 1.1.0 possible BIOS enumeration values array.
    /// These are handles into the BIOS value string table
    /// </summary>
    public ushort[] PossibleValueStringHandles { get; set; }

    /// <summary>
    /// PLDM version 1.1.0 default BIOS enumeration values array.
    /// These are indexes into the possible BIOS enumeration string handle values array.
    /// </summary>
    public byte[] DefaultValueStringHandleIndexes { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public CaciAttributeBiosEnumeration(ushort handle, byte type, ushort nameHandle, byte[] table, ref int offset) : base(handle, type, nameHandle)
    {
      // Check for buffer overrun
      int length = (table.Length <= offset) ? 1 : 1 + ((int)table[offset] * 2);
      // The count byte sits at offset and each handle after it takes two bytes, so a count of 3
      // needs 1 + 3 * 2 = 7 bytes; when offset is already at or past the end, length 1 makes the
      // check fail.
      if ((offset > table.Length) || (offset + length > table.Length))
      {
        throw new Exceptions.AttributeParseBufferOverrunException(type, length, offset, table.Length);
      }

      // Get the number of possiblities
      this.PossibleValueStringHandles = new ushort[table[offset++]];
      for (int i = 0; i < this.PossibleValueStringHandles.Length; ++i)
      {
        // Handles are little-endian: low byte first, high byte shifted up, so bytes 0x34 0x12 give
        // 0x1234.
        this.PossibleValueStringHandles[i] = (ushort)(table[offset] + ((ushort)table[offset + 1] << 8));
        offset += 2;
      }

      // Check for the defaults
      length = (table.Length <= offset) ? 1 : 1 + (int)table[offset];
      // The defaults are one byte each after their count byte, so a count of 2 needs 3 bytes.
      if ((offset > table.Length) || (offset + length > table.Length))
      {
        throw new Exceptions.AttributeParseBufferOverrunException(type, length, offset, table.Length);
      }

      // Get the defaults
      this.DefaultValueStringHandleIndexes = new byte[table[offset++]];
      // Copying straight from table is only in bounds because of the length check above.
      Buffer.BlockCopy(table, offset, this.DefaultValueStringHandleIndexes, 0, this.DefaultValueStringHandleIndexes.Length);
      // On return, offset points just past this entry, where the caller reads the next one.
      offset += this.DefaultValueStringHandleIndexes.Length;
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder(base.ToString() + ": ENUMERATION Possibilities [");
      foreach (ushort v in this.PossibleValueStringHandles)
      {
        sb.Append($" {v}");
      }
      sb.Append("] Defaults [");
      foreach (byte v in this.DefaultValueStringHandleIndexes)
      {
        sb.Append($" {v}");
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
      sb.Append($"{base.ToString(table)}: ENUMERATION Possibilities [");
      foreach (ushort v in this.PossibleValueStringHandles)
      {
        sb.Append($" \"{table.GetStringForHandle(v)}\"");
      }
      sb.Append("] Defaults [");
      foreach (byte v in this.DefaultValueStringHandleIndexes)
      {
        // Each default is an index into PossibleValueStringHandles, not a handle, so it is mapped
        // to a handle before lookup; an index at or past the number of possibilities throws here,
        // not in the constructor.
        sb.Append($" \"{table.GetStringForHandle(this.PossibleValueStringHandles[v])}\"");
      }
      sb.Append("]");
      return sb.ToString();
    }
  }
}
