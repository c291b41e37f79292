using System;
using System.Globalization;

namespace Torritix.TrustedDevice.Sel.Common.Utils;

/// <summary>
///     Provides methods for converting enums to and from byte arrays
/// </summary>
public static class UnderlyingEnumBitConverter
{
    /// <summary>
    ///     Converts an enum value to a byte array. The endianness mode used is the same as the CPU of the calling machine.
    /// </summary>
    /// <param name="value">Enum value to convert</param>
    /// <returns>A byte array describing the enum</returns>
    /// <exception cref="ArgumentNullException">The value is null</exception>
    /// <exception cref="ArgumentException">The type of the value is not an Enum type</exception>
    public static byte[] ToBytes(object value)
    {
        if (value == null)
        {
            throw new ArgumentNullException(nameof(value));
        }

        if (!value.GetType().IsEnum)
        {
            throw new ArgumentException(@"The type is not an enum", nameof(value));
        }

        var t = value.GetType().GetEnumUnderlyingType();

        // The switch fixes the output length to the enum's underlying type: one byte for Byte and
        // SByte, otherwise 2, 4 or 8 bytes in the machine's byte order. For example, an
        // Int32-backed value of 1 on a little-endian CPU gives {01, 00, 00, 00}. Char-backed
        // enums, or any other type code, reach the default arm and throw.
        var res = Type.GetTypeCode(value.GetType().GetEnumUnderlyingType()) switch
        {
            TypeCode.Byte => new[] { (byte)Convert.ChangeType(value, t, CultureInfo.InvariantCulture) },
            TypeCode.SByte => new[] { (byte)(sbyte)Convert.ChangeType(value, t, CultureInfo.InvariantCulture) },
            TypeCode.UInt16 => BitConverter.GetBytes((ushort)Convert.ChangeType(value, t, CultureInfo.InvariantCulture)),
            TypeCode.Int16 => BitConverter.GetBytes((short)Convert.ChangeType(value, t, CultureInfo.InvariantCulture)),
            TypeCode.UInt32 => BitConverter.GetBytes((uint)Convert.ChangeType(value, t, CultureInfo.InvariantCulture)),
            TypeCode.Int32 => BitConverter.GetBytes((int)Convert.ChangeType(value, t, CultureInfo.InvariantCulture)),
            TypeCode.UInt64 => BitConverter.GetBytes((ulong)Convert.ChangeType(value, t, CultureInfo.InvariantCulture)),
            TypeCode.Int64 => BitConverter.GetBytes((long)Convert.ChangeType(value, t, CultureInfo.InvariantCulture)),
            _ => throw new ArgumentException(@"The underlying type of the enum is not valid", nameof(value))
        };

        return res;
    }

    /// <summary>
    ///     Converts the specified array of bytes into an enum of the specified type with the size of the byte count
    ///     determining the type of enum, regardless of the actual underlying type. The endianness mode used is
    ///     the same as the CPU of the calling machine.
    /// </summary>
    /// <typeparam name="T">The enum type</typeparam>
    /// <param name="bytes">An array of byte conatining information about the enum</param>
    /// <param name="bytesRead">The total size of the enum in bytes</param>
    /// <returns>An enum of type T</returns>
    /// <exception cref="ArgumentNullException">bytes is null</exception>
    /// <exception cref="ArgumentException">The underlying type of the enum is invalid</exception>
    public static T FromBytesWithSize<T>(byte[] bytes, out int bytesRead)
    {
        if (bytes == null)
        {
            throw new ArgumentNullException(nameof(bytes));
        }

        // The number of bytes read comes from T's underlying type, not from the array length.
        // Extra trailing bytes are ignored. An array shorter than the needed size makes
        // BitConverter throw, and an empty array makes the one-byte handlers throw
        // IndexOutOfRangeException. A T that is not an enum makes Enum.GetUnderlyingType throw.
        return Type.GetTypeCode(Enum.GetUnderlyingType(typeof(T))) switch
        {
            TypeCode.Byte => ByteHandler<T>(bytes, out bytesRead),
            TypeCode.SByte => SByteHandler<T>(bytes, out bytesRead),
            TypeCode.UInt16 => UInt16Handler<T>(bytes, out bytesRead),
            TypeCode.Int16 => Int16Handler<T>(bytes, out bytesRead),
            TypeCode.UInt32 => UInt32Handler<T>(bytes, out bytesRead),
            TypeCode.Int32 => Int32Handler<T>(bytes, out bytesRead),
            TypeCode.UInt64 => UInt64Handler<T>(bytes, out bytesRead),
            TypeCode.Int64 => Int64Handler<T>(bytes, out bytesRead),
            _ => throw new ArgumentException(@"The underlying type of the enum is not valid", nameof(bytes))
        };
    }

    /// <summary>
    ///     Converts the specified array of bytes into an enum of the specified type with the size of the byte count
    ///     determining the type of enum, regardless of the actual underlying type. The endianness mode used is
    ///     the same as the CPU of the calling machine.
    /// </summary>
    /// <typeparam name="T">The enum type</typeparam>
    /// <param name="bytes">An array of byte conatining information about the enum</param>
    /// <returns>An enum of type T</returns>
    /// <exception cref="ArgumentNullException">bytes is null</exception>
    /// <exception cref="ArgumentException">The underlying type of the enum is invalid</exception>
    public static T FromBytes<T>(byte[] bytes)
    {
        // The size that was read is discarded. Use FromBytesWithSize when more fields follow the
        // enum in the same buffer.
        return FromBytesWithSize<T>(bytes, out _);
    }

    private static T ByteHandler<T>(byte[] bytes, out int bytesRead)
    {
        bytesRead = 1;
        // Enum.ToObject accepts values with no named member, so an undefined byte still gives a T
        // without error.
        return (T)Enum.ToObject(typeof(T), bytes[0]);
    }

    private static T SByteHandler<T>(byte[] bytes, out int bytesRead)
    {
        bytesRead = 1;
        // Casting to sbyte keeps the sign, so 0xFF becomes -1 rather than 255 before the
        // conversion.
        return (T)Enum.ToObject(typeof(T), (sbyte)bytes[0]);
    }

    private static T UInt16Handler<T>(byte[] bytes, out int bytesRead)
    {
        bytesRead = 2;
        return (T)Enum.ToObject(typeof(T), BitConverter.ToUInt16(bytes, 0));
    }

    private static T Int16Handler<T>(byte[] bytes, out int bytesRead)
    {
        bytesRead = 2;
        return (T)Enum.ToObject(typeof(T), BitConverter.ToInt16(bytes, 0));
    }

    private static T UInt32Handler<T>(byte[] bytes, out int bytesRead)
    {
        bytesRead = 4;
        return (T)Enum.ToObject(typeof(T), BitConverter.ToUInt32(bytes, 0));
    }

    private static T Int32Handler<T>(byte[] bytes, out int bytesRead)
    {
        bytesRead = 4;
        return (T)Enum.ToObject(typeof(T), BitConverter.ToInt32(bytes, 0));
    }

    private static T UInt64Handler<T>(byte[] bytes, out int bytesRead)
    {
        bytesRead = 8;
        return (T)Enum.ToObject(typeof(T), BitConverter.ToUInt64(bytes, 0));
    }

    private static T Int64Handler<T>(byte[] bytes, out int bytesRead)
    {
        bytesRead = 8;
        return (T)Enum.ToObject(typeof(T), BitConverter.ToInt64(bytes, 0));
    }
}
