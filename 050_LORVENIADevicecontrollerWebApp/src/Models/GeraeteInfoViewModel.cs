/*
 * Plain holder for what one bus device reports: text fields for its parts and address, plus ids
 * linking it to the device and to its door controller profile.
 */
using System;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// What a bus device reports about itself.
    /// </summary>
    public class GeraeteInfoViewModel
    {
        public string GeraeteTyp { get; set; }
        public string Firmware { get; set; }
        public string RFIDLeser { get; set; }
        public string IOBox { get; set; }
        public string Tastatur { get; set; }
        public string Adresse { get; set; }
        public Guid RefIdGeraet { get; set; }
        public Guid RefIdProfilTuerController { get; set; }
    }
}
