namespace Torritix.TrustedDevice.Common
{
    /// <summary>
    /// Token types of JSON web signatures (RFC 6750).
    /// </summary>
    public static class IETFJsonWebSignatureTokens
    {
        public const string BearerTokenType = "Bearer";
    }
}
