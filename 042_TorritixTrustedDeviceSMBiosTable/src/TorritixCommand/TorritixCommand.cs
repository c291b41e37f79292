using Torritix.TrustedDevice.Common.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using Torritix.TrustedDevice.SMBiosTableLib.Implementations;
using Torritix.TrustedDevice.SMBiosTableLib.SmbiosStrategy;
using System.Threading;
using Torritix.TrustedDevice.SMBiosTableLib.Tokens;
using Torritix.TrustedDevice.SMBiosTableLib.Interfaces;
using Torritix.TrustedDevice.Common;
using System.Management;

namespace Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand
{
    public class TorritixCommand : ITorritixCommand
    {
        private List<BiosAttributeToken> biosAttributeTokens;

        public TorritixCommand(ISMBiosTable smbiosTable, ITorritixRawCommand torritixRawCommand, IPldmAttributeTable pldmTable)
        {
            this.SMBiosTable = smbiosTable;
            RawCommand = torritixRawCommand;
            PLDMTable = pldmTable;
            biosAttributeTokens = new List<BiosAttributeToken>();
        }

        public void RefreshAttributeTokens()
        {
            // Builds into a local list and swaps it in only at the end, so a throw from
            // GetAttributeTokens leaves the previous token list untouched.
            List<BiosAttributeToken> biosAttributeTokens = new List<BiosAttributeToken>();
            foreach (Tuple<ushort, ushort, ushort> attributeToken in SMBiosTable.GetAttributeTokens())
            {
                // Each tuple maps positionally onto the BiosAttributeToken constructor; the item
                // order must match its parameter order.
                biosAttributeTokens.Add(new BiosAttributeToken(attributeToken.Item1, attributeToken.Item2, attributeToken.Item3));
            }
            this.biosAttributeTokens = biosAttributeTokens;
        }

        public IEnumerable<IBiosAttributeToken> GetSupportedTokens()
        {
            // Empty until RefreshAttributeTokens has run, since the constructor starts with an
            // empty list.
            return biosAttributeTokens;
        }

        public IBiosAttributeToken GetAttributeToken(ushort requestedToken)
        {
            // Single throws InvalidOperationException when no token or more than one token
            // matches, so duplicate token numbers in the table make the lookup fail.
            return biosAttributeTokens.Single(x => x.Token == requestedToken);
        }

        /// <summary>
        /// Create a BiosAttributeData from the returned data by torritix command
        /// </summary>
        /// <param name="value">value returned from torritixCommand</param>
        /// <param name="min">min returned from torritixCommand</param>
        /// <param name="max">max returned from torritixCommand</param>
        /// <returns>Instance of BiosAttributeData</returns>
        private static BiosAttributeData CreateAttributeData(BiosAttributeToken token, short value, short min, short max)
        {
            // A boolean token counts as on only when the stored value equals its ValueOrLength;
            // any other value reads as off.
            if (token.IsBoolean)
            {
                // The casts to ushort reinterpret the bits, so a negative short such as -1 becomes
                // 65535.
                return new BiosAttributeData(value == token.ValueOrLength, (ushort)value, (ushort)min, (ushort)max);
            }
            else
            {
                return new BiosAttributeData((ushort)value, (ushort)value, (ushort)min, (ushort)max);
            }
        }

        public IBiosAttributeData GetCurrentValue(IBiosAttributeToken token)
        {
            // Only the concrete BiosAttributeToken carries Location, so other IBiosAttributeToken
            // implementations are rejected.
            if (token is BiosAttributeToken)
            {
                BiosAttributeToken nameToken = token as BiosAttributeToken;
                var result = RawCommand.ReadNonVolatileStorage(nameToken.Location);
                return CreateAttributeData(nameToken, result.Item1, result.Item2, result.Item3);
            }
            throw new TorritixCommandException("Bad interface");
        }

