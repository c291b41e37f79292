// .NET Framework 4.8 lacks members that this library calls (they came with .NET Core): RandomNumberGenerator.Fill,
// ObjectDisposedException.ThrowIf, Convert.To/FromHexString and string.Contains with a comparison. The net48 build
// gets them here, with the same behaviour.
namespace System
{
    /// <summary>
    /// The extension blocks add static members to the named types and one instance member to
    /// string, so the shared call sites compile on net48.
    /// </summary>
    internal static class Net48CoreMembers
    {
        extension(ObjectDisposedException)
        {
            public static void ThrowIf(bool condition, object instance)
            {
                if (condition)
                {
                    // The message names the full runtime type of the instance; a null instance
                    // gives a null name.
                    throw new ObjectDisposedException(instance?.GetType().FullName);
                }
            }
        }

        extension(Convert)
        {
            public static string ToHexString(byte[] inArray)
            {
                // BitConverter writes uppercase pairs joined by dashes, so {0x0A, 0xFF} becomes
                // "0A-FF" and then "0AFF".
                return BitConverter.ToString(inArray).Replace("-", string.Empty);
            }

            public static byte[] FromHexString(string s)
            {
                if (s.Length % 2 != 0)
                {
                    throw new FormatException("The input is not a valid hex string as its length is not a multiple of 2.");
                }

                var bytes = new byte[s.Length / 2];
                for (int i = 0; i < bytes.Length; i++)
                {
                    // Each pair at offset i*2 is parsed as base 16 in either case: "0aFF" gives
                    // 10, then 255. An empty string gives an empty array.
                    bytes[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
                }

                return bytes;
            }
        }

        extension(string text)
        {
            public bool Contains(string value, StringComparison comparisonType)
            {
                // An empty value is found at index 0, so it counts as contained.
                return text.IndexOf(value, comparisonType) >= 0;
            }
        }

        extension(System.Security.Cryptography.RandomNumberGenerator)
        {
            public static void Fill(byte[] data)
            {
                using (var random = System.Security.Cryptography.RandomNumberGenerator.Create())
                {
                    random.GetBytes(data);
                }
            }
        }
    }
}
