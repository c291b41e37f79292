/*
 * Wraps a document's bytes as Base64 text with a UTC creation time and a signed flag, all set by
 * the Create factory from a raw buffer.
 */
using System;

namespace RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Models
{
    public class BerechtigungprofilModel
    {
        public DateTimeOffset Created { get; set; }
        public string Data { get; set; }
        public bool IsSignedData { get; set; }

        public static BerechtigungprofilModel Create(byte[] documentBuffer, bool isSigned)
        {
            if (documentBuffer == null)
            {
                throw new ArgumentNullException(nameof(documentBuffer));
            }

            // Created is converted to UTC, so its Offset is always zero.
            return new BerechtigungprofilModel
            {
                Created = DateTimeOffset.Now.ToUniversalTime(),
                Data = System.Convert.ToBase64String(documentBuffer),
                IsSignedData = isSigned,
            };
        }
    }
}
