/**
 * Defines the Endpoint Data Plugin object, which encapsulates the device information that is to be 
 * shared with other plugins and servers.
 */

using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Common.DataObjects;
using Torritix.TrustedDevice.Common.Interfaces;
using System;
using System.Globalization;

namespace Torritix.TrustedDevice.Agent.Plugin.EndpointData.DataModel
{
    /// <summary>
    /// Model (data object) for the endpoint data service which can be marshaled.
    /// </summary>
    [Serializable]
    [System.Xml.Serialization.XmlRoot("EndpointDataInfo")]
    public class EndpointDataInfo : IEndpointDataInfo
    {
        private readonly ISystemInformation _systemInformation;
        private readonly IRegistryInformation _registryInformation;
        private readonly IEndpointGeoLocation _endpointGeoLocation;
        private readonly ILogHelper _log;

        /// <summary>
        /// Defines the time of when this data object instance was created.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public DateTime LocalTimeStamp
        {
            get; set;
        }

        /// <summary>
        /// Defines the Service Tag
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string ServiceTag
        {
            get; set;
        }

        /// <summary>
        /// Defines the BIOS version
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string BiosVersion
        {
            get; set;
        }

        /// <summary>
        /// Defines the Image ID
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string ImageId
        {
            get; set;
        }

        /// <summary>
        /// Defines the Model ID
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string ModelId
        {
            get; set;
        }

        /// <summary>
        /// Defines the Operating system GEO location
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string OperatingSystemGeoLocation
        {
            get; set;
        }

        /// <summary>
        /// Defines the Operating system version
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string OperatingSystemVersion
        {
            get; set;
        }

        /// <summary>
        /// Protected constructor used by IPC service clients.
        /// </summary>
        protected EndpointDataInfo()
        {
            // Used by deserialization. It creates its own log helper because no caller supplies
            // one.
            _log = new Torritix.TrustedDevice.LogHelper();
            _systemInformation = new Torritix.TrustedDevice.Common.Factory.SystemInformationFactory(_log).Create();
            _registryInformation = new Torritix.TrustedDevice.Common.Helpers.RegistryInformation();
            _endpointGeoLocation = new Torritix.TrustedDevice.Common.DataObjects.EndpointGeoLocation();
        }

        public EndpointDataInfo(ILogHelper logHelper)
        {
            _log = logHelper ?? throw new ArgumentNullException(nameof(logHelper));
            _systemInformation = new Torritix.TrustedDevice.Common.Factory.SystemInformationFactory(_log).Create();
            _registryInformation = new Torritix.TrustedDevice.Common.Helpers.RegistryInformation();
            _endpointGeoLocation = new Torritix.TrustedDevice.Common.DataObjects.EndpointGeoLocation();
        }

        /// <summary>
        /// Injection constructor for tests. _log stays null here, and only the system information
        /// may be null; the other two are dereferenced in CollectData.
        /// </summary>
        public EndpointDataInfo(ISystemInformation systemInformation, IRegistryInformation registryInformation, IEndpointGeoLocation endpointGeoLocation)
        {
            _systemInformation = systemInformation;
            _registryInformation = registryInformation;
            _endpointGeoLocation = endpointGeoLocation;
        }

        public void CollectData()
        {
            // A null _systemInformation leaves these four fields null instead of throwing.
            ServiceTag = _systemInformation?.ServiceTag;
            BiosVersion = _systemInformation?.BiosVersion;
            ImageId = _systemInformation?.ImageId;
            ModelId = _systemInformation?.ModelId;
            
            OperatingSystemGeoLocation = _endpointGeoLocation.OperatingSystemGeoLocation();
            OperatingSystemVersion = _registryInformation.OperatingSystemVersion();

            // Local time, stamped last, so it marks the end of collection; GetData converts it to
            // UTC before comparing.
            LocalTimeStamp = DateTime.Now;
        }

        /// <summary>
        /// Create a string representation of the object.
        /// </summary>
        /// <returns>Object string</returns>
        public override string ToString()
        {
            string retValue = String.Empty;

            retValue = String.IsNullOrWhiteSpace(ServiceTag) ? retValue : retValue + "ServiceTag=" + ServiceTag;
            retValue = String.IsNullOrWhiteSpace(BiosVersion) ? retValue : retValue + ", BiosVersion=" + BiosVersion;
            retValue = String.IsNullOrWhiteSpace(ImageId) ? retValue : retValue + ", ImageId=" + ImageId;
            retValue = String.IsNullOrWhiteSpace(ModelId) ? retValue : retValue + ", ModelId=" + ModelId;

            retValue = String.IsNullOrWhiteSpace(OperatingSystemGeoLocation) ? retValue : retValue + ", OperatingSystemGeoLocation=" + OperatingSystemGeoLocation;
            retValue = String.IsNullOrWhiteSpace(OperatingSystemVersion) ? retValue : retValue + ", OperatingSystemVersion=" + OperatingSystemVersion;

            retValue = LocalTimeStamp == DateTime.MinValue ? retValue : retValue + ", TimeStamp=" + LocalTimeStamp.ToString(CultureInfo.InvariantCulture);

            // Every field after the first is prefixed with ", ", so when ServiceTag is blank a
            // leading ", " is cut. Example: ", BiosVersion=1" becomes "BiosVersion=1".
            retValue = retValue.StartsWith(",", StringComparison.InvariantCulture) ? retValue.Substring(2) : retValue;
            return retValue;
        }
    }
}
