namespace Torritix.GalveVex.Common.PluginInterfaces.Transmission;

using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;

/// <summary>
/// Settings needed to create a proxy to be used with transmission.
/// </summary>
[Serializable]
public class NetworkProxySettings
{
    /// <summary>
    /// Gets or sets the Host name.
    /// </summary>
    public string? Host { get; set; }

    /// <summary>
    /// Gets or sets the port.
    /// </summary>
    public int Port { get; set; }

    /// <summary>
    /// Gets or sets the network domain used when authenticating to the proxy if Domain authentication it used.
    /// </summary>
    public string? Domain { get; set; }

    /// <summary>
    /// Gets or sets the Username used when authenticating to the proxy, if needed.
    /// </summary>
    public string? Username { get; set; }

    /// <summary>
    /// Gets or sets the password used when authenticating to the proxy, if needed.
    /// </summary>
    [JsonConverter(typeof(SecureStringJsonConverter))]
    public SecureString? Password { get; set; }

    /// <summary>
    /// Initializes an instance of type <see cref="NetworkProxySettings"/>.
    /// </summary>
    /// <param name="host">Proxy Host name.</param>
    /// <param name="port">Proxy port.</param>
    /// <param name="domain">Proxy network domain.</param>
    /// <param name="username">Proxy username.</param>
    /// <param name="password">Proxy password.</param>
    public NetworkProxySettings(
        string host,
        int port,
        string domain,
        string username,
        SecureString password)
    {
        this.Host = host;
        this.Port = port;
        this.Domain = domain;
        this.Username = username;
        this.Password = password;
    }
}

/// <summary>
/// Secure Json ercryption.
/// </summary>
public class SecureStringJsonConverter : JsonConverter<SecureString>
{
    /// <summary>
    /// Serialize SecureString -> Base64 string.
    /// </summary>
    /// <param name="writer">Json writer.</param>
    /// <param name="value">Value to write.</param>
    /// <param name="serializer">Serializer.</param>
    public override void WriteJson(JsonWriter writer, SecureString? value, JsonSerializer serializer)
    {
        if (value == null)
        {
            writer.WriteNull();
            return;
        }

        // The plain UTF-16 bytes exist only for the duration of this call; the finally block
        // zeroes them even if protection or writing throws.
        byte[] plain = SecureStringToBytes(value);
        try
        {
            // CurrentUser scope means only the same Windows user account can unprotect the value,
            // so a settings file copied to another account cannot be read back.
            DataProtectionScope scope = DataProtectionScope.CurrentUser;
            byte[] protected_ = ProtectedData.Protect(plain, null, scope);
            // The ciphertext is binary, so it is written as Base64 to fit in a JSON string token.
            writer.WriteValue(Convert.ToBase64String(protected_));
        }
        finally
        {
            Array.Clear(plain, 0, plain.Length);
        }
    }

    /// <summary>
    /// Deserialize Base64 string -> SecureString.
    /// </summary>
    /// <param name="reader">Json reader.</param>
    /// <param name="objectType">Object type.</param>
    /// <param name="existingValue">Existing value.</param>
    /// <param name="hasExistingValue">Has existing value.</param>
    /// <param name="serializer">Serializer.</param>
    /// <returns>The <see cref="SecureString"/>, or null if there is no value.</returns>
    public override SecureString? ReadJson(
        JsonReader reader,
        Type objectType,
        SecureString? existingValue,
        bool hasExistingValue,
        JsonSerializer serializer)
    {
        // Both a JSON null and an empty or non-string token give a null password instead of an
        // error; any other token must be valid Base64 of data protected by this user.
        if (reader.TokenType == JsonToken.Null ||
            !((reader.Value as string)?.Length > 0))
        {
            return null;
        }

        byte[] ciphertext = Convert.FromBase64String((string)reader.Value!);
        DataProtectionScope scope = DataProtectionScope.CurrentUser;
        // Unprotect throws if the data was protected under another user or has been altered, so
        // deserialization fails instead of giving a wrong password.
        byte[] plain = ProtectedData.Unprotect(ciphertext, null, scope);

        try
        {
            return BytesToSecureString(plain);
        }
        finally
        {
            // The decrypted bytes are zeroed once they have been copied into the SecureString.
            Array.Clear(plain, 0, plain.Length);
        }
    }

    /// <summary>
    /// Utf16 conversion from <see cref="SecureString"/> to bytes.
    /// </summary>
    /// <param name="secureString">Secure string to convert from.</param>
    /// <returns><see cref="byte"/> array of Utf16 bytes.</returns>
    private static byte[] SecureStringToBytes(SecureString secureString)
    {
        IntPtr ptr = IntPtr.Zero;
        try
        {
            // The unmanaged copy is zeroed and freed in finally; if allocation failed, ptr is
            // still zero.
            ptr = Marshal.SecureStringToGlobalAllocUnicode(secureString);
            // Two bytes per UTF-16 char, so a 5-char password gives 10 bytes and the terminating
            // null is not copied.
            byte[] bytes = new byte[secureString.Length * 2];
            Marshal.Copy(ptr, bytes, 0, bytes.Length);
            return bytes;
        }
        finally
        {
            Marshal.ZeroFreeGlobalAllocUnicode(ptr);
        }
    }

    /// <summary>
    /// Utf16 conversion from bytes to <see cref="SecureString"/>.
    /// </summary>
    /// <param name="utf16Bytes">Bytes to turn into a <see cref="SecureString"/>.</param>
    /// <returns>A <see cref="SecureString"/>.</returns>
    private static SecureString BytesToSecureString(byte[] utf16Bytes)
    {
        char[] chars = Encoding.Unicode.GetChars(utf16Bytes);
        try
        {
            var secureStr = new SecureString();
            foreach (char c in chars)
            {
                secureStr.AppendChar(c);
            }

            // The returned SecureString is read-only, so callers cannot append to a deserialized
            // password.
            secureStr.MakeReadOnly();
            return secureStr;
        }
        finally
        {
            // The temporary char array holds the plain password, so it is cleared after copying.
            Array.Clear(chars, 0, chars.Length);
        }
    }
}
