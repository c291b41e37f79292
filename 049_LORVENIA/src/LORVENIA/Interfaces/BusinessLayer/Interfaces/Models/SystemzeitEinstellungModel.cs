using RENBETIX.Extensions.ClientCore.Abstracts;
using System;
using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    ///<summary>Model class for Systemzeiteinstellung</summary>
    public class SystemzeitEinstellungModel : StandardModel
    {
        /// <summary>
        /// Backing fields for plain get/set properties; no validation or conversion is applied.
        /// </summary>
        private DateTime _AktDateTimeInfo;
        private TimeZoneInfo _AktTimeZoneInfo;
        /// <summary>
        /// Array of every selectable time zone; null until a caller assigns it.
        /// </summary>
        private TimeZoneInfo[] _AvailableTimeZones;
        private string _AktZeitserver;

         /// <summary>
		///  Initializes a new instance of the SystemzeitEinstellungModel class.
		/// </summary>
		public SystemzeitEinstellungModel()
        {
        }

        /// <summary>Finalizes an instance of the SystemzeitEinstellungModel class.</summary>
        ~SystemzeitEinstellungModel()
        {
        }


        /// <summary>
        ///  Actual selected TimeZoneInfo
        /// </summary>
        public TimeZoneInfo AktTimeZoneInfo
        {
            // Returns the zone exactly as set; it is not checked against AvailableTimeZones.
            get 
            {
                return _AktTimeZoneInfo;
            }
            set 
            {
                _AktTimeZoneInfo = value;
            }
        }

        /// <summary>
        ///  List of all available TimeZoneInfo
        /// </summary>
        public TimeZoneInfo[] AvailableTimeZones
        {
            get 
            {
                return _AvailableTimeZones;
            }
            set 
            {
                _AvailableTimeZones = value;
            }
        }

        /// <summary>
        ///  Zeitpunkt der Einstellung
        /// </summary>
        public DateTime AktDateTimeInfo
        {
            // DateTime keeps only its Kind, no offset, so how this moment is read depends on
            // AktTimeZoneInfo.
            get 
            {
                return _AktDateTimeInfo;
            }
            set 
            {
                _AktDateTimeInfo = value;
            }
        }

        /// <summary>
        ///  Akutell eingestellter Zeitserver
        /// </summary>
        public string AktZeitserver
        {
            // Time server text is stored as given, with no format check.
            get 
            {
                return _AktZeitserver;
            }
            set 
            {
                _AktZeitserver = value;
            }
        }

    }
}
