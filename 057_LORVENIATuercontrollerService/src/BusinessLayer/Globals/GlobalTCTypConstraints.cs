/*
 * Holds a fixed lookup table of per-device-type limits, keyed by type name, which callers read
 * through GetAll.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.TC;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Globals
{
    public class GlobalTCTypConstraints
    {
        /// <summary>
        /// Most keys come from enum member names via ToString, but 'TCR12', 'TCK24+2' and 'TCK24+4'
        /// are plain strings, so a lookup must use exactly these spellings. For example, 'TCK24+4'
        /// gives MaxAnzahlEingaenge 8 and AnzahlBusse 2. A duplicate key would make the initializer
        /// throw when the class is first used.
        /// </summary>
        private static readonly Dictionary<string, TCTypConstraintModel> _typConstraints = new()
        {
            { EnumDeviceIdentityDeviceTypes.DIGITAL_INPUT_MODULE_TYPE.ToString(), new TCTypConstraintModel {MaxAnzahlEingaenge = 0, AnzahlBusse = 0 } },
            { EnumDeviceIdentityDeviceTypes.TCI12.ToString(), new TCTypConstraintModel {MaxAnzahlEingaenge = 20, AnzahlBusse = 2 } },
            { "TCR12", new TCTypConstraintModel {MaxAnzahlEingaenge = 2, AnzahlBusse = 2 } },
            { EnumDeviceIdentityDeviceTypes.TCR04.ToString(), new TCTypConstraintModel {MaxAnzahlEingaenge = 1, AnzahlBusse = 1 } },
            { EnumDeviceIdentityDeviceTypes.TCR08.ToString(), new TCTypConstraintModel {MaxAnzahlEingaenge = 2, AnzahlBusse = 1 } },
            { EnumDeviceIdentityDeviceTypes.TCR02.ToString(), new TCTypConstraintModel {MaxAnzahlEingaenge = 2, AnzahlBusse = 2 } },
            { EnumDeviceIdentityDeviceTypes.TCK16.ToString(), new TCTypConstraintModel {MaxAnzahlEingaenge = 4, AnzahlBusse = 2 } },
            { "TCK24+2", new TCTypConstraintModel {MaxAnzahlEingaenge = 6, AnzahlBusse = 2 } },
            { "TCK24+4", new TCTypConstraintModel {MaxAnzahlEingaenge = 8, AnzahlBusse = 2 } },
            { EnumDeviceIdentityDeviceTypes.CO_TCI12.ToString(), new TCTypConstraintModel {MaxAnzahlEingaenge = 20, AnzahlBusse = 2 } }
        };

        public static Dictionary<string, TCTypConstraintModel> GetAll()
        {
            // Returns the shared static dictionary itself, not a copy, so any change a caller
            // makes is seen by every later caller.
            return _typConstraints;
        }
    }
}