        public IBiosAttributeData SetValue(IBiosAttributeToken token, ushort value)
        {
            if (token is BiosAttributeToken)
            {
                BiosAttributeToken nameToken = token as BiosAttributeToken;
                // Boolean tokens are turned on through SetValueOn instead, which writes the
                // token's own ValueOrLength.
                if (nameToken.IsBoolean)
                {
                    throw new TorritixCommandException("Token is not a variable token");
                }
                // The data returned is built from what the write call hands back, not from the
                // value that was requested.
                Tuple<short, short, short> result = RawCommand.WriteNonVolatileStorage(nameToken.Location, value);
                return CreateAttributeData(nameToken, result.Item1, result.Item2, result.Item3);
            }
            throw new TorritixCommandException("Bad interface");
        }

        public BiosAttributeData SetValueOn(IBiosAttributeToken token)
        {
            if (token is BiosAttributeToken)
            {
                BiosAttributeToken nameToken = token as BiosAttributeToken;
                if (nameToken.IsBoolean)
                {
                    // Writes ValueOrLength, the same value CreateAttributeData compares against,
                    // so a successful write reads back as true.
                    var result = RawCommand.WriteNonVolatileStorage(nameToken.Location, nameToken.ValueOrLength);
                    return CreateAttributeData(nameToken, result.Item1, result.Item2, result.Item3);
                }
                throw new TorritixCommandException("Token is not a boolean token");
            }
            throw new TorritixCommandException("Bad interface");
        }

        /// <summary>
        /// Gets the active boot list type for the system
        /// </summary>
        /// <returns>Boot list type</returns>
        public BootListType GetActiveBootList()
        {
            return RawCommand.GetActiveBootList();
        }

        /// <summary>
        ///  Sets the active boot list for either type Legacy or UEFI
        /// </summary>
        /// <param name="newBootListType">Boot list type to set</param>
        /// <returns>
        /// True if success
        /// False if failed
        /// </returns>
        public bool SetActiveBootList(BootListType newBootListType)
        {
            return RawCommand.SetActiveBootList(newBootListType);
        }

        /// <summary>
        /// Gets if admin password is enabled for the system
        /// </summary>
        /// <returns>True if Admin password enabled, false if not</returns>
        public bool IsAdminPasswordEnabled()
        {
            return RawCommand.IsAdminPasswordEnabled();
        }

        /// <summary>
        /// Get PLDM Attribute Names
        /// </summary>
        /// <returns>list of pldm attribute names</returns>
        public IEnumerable<string> GetPldmAttributeNames(CancellationToken cancellationToken)
        {
            List<string> attribNames = new List<string>();

            // A null PLDM table means PLDM is unsupported; this returns an empty list here, while
            // GetPldmAttributeType throws.
            if (PLDMTable == null)
            {
                return attribNames;
            }

            // The tables are reset and then reloaded, so every call rereads them instead of
            // reusing a loaded copy.
            PLDMTable.ResetPldmTables();

            // Cancellation is checked between the slow steps and returns an empty list rather than
            // throwing.
            if (cancellationToken.IsCancellationRequested)
            {
                return attribNames;
            }

            PLDMTable.LoadPldmTables(true, cancellationToken);

            if (cancellationToken.IsCancellationRequested)
            {
                return attribNames;
            }


            var allAttribs = PLDMTable.GetAttributes().Select(x => x.Item1).ToList();

            foreach (var attrib in allAttribs)
            {
                // Keeps only the text before the first '[', so "Name[2]" becomes "Name"; several
                // indexed entries can therefore give duplicate names.
                if (attrib.Contains('['))
                    attribNames.Add(attrib.Substring(0, attrib.IndexOf('[')));
                else
                    attribNames.Add(attrib);
            }

            return attribNames;
        }

