namespace DaldeLix.Common
{
    using System.Security;

    /// <summary>
    /// Moves secrets out of plain strings.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Copies the string into a read-only SecureString and drops the caller's reference to the plain text.
        /// </summary>
        public static SecureString StringToSecureString(ref string value)
        {
            var secure = new SecureString();
            foreach (var c in value ?? string.Empty)
            {
                secure.AppendChar(c);
            }

            secure.MakeReadOnly();
            ClearString(ref value);
            return secure;
        }

        /// <summary>
        /// Drops the caller's reference to a plain-text secret.
        /// </summary>
        public static void ClearString(ref string value)
        {
            value = null;
        }
    }
}
