using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Xml;
using System.Xml;
using System;

namespace DaldeLix.Common
{
    /// <summary>
    /// Implementation to sign XmlDocuments using xmldsig standard:
    ///     http://www.w3.org/TR/xmldsig-core/#sec-Signature
    ///
    /// This class is intended for signing configurationset files that will be deployed on client systems.
    /// Client systems will validate the xmlset during deployment
    /// </summary>
    [Obsolete("This class has been deprecated and is no longer supported. Please access LORVENIA.Security.1.1.28.nupkg or laterthrough Visual Studio package manager with package source set to https://artifactory.example/artifactory/api/nuget/nuget-release-local/ and use the XmlDocumentSigner it provides.")]
    public static class XmlDocumentSigner
    {
        /// <summary>
        /// Signs an Xmlset document based on xmldsig and Configurationsets spec
        /// </summary>
        /// <param name="xmlDoc">Param is assumed to be an Xml document to sign</param>
        /// <param name="cert">Xml document will be signed using cert.PrivateKey</param>
        /// /// <param name="useSha1">Xml document will be signed leveraging sha-1 method. This important to support clients that do not have Sha2 + xmldsig enhancement installed.</param> 
        public static string Sign(string xmlDoc, X509Certificate2 cert, bool useSha1)
        {
            //Following guidance from https://msdn.microsoft.com/en-us/library/ms229745(v=vs.110).aspx
            XmlDocument documentToSign = new XmlDocument() { PreserveWhitespace = true, XmlResolver = null };
            // PreserveWhitespace must stay true so the whitespace that is hashed matches what the
            // client reloads; a null XmlResolver stops external entities from being fetched while
            // loading.
            documentToSign.LoadXml(xmlDoc);

            // The SignedXml is built on the same document that receives the signature, so the
            // reference can resolve to it.
            SignedXml signedXml = new SignedXml(documentToSign);
            // cert.PrivateKey is null when the certificate carries no private key, and
            // ComputeSignature then fails.
            signedXml.SigningKey = cert.PrivateKey;

            //Add the clause on how to find the certificate containing the key pair. 
            //In production scenarios this cert will not contain the subject name and the client will find the cert in the authority store
            KeyInfoX509Data keyInfoX509 = new KeyInfoX509Data(cert, X509IncludeOption.EndCertOnly); //Includes the cert only. Client will validate against its cert store
            signedXml.KeyInfo.AddClause(keyInfoX509);

            //Step 3: Create a Reference object
            Reference reference = new Reference() { Uri = string.Empty };

            //Step 4: Add a Transform object to the Reference object.
            //Add in xmlc14n per the spec
            reference.AddTransform(new XmlDsigC14NTransform());
            XmlDsigEnvelopedSignatureTransform env = new XmlDsigEnvelopedSignatureTransform();
            // The enveloped transform makes the digest skip the Signature element itself, so
            // appending it to the root afterwards does not break verification.
            reference.AddTransform(env);

            //Add reference to signedxml object
            signedXml.AddReference(reference);

            //Use SHA-1 when requested for clients without SHA-2 support
            if (useSha1)
            {
                // Both the signature method and the digest method must be switched together, or
                // the signature mixes SHA-1 and the default hash.
                signedXml.SignedInfo.SignatureMethod = SignedXml.XmlDsigRSASHA1Url;
                reference.DigestMethod = SignedXml.XmlDsigSHA1Url;
            }

            //G5.4 Step 5 compute the signature
            signedXml.ComputeSignature();

            //G6 Step 6 get the XML representation of the signature and save it to an XMLElement object.
            XmlElement xmlDigitalSignature = signedXml.GetXml();

            //G7 Append the Xml signature node to the existing Doc
            if (documentToSign.DocumentElement != null)
            {
                // ImportNode is required because the signature element belongs to a different
                // owner document; if the root is missing, no signature is appended and the
                // unsigned XML is returned.
                documentToSign.DocumentElement.AppendChild(documentToSign.ImportNode(xmlDigitalSignature, true));
            }

            return documentToSign.OuterXml;
        }
    }
}
