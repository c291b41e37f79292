using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class for Device system information</summary>
    public class SystemInfoModel
    {
        /// <summary>Name des Herstellers</summary>
        public string HerstellerInfo { get; set; }

        /// <summary>FirmwareVersion</summary>
        public string FirmwareVersion { get; set; }

        /// <summary>SystemImageVersion</summary>
        public Version SystemImageVersion { get; set; }

        /// <summary>SystemImageVersion as string</summary>
        public string SystemImageVersionString { get; set; }

        /// <summary>TCServiceInfo</summary>
        public TCSystemInfoModel TCSystemInfo { get; set; }

        /// <summary>ZTServiceInfo</summary>
        public ZTSystemInfoModel ZTSystemInfo { get; set; }

        /// <summary>Device Identity Hash Model</summary>
        public DeviceIdentityModel DeviceIdentity { get; set; }

        /// <summary>Additional comment</summary>
        public string Comment { get; set; }

        /// <summary>Device hostname </summary>
        public string Hostname { get; set; }
	}
}
