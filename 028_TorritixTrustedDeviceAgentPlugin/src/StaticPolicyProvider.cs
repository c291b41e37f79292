/*
 * Builds one in-memory static policy document by merging XML strings from a scanner into a
 * PolicyGroups root, and keeps it as text in _policy. By default the strings come from agent
 * plugins that implement IStaticPolicyExtender, so the scan needs an agent from an earlier
 * Initialize call. GetPolicyRaw runs Initialize again on every call, reparses the text and picks a
 * group element by name. GetPolicy then turns the group text into an object, as XML or JSON
 * depending on its first character. Callers cannot pass default objects or types, because this
 * provider only reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using DaldeLix.Common;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.PolicyManager.Interfaces;
using Newtonsoft.Json;
using DaldeLix.Interfaces;

namespace Torritix.TrustedDevice.Agent.Plugin.PolicyProxy
{
    public sealed class StaticPolicyProvider : IPolicyProvider, IDisposable
    {
        /// <summary>
        /// Each yielded string should be an XML document with a PolicyGroups element at top level;
        /// null strings are skipped.
        /// </summary>
        public delegate IEnumerable<string> PolicyScanner();

        /// <summary>
        /// Indented merged XML, set only after a scan imports at least one node. A failed
        /// Initialize leaves the earlier value in place, and Close clears it.
        /// </summary>
        private string _policy;
        /// <summary>
        /// Replaced only by a non-null Initialize argument, so calls to Initialize(null) keep using
        /// the stored agent.
        /// </summary>
        private IAgent _agent;
        private PolicyScanner ScanPolicySources { get; } 
        private readonly ILogHelper _logHelper;
        private const string PolicyRoot = "PolicyGroups";

        public event GlobalPolicyUpdateEventHandler PolicyUpdate;

        public StaticPolicyProvider(ILogHelper logHelper, PolicyScanner policyScanner = null)
        {
            _logHelper = logHelper ?? throw new ArgumentNullException($"{nameof(logHelper)}");
            ScanPolicySources = policyScanner ?? ScanAssemblies;
        }

        /// <inheritdoc />
        public bool PolicyAvailable => _policy != null;

        /// <inheritdoc />
        public PolicyProviderType ProviderType => PolicyProviderType.LocalFile;

        /// <summary>
        /// Walks forward through siblings only and never into children. It returns the first node
        /// whose local name matches ignoring case, or null. Example: starting at a document's
        /// declaration, it skips it and lands on the PolicyGroups element.
        /// </summary>
        private static XmlNode FindPolicyNode(XmlNode start, string nodeName = PolicyRoot)
        {
            var node = start;
            while (node != null && !node.LocalName.Equals(nodeName, StringComparison.InvariantCultureIgnoreCase))
            {
                node = node.NextSibling;
            }
            return node;
        }

        private IEnumerable<string> ScanAssemblies()
        {
            // The iterator runs lazily, so this lookup happens only when ScanForPolicies
            // enumerates the sources. A null result yields an empty sequence.
            var plugins = _agent.FindPluginsByType(typeof(IStaticPolicyExtender));
            if (plugins == null)
            {
                yield break;
            }

            foreach (var i in plugins)
            {
                var p = (IStaticPolicyExtender)i;
                // Each plugin gets its own runtime type as the argument.
                yield return p.GetExtendedPolicy(i.GetType());
            }
        }

        /// <summary>
        /// Returns true only when at least one child node was copied into doc.
        /// </summary>
        private bool ScanForPolicies(ref XmlDocument doc)
        {
            var ret = false;
            try
            {
                // doc.FirstChild is the XML declaration, so the sibling search moves on to the
                // root element.
                var polNode = FindPolicyNode(doc.FirstChild, PolicyRoot);
                if (polNode != null)
                {
                    // scan condition
                    foreach (var s in ScanPolicySources())
                    {
                        if (s == null)
                        {
                            continue;
                        }

                        // A null XmlResolver on both the document and the reader stops external
                        // entities and DTDs from being fetched while source strings are parsed.
                        var inDoc = new XmlDocument()
                        {
                            XmlResolver = null,
                        };
                        using (var str = new StringReader(s))
                        using (var xr = XmlReader.Create(str, new XmlReaderSettings { XmlResolver = null}))
                        {
                            inDoc.Load(xr);
                            // A source without a top-level PolicyGroups element adds nothing.
                            var inNode = FindPolicyNode(inDoc.FirstChild, PolicyRoot);
                            if (inNode == null)
                            {
                                continue;
                            }

                            // Every child is deep-copied into this document, so groups from later
                            // sources are appended after earlier ones.
                            for (var child = inNode.FirstChild; child != null; child = child.NextSibling)
                            {
                                var importNode = doc.ImportNode(child, true);
                                polNode?.AppendChild(importNode);
                                ret = true;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception stops the remaining sources. Nodes already imported stay, and ret
                // keeps its value, so Initialize can still save a partial merge.
                _logHelper.LogException(ex);
            }

            return ret;
        }
        
        /// <inheritdoc />
        public void Close()
        { 
            _policy = null;
        }

        /// <inheritdoc />
        public void Initialize(IAgent agent)
        {
            // do not overwrite an existing agent with a null
            if (agent != null)
            {
                _agent = agent;
            }

            // A fresh document on each call means repeated calls rebuild the policy instead of
            // adding to it.
            var doc = new XmlDocument { XmlResolver = null };
            var dec = doc.CreateXmlDeclaration("1.0", "UTF-8", null);
            doc.AppendChild(dec);

            var root = doc.CreateElement(PolicyRoot);
            doc.AppendChild(root);
            if (!ScanForPolicies(ref doc))
            {
                // _policy is not cleared here, so any earlier result stays available.
                _logHelper.LogError($"{nameof(Initialize)} - Assembly scan failed");
            }
            else
            {
                // UTF-8 without a BOM, so the decoded string starts with the declaration rather
                // than a U+FEFF character.
                var ws = new XmlWriterSettings { Encoding = new UTF8Encoding(false), Indent = true };
                try
                {
                    using var memoryStream = new MemoryStream();
                    using var xw = XmlWriter.Create(memoryStream, ws);
                    doc.Save(xw);
                    _policy = Encoding.UTF8.GetString(memoryStream.ToArray());
                }
                catch (Exception ex)
                {
                    _logHelper.LogException($"{nameof(Initialize)} - Caught exception during XML string extraction", ex);
                }
            }

            // Catches both a failed scan with no earlier policy and a failed save.
            if (string.IsNullOrWhiteSpace(_policy))
            {
                _logHelper.LogError($"{nameof(Initialize)} - Acquired policy is invalid");
            }
        }

        /// <inheritdoc />
        public T GetPolicy<T>(string policyGroup, T defaultObject = default) where T : IPolicyObject
        {
            // This provider cannot fill a caller's object, so a supplied default is an error and
            // throws rather than being ignored.
            if (defaultObject != null)
            {
                _logHelper.LogError($@"Static policy {nameof(GetPolicy)} for {policyGroup} with non-null default object");
                throw new ArgumentOutOfRangeException(nameof(defaultObject), @"Static policy provider cannot override existing object");
            }
            // A blank group returns default(T) without rebuilding the policy.
            if (string.IsNullOrWhiteSpace(policyGroup))
            {
                _logHelper.LogError($"{nameof(GetPolicyRaw)} - Invalid policy group");
                return default;
            }

            var rawPolicy = string.Empty;
            try
            {
                // GetPolicyRaw rebuilds the policy from the sources each time. If it throws,
                // rawPolicy stays empty and only a log entry remains.
                rawPolicy = GetPolicyRaw(policyGroup);
            }
            catch (Exception ex)
            {
                _logHelper.LogException($"{nameof(GetPolicy)} - Caught exception during raw policy extraction for {policyGroup}", ex);
            }
            var policy = default(T);
            if (!string.IsNullOrWhiteSpace(rawPolicy))
            {
                // DeserializePolicy returns default when parsing fails, which the null check below
                // reports.
                policy = DeserializePolicy<T>(policyGroup, rawPolicy);
            }
            else
            {
                _logHelper.LogError($"{nameof(GetPolicy)} - Raw policy is invalid for {policyGroup}");
            }

            if (policy == null)
            {
                _logHelper.LogError($"{nameof(GetPolicy)} - Failed to acquire policy for {policyGroup}");
            }

            return policy;
        }

        /// <summary>
        /// Deserialize acquired policy data into a policy object
        /// </summary>
        private T DeserializePolicy<T>(string policyGroup, string rawPolicy) where T : IPolicyObject
        {
            // The format is chosen by the first character. Example: an element with
            // encoding="json" gives its inner text, such as {"A":1}, which goes to JSON; any
            // OuterXml starts with '<' and goes to XML. Leading whitespace sends text down the
            // JSON path.
            if (rawPolicy.Length > 0 && rawPolicy[0] == '<')
            {
                XmlReader xr = null;
                try
                {
                    // The group element's name must match the root name XmlSerializer expects for
                    // T; otherwise Deserialize throws and default is returned.
                    var serializer = new XmlSerializer(typeof(T));
                    using var stringReader = new StringReader(rawPolicy);
                    xr = XmlReader.Create(stringReader, new XmlReaderSettings { XmlResolver = null});
                    var s = (T)serializer.Deserialize(xr);
                    return s;
                }
                catch (Exception ex)
                {
                    _logHelper.LogException($"{nameof(GetPolicy)} - Caught exception during raw policy XML deserialization for {policyGroup}", ex);
                    return default;
                }
                finally
                {
                    // The reader is disposed here because the using declaration above covers only
                    // the StringReader.
                    xr?.Dispose();
                }
            }

            try
            {
                var s = JsonConvert.DeserializeObject<T>(rawPolicy);
                return s;
            }
            catch (Exception ex)
            {
                _logHelper.LogException($"{nameof(GetPolicy)} - Caught exception during raw policy JSON deserialization for {policyGroup}", ex);
            }

            return default;
        }

        /// <inheritdoc />
        /// <remarks>Static policy group may contain policy object or group</remarks>
        public string GetPolicyRaw(string policyGroup, Type policyObjectType = null, string defaultPolicy = null)
        {
            // Uses the non-short-circuit '|', so both values are tested; either one being non-null
            // throws.
            if (policyObjectType != null| defaultPolicy != null)
            {
                _logHelper.LogError($@"Static policy {nameof(GetPolicyRaw)} for {policyGroup} with non-null default object or policy object type");
                throw new ArgumentOutOfRangeException(nameof(defaultPolicy), @"Static policy provider cannot override existing object");
            }
            
            try
            {
                // Rescans all sources with the stored agent on every call, so the result follows
                // the plugins' current output.
                Initialize(null);
            }
            catch (Exception ex)
            {
                _logHelper.LogException($"{nameof(GetPolicyRaw)} - Caught exception during initialization for {policyGroup}", ex);
            }

            if (string.IsNullOrWhiteSpace(_policy))
            {
                _logHelper.LogError($"{nameof(GetPolicyRaw)} - No policies were found");
                return null;
            }

            // A blank group returns the whole merged document, not null.
            if (string.IsNullOrWhiteSpace(policyGroup))
            {
                _logHelper.LogError($"{nameof(GetPolicyRaw)} - Invalid policy group");
                return _policy;
            }

            var rawPolicy = (string)null;
            var doc = new XmlDocument{ XmlResolver = null};
            XmlReader xr = null;
            try
            {
                using var stringReader = new StringReader(_policy);
                xr = XmlReader.Create(stringReader, new XmlReaderSettings { XmlResolver = null });
                doc.Load(xr);
            }
            catch (Exception ex)
            {
                // When loading fails, doc stays empty, FindPolicyNode gets null, and the method
                // ends with the missing-policy error.
                _logHelper.LogException($"{nameof(GetPolicyRaw)} - Caught exception during XML load for {policyGroup}", ex);
            }
            finally
            {
                xr?.Dispose();
            }

            var node = FindPolicyNode(doc.FirstChild, PolicyRoot);
            if (node != null)
            {
                // Asking for "PolicyGroups" returns the whole root. Any other name looks only at
                // the root's direct children, so with duplicate groups the first one imported
                // wins.
                if (!node.LocalName.Equals(policyGroup, StringComparison.InvariantCultureIgnoreCase))
                {
                    // GetPolicyAsString returns null when no child matches.
                    rawPolicy = GetPolicyAsString(FindPolicyNode(node.FirstChild, policyGroup));
                }
                // entire static policy
                else
                {
                    rawPolicy = node.OuterXml;
                }
            }

            if (!string.IsNullOrWhiteSpace(rawPolicy))
            {
                return rawPolicy;
            }

            _logHelper.LogError($"{nameof(GetPolicyRaw)} - Policy is missing or invalid");
            return null;
        }
        
        /// <summary>
        /// Determine encoding and return either the text or raw XML
        /// </summary>
        private static string GetPolicyAsString(XmlNode ele)
        {
            // Example: <Net encoding="json">{"a":1}</Net> gives {"a":1}. encoding="xml", or no
            // encoding attribute, gives the whole element. Any other value gives null, and the
            // match is case-sensitive, so "JSON" also gives null.
            string data = null;
            if (ele != null)
            {
                if (ele.NodeType == XmlNodeType.Element)
                {
                    var xmlElement = (XmlElement)ele;
                    if (xmlElement.HasAttribute("encoding"))
                    {
                        switch (xmlElement.GetAttribute("encoding"))
                        {
                            case "xml":
                                data = ele.OuterXml;
                                break;
                            case "json":
                                data = ele.InnerText;
                                break;
                            default:
                                break;
                        }
                    }
                    else
                    {
                        data = ele.OuterXml;
                    }
                }
                else
                {
                    // Non-element nodes matched by local name are returned as their OuterXml.
                    data = ele.OuterXml;
                }
            }
            return data;
        }
        
        /// <inheritdoc />
        public void Dispose()
        {
        }
        
    }
}
