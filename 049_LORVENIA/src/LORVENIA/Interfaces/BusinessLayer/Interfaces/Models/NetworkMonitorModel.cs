using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System;
using System.Net.NetworkInformation;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// A snapshot of one interface. OperationalStatus uses the .NET NetworkInformation enum, while
    /// ConnectionQuality uses the scale that MobilfunkRssiInformationModel derives from RSSI.
    /// </summary>
    public class NetworkMonitorModel
    {
        /// <summary>
        /// der technische Schnittstellenname
        /// </summary>
        public string? InterfaceName { get; set; }

        /// <summary>
        /// der Operationsstatus
        /// </summary>
        public OperationalStatus OperationalStatus { get; set; }

        /// <summary>
        /// die Verbindungsqualität
        /// </summary>
        public EnumConnectionQuality ConnectionQuality { get; set; }

        /// <summary>
        /// der zuletzt geänderte Text
        /// </summary>
        public string? Message { get; set; }

        /// <summary>
        /// das Datum der letzten Änderung
        /// </summary>
        public DateTimeOffset LastChange { get; set; }
    }
}