        /// <summary>
        /// Get the PLDM attribute type from the PLDM tables
        /// </summary>
        /// <param name="attributeName">name of attribute to find</param>
        /// <returns>Type of Attribute</returns>
        public PldmAttributeType GetPldmAttributeType(string attributeName)
        {
            if (PLDMTable == null)
            {
                throw new TorritixCommandException("PLDM not supported");
            }

            var attribValue = PLDMTable.GetValue(attributeName);

            try
            {
                // A record that is not a CaciValueTableRecord, including null, has its failure
                // turned into TorritixCommandException here.
                return (PldmAttributeType)((CaciValueTableRecord)attribValue).Header.AttributeType;
            }
            catch (InvalidCastException)
            {
                throw new TorritixCommandException("Bad Attribute Type Cast");
            }
        }

        /// <summary>
        /// Get the PLDM attribute value from WMI through running the WmiEnumerator
        /// </summary>
        /// <param name="wmiHelper">wmi helper to use</param>
        /// <param name="wmiEnumerator">ManagementObjects returned from running wmi query</param>
        /// <param name="attributeName">attribute name to look for</param>
        /// <returns>Value of attribute name, null otherwise</returns>
        private static string GetPldmAttributeValueFromWmi(IWmiHelperWrapper wmiHelper, IEnumerator<ManagementBaseObject> wmiEnumerator, string attributeName)
        {
            if (wmiHelper == null || wmiEnumerator == null)
            {
                return null;
            }

            try
            {
                // Reset lets the same enumerator be scanned again for each attribute lookup.
                wmiEnumerator.Reset();
                while (wmiEnumerator.MoveNext())
                {
                    ManagementBaseObject pmgrObj = wmiEnumerator.Current;
                    // GetProp returning null here throws, and the catch below turns that into a
                    // null result.
                    if (wmiHelper.GetProp(pmgrObj, "AttributeName").Equals(attributeName))
                    {
                        return wmiHelper.GetProp(pmgrObj, "CurrentValue");
                    }
                }
            }
            catch
            {
                return null;
            }

            return null;
        }
        /// <summary>
        /// Process PLDM Enumeration attribute
        /// </summary>
        /// <param name="attribValue">Attribute value that was setup</param>
        /// <param name="attributeName">Attribute name to process</param>
        private List<string> ProcessEnumerationAttribute(IWmiHelperWrapper wmiHelper, IEnumerator<ManagementBaseObject> wmiEnumerator, ICaciValueTableRecord attribValue, string attributeName)
        {
            try
            {
                List<string> value = new List<string>();
                string currentValueFromWmi = GetPldmAttributeValueFromWmi(wmiHelper, wmiEnumerator, attributeName);

                // An empty or missing WMI value falls back to the PLDM tables, which can yield
                // several current values; WMI gives at most one.
                if (string.IsNullOrEmpty(currentValueFromWmi))
                {
                    // get current value of the attribute from PLDM tables
                    CaciAttributeBiosEnumeration biosAttrib = (CaciAttributeBiosEnumeration)PLDMTable.GetAttribute(attributeName);

                    foreach (var indexHandle in ((CaciValueBiosEnumeration)attribValue).CurrentValueStringHandleIndexes)
                    {
                        // Each current-value index selects a slot in the attribute's
                        // PossibleValueStringHandles, and that handle is then resolved to text.
                        value.Add(PLDMTable.GetStringForHandle(biosAttrib.PossibleValueStringHandles[indexHandle]));
                    }
                }
                else
                {
                    value.Add(currentValueFromWmi);
                }

                return value;
            }
            catch (InvalidCastException)
            {
                throw new TorritixCommandException("Bad Attribute Value Cast");
            }
        }

        /// <summary>
        /// Gets the integer value from an ICaciValueTableRecord
        /// </summary>
        /// <param name="attribValue">Record to pull value from</param>
        /// <returns>Integer value</returns>
        private static ulong GetIntegerValueFromAttribute(ICaciValueTableRecord attribValue)
        {
            try
            {
                return ((CaciValueBiosInteger)attribValue).CurrentValue;
            }
            catch (InvalidCastException)
            {
                throw new TorritixCommandException("Bad Attribute Value Cast");
            }
        }

