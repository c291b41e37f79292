using Torritix.TrustedDevice.SMBiosTableLib.TorritixCommand;
using System;
using System.Collections.Generic;

namespace Torritix.TrustedDevice.SMBiosTableLib.Interfaces
{
    /// <summary>
    /// Interface for IPldmConsolidatedValue
    /// </summary>
    public interface IPldmConsolidatedValue
    {
        /// <summary>
        /// Name of the attribute
        /// </summary>
        public string AttributeName { get; set; }

        /// <summary>
        /// Type of the attribute
        /// </summary>
        public PldmAttributeType AttributeType { get; set; }

        /// <summary>
        /// Relevant value as string
        /// </summary>
        /// <returns>The relevant value as string</returns>
        string RelevantValueAsString();

        /// <summary>
        /// Convert into Json
        /// </summary>
        /// <returns>The Consolidated Value object as Json string</returns>
        string ToJson();

        /// <summary>
        /// Integer value of the attribute
        /// </summary>
        public ulong IntegerValue { get; set; }

        /// <summary>
        /// String value of the attribute
        /// </summary>
        public string StringValue { get; set; }

        /// <summary>
        /// Enumeration values of the attribute
        /// </summary>
        public List<string> EnumerationValues { get; set; }
    }
}
