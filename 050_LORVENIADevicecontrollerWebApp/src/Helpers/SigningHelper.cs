using System;
using System.IO;
using System.Xml;
using RENBETIX.Extensions.Signing.RSA.Services;

namespace LORVENIA.Devicecontroller.WebApp.Helpers
{
    public static class SigningHelper
    {
        /// <summary>
        /// Whether an uploaded profile is RSA-signed: its root element is SignedData
        /// (&lt;SignedData&gt;&lt;Data&gt;Base64&lt;/Data&gt;&lt;Signature&gt;Base64&lt;/Signature&gt;&lt;/SignedData&gt;).
        /// Anything that is no XML counts as unsigned.
        /// </summary>
        public static bool CheckIsXmlProfileBufferSigned(byte[] buffer)
        {
            if (buffer == null || buffer.Length == 0)
            {
                return false;
            }

            try
            {
                using var reader = XmlReader.Create(new MemoryStream(buffer), new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit });
                return reader.MoveToContent() == XmlNodeType.Element && reader.LocalName == RSASigningService.SignedDataElementName;
            }
            catch (XmlException)
            {
                return false;
            }
        }
    }
}
