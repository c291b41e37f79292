using Torritix.TrustedDevice.SMBiosTableLib.Exceptions;
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
  /// <summary>
  /// Bios password type. Inherits the common attribute table Attribute Type Handle 
  /// class, and implements the parsing of the password record.
  /// </summary>
  public class CaciAttributeBiosPassword : CaciAttributeTableRecord
  {
    /// <summary>
    /// PLDM version 1.1.0
    /// BIOS attribute password record
    /// </summary>
    public AciAttributeBiosPasswordRecord Record { get; set; }

    /// <summary>
    /// Default password
    /// </summary>
    public string DefaultPassword { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public CaciAttributeBiosPassword(ushort handle, byte type, ushort nameHandle, byte[] table, ref int offset) : base(handle, type, nameHandle)
    {
      // Check for buffer overrun
      if ((offset > table.Length) ||
          (offset + System.Runtime.InteropServices.Marshal.SizeOf<AciAttributeBiosPasswordRecord>() > table.Length))
      {
        // The fixed password record must fit before its length field can be trusted.
        throw new AttributeParseBufferOverrunException(
          type,
          Marshal.SizeOf<AciAttributeBiosPasswordRecord>(),
          offset,
          table.Length);
      }

      // Unmarshall the structure
      IntPtr ptr = Marshal.AllocHGlobal(Marshal.SizeOf<AciAttributeBiosPasswordRecord>());
      // The record bytes are copied to unmanaged memory so PtrToStructure can build the struct
      // from its declared layout.
      Marshal.Copy(
        table,
        offset,
        ptr,
        Marshal.SizeOf<AciAttributeBiosPasswordRecord>());
      this.Record = Marshal.PtrToStructure<AciAttributeBiosPasswordRecord>(ptr);
      Marshal.FreeHGlobal(ptr);

      // Increment offset
      offset += Marshal.SizeOf<AciAttributeBiosPasswordRecord>();

      // Sanity check password length
      if ((offset > table.Length) ||
          (offset + this.Record.DefaultPasswordLength > table.Length))
      {
        // The default password length comes from the record, so it is checked against the
        // remaining bytes before decoding.
        throw new AttributeParseBufferOverrunException(
          type,
          this.Record.DefaultPasswordLength,
          offset,
          table.Length);
      }

      // Unmarshall the password
      this.DefaultPassword = Encoding.ASCII.GetString(
        table,
        offset,
        (int)this.Record.DefaultPasswordLength);

      // Increment offset
      offset += (int)this.Record.DefaultPasswordLength;
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
      // The default password is printed in plain text in both overloads.
      return $"{base.ToString()}: PASSWORD Type {this.Record.PasswordEncodingType} MinLen {this.Record.MinimumPasswordLength} MaxLen {this.Record.MaximumPasswordLength} Default \"{this.DefaultPassword}\"";
    }

    /// <summary>
    /// Method that builds a string out of the instance data.
    /// </summary>
    /// <returns></returns>
    public override string ToString(IPldmAttributeTable table)
    {
      return $"{base.ToString(table)}: PASSWORD Type {this.Record.PasswordEncodingType} MinLen {this.Record.MinimumPasswordLength} MaxLen {this.Record.MaximumPasswordLength} Default \"{this.DefaultPassword}\"";
    }
  }
}
