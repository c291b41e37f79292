/*
 * Converts objects to XML text and back with XmlSerializer; both public serialize methods go
 * through Serialize and differ only in the noNamespace flag. On any failure the error is logged
 * when a log is given, and the method returns null, or rethrows the original exception when
 * throwExceptions is true.
 */
namespace DaldeLix.Common
{
    using System;
    using System.IO;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    /// <summary>
    /// XML (de)serialization of the objects the agent passes as text (reboot settings, toaster requests, policies).
    /// </summary>
    public static class XmlHelper
    {
        public static string SerializeObject(object obj, ILog log = null, bool throwExceptions = false)
        {
            return Serialize(obj, false, log, throwExceptions);
        }

        public static string SerializeObjectNoNamespace(object obj, ILog log = null, bool throwExceptions = false)
        {
            return Serialize(obj, true, log, throwExceptions);
        }

        public static object DeserializeObject(Type type, string xml, ILog log = null, bool throwExceptions = false)
        {
            try
            {
                using (var reader = new StringReader(xml))
                {
                    // The result is an object and the caller casts it to the requested type; a
                    // null xml makes the StringReader constructor throw, which this catch handles.
                    return new XmlSerializer(type).Deserialize(reader);
                }
            }
            catch (Exception e)
            {
                log?.Error("XML deserialization of {0} failed - {1}", type, e.Message);
                if (throwExceptions)
                {
                    // A bare throw keeps the original stack trace.
                    throw;
                }

                return null;
            }
        }

        private static string Serialize(object obj, bool noNamespace, ILog log, bool throwExceptions)
        {
            try
            {
                var builder = new StringBuilder();
                // The no-namespace form also omits the XML declaration.
                using (var writer = XmlWriter.Create(builder, new XmlWriterSettings { OmitXmlDeclaration = noNamespace }))
                {
                    var namespaces = new XmlSerializerNamespaces();
                    if (noNamespace)
                    {
                        // An empty prefix mapped to an empty namespace stops XmlSerializer from
                        // adding its default xsi and xsd declarations; passing null keeps them.
                        namespaces.Add(string.Empty, string.Empty);
                    }

                    new XmlSerializer(obj.GetType()).Serialize(writer, obj, noNamespace ? namespaces : null);
                }

                // The builder is read only after the using block has disposed the writer, which
                // flushes the pending output.
                return builder.ToString();
            }
            catch (Exception e)
            {
                // A null obj fails at obj.GetType() above, so the log uses obj?.GetType() to avoid
                // a second exception here.
                log?.Error("XML serialization of {0} failed - {1}", obj?.GetType(), e.Message);
                if (throwExceptions)
                {
                    throw;
                }

                return null;
            }
        }
    }
}
