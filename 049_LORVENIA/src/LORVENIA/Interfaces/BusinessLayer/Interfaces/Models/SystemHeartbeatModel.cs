using RENBETIX.Extensions.ClientCore.Abstracts;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT;
using System;
using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
	/// <summary>Model class for Device heartbeat information</summary>
	public class SystemHeartbeatModel
	{
		/// <summary>Network IP</summary>
		public string Host { get; set; }

		/// <summary>Network Hostname</summary>
		public string Hostname { get; set; }

		/// <summary>Network Subnet</summary>
		public string NetworkSubnet { get; set; }

		// Gerätetyp, sofern zuweisbar (z.B. VZK)
		public string DeviceType { get; set; }

		// Gerätename, sofern zuweisbar (z.B. CZK3)
		public string DeviceName { get; set; }

		// Firmware Version
		public string FirmwareVersion { get; set; }

		/// <summary>SerialNumber</summary>
		/// <example>S2140149</example>	
		public string SerialNumber { get; set; }


		/// <summary>
		/// Zusätzliche Informationen, z.B. Strompoolstatus, ...
		/// </summary>
		public Dictionary<string, string> Values { get; set; } 
		
	}
}
