namespace RENBETIX.Extensions.Signing.RSA.Abstracts.Models
{
    /// <summary>
    /// Result of checking a signed buffer: Status tells whether the signature matched the key, and
    /// BufferData holds the signed content without its signature.
    /// </summary>
    public class VerifyResultModel
    {
        public bool Status { get; set; }

        public byte[] BufferData { get; set; }
    }
}
