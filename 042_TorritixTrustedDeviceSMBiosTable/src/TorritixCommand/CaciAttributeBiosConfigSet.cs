using Torritix.TrustedDevice.SMBiosTableLib.Exceptions;
using System;
using System.Text;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
  /// <summary>
  /// BIOS config set type. Inherits the common attribute table Attribute Type Handle 
  /// class, and implements the parsing of the config set array.
  /// </summary>
  public class CaciAttributeBiosConfigSet : CaciAttributeTableRecord
  {
    /// <summary>
    /// Possible BIOS configs string handles array
    /// </summary>
    public ushort[] PossibleBiosConfigStringHandles { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public CaciAttributeBiosConfigSet(ushort handle, byte type, ushort nameHandle, byte[] table, ref int offset) : base(handle, type, nameHandle)
    {
      // Check for buffer overrun
      int length = (table.Length <= offset) ? 1 : 1 + (int)table[offset] * 2;
      // Same layout as the enumeration possibilities: one count byte, then two bytes per handle,
      // so a count of 0 needs just 1 byte and gives an empty array.
      if ((offset > table.Length) ||
          (offset + length > table.Length))
      {
        throw new AttributeParseBufferOverrunException(
          type,
          length,
          offset,
          table.Length);
      }

      // Get the config sets
      this.PossibleBiosConfigStringHandles = new ushort[table[offset++]];
      for (int i = 0; i < this.PossibleBiosConfigStringHandles.Length; ++i)
      {
        // Little-endian handle, low byte first.
        this.PossibleBiosConfigStringHandles[i] = (ushort)(table[offset] + ((ushort)table[offset + 1] << 8));
        offset += 2;
      }
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      System.Text.StringBuilder sb = new System.Text.StringBuilder(
        $"{base.ToString()}: CONFIG Num {this.PossibleBiosConfigStringHandles.Length} Names [");
      foreach (ushort s in this.PossibleBiosConfigStringHandles)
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
      sb.Append($"{base.ToString(table)}: CONFIG Num {this.PossibleBiosConfigStringHandles.Length} Names [");
      foreach (ushort s in this.PossibleBiosConfigStringHandles)
      {
        // Unlike the other entries, these names are printed without quotes.
        sb.Append($" {table.GetStringForHandle(s)}");
      }
      sb.Append("]");
      return sb.ToString();
    }
  }
}