        /// <summary>
        /// Process PLDM integer attribute
        /// </summary>
        /// <param name="attribValue">Attribute value that was setup</param>
        /// <param name="attributeName">Attribute name to process</param>
        private static ulong ProcessIntegerAttribute(IWmiHelperWrapper wmiHelper, IEnumerator<ManagementBaseObject> wmiEnumerator, ICaciValueTableRecord attribValue, string attributeName)
        {
            try
            {
                ulong value;
                string currentValueFromWmi = GetPldmAttributeValueFromWmi(wmiHelper, wmiEnumerator, attributeName);

                if (string.IsNullOrEmpty(currentValueFromWmi))
                {
                    // get current value of the attribute from PLDM tables
                    value = GetIntegerValueFromAttribute(attribValue);
                }
                else
                {
                    // A WMI value that is not a plain unsigned number, such as "-1" or "0x10",
                    // falls back to the PLDM table value.
                    if (ulong.TryParse(currentValueFromWmi, out ulong ulongValue))
                    {
                        value = ulongValue;
                    }
                    else
                    {
                        value = GetIntegerValueFromAttribute(attribValue);
                    }
                }
                return value;
            }
            catch (InvalidCastException)
            {
                throw new TorritixCommandException("Bad Attribute Value Cast");
            }
        }

        /// <summary>
        /// Get the PLDM attribute value from PLDM tables
        /// </summary>
        /// <param name="wmiHelper">wmi helper to use</param>
        /// <param name="wmiEnumerator">ManagementObjects returned from running wmi query</param>
        /// <param name="attributeName">name of attribute to find</param>
        /// <returns>PLDM value of requested attribute, null otherwise</returns>
        public IPldmConsolidatedValue GetPldmAttributeValue(IWmiHelperWrapper wmiHelper, IEnumerator<ManagementBaseObject> wmiEnumerator, string attributeName)
        {
            if (PLDMTable == null)
            {
                return null;
            }

            var attribValue = PLDMTable.GetValue(attributeName);

            PldmAttributeType attribType;
            try
            {
                // The type is read from the record header before the concrete-type checks below,
                // so a non-record value fails here first.
                attribType = (PldmAttributeType)((CaciValueTableRecord)attribValue).Header.AttributeType;
            }
            catch (InvalidCastException)
            {
                throw new TorritixCommandException("Bad Attribute Type Cast");
            }

            PldmConsolidatedValue ret = new PldmConsolidatedValue
            {
                AttributeName = attributeName,
                AttributeType = attribType
            };

            // An exact type match is used, so a subclass of any of these record types sets no
            // value field and goes straight to Validate.
            if (attribValue.GetType().Equals(typeof(CaciValueBiosInteger)))
            {
                ret.IntegerValue = ProcessIntegerAttribute(wmiHelper, wmiEnumerator, attribValue, attributeName);
            }
            else if (attribValue.GetType().Equals(typeof(CaciValueBiosString)))
            {
                try
                {
                    // String values come only from the PLDM table; WMI is not consulted for them.
                    ret.StringValue = ((CaciValueBiosString)attribValue).CurrentString;
                }
                catch (InvalidCastException)
                {
                    throw new TorritixCommandException("Bad Attribute Value Cast");
                }
            }
            else if (attribValue.GetType().Equals(typeof(CaciValueBiosEnumeration)))
            {
                ret.EnumerationValues = ProcessEnumerationAttribute(wmiHelper, wmiEnumerator, attribValue, attributeName);
            }
            // Validate runs on every result, including one whose record type matched none of the
            // branches.
            ret.Validate();
            return ret;
        }

        /// <summary>
        /// SMBIOS Table ISMBiosTable
        /// </summary>
        private ISMBiosTable SMBiosTable { get; }

        /// <summary>
        /// Raw Command
        /// </summary>
        private ITorritixRawCommand RawCommand { get; }

        /// <summary>
        /// Pldm Table used to get pldm attributes
        /// </summary>
        private IPldmAttributeTable PLDMTable { get; }
    }
}
