using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models
{
    /// <summary>
    /// Informationen über das Berechtigungsprofil
    /// </summary>
    public class BerechtigungsProfilInfoModel
    {
        private int _PersonCount;
        private int _EingangCount;
        private DateTimeOffset _LastChange;
        private bool _IsLoaded;

        /// <summary>
        /// ctor
        /// </summary>
        public BerechtigungsProfilInfoModel() 
        {
        }

        /// <summary>
        /// OnDestruction
        /// </summary>
        ~BerechtigungsProfilInfoModel() { }
    
        /// <summary>
        /// Anzahl_Person in TLN_Server
        /// </summary>
        public int PersonCount { get => _PersonCount; set => _PersonCount = value; }

        /// <summary>
        /// Anzahl_Person in Kiosk
        /// </summary>
        public int DordalixPersonCount { get; set; }

        /// <summary>
        /// Anzahl_Eingaenge in TLN_Server
        /// </summary>
        public int EingangCount { get => _EingangCount; set => _EingangCount = value; }

        /// <summary>
        /// Anzahl_Eingaenge in Kiosk
        /// </summary>
        public int DordalixEingangCount { get; set; }
        /// <summary>
        /// Load state in TLN_Server, the counterpart of DordalixIsLoaded.
        /// </summary>
        public bool IsLoaded { get => _IsLoaded; set => _IsLoaded = value; }
        
        /// <summary>
        /// Bereits geladen in Kiosk
        /// </summary>
        public bool DordalixIsLoaded { get; set; }

        /// <summary>
        /// Letzte Änderung am Berechtigungsprofil
        /// </summary>
        public DateTimeOffset LastChange { get => _LastChange; set => _LastChange = value; }
    }
}
