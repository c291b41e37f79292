using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using System;

namespace LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController
{
    /// <summary>
    /// stellt das Modul / Gerät einer Werktorsteuerung dar. 
    /// z.B. ein Relais-, ein Specialmodul, ... 
    /// </summary>
    public class HardwareGeraeteModel
    {
        /// <summary>
        /// Type Eigenschaften
        /// </summary>
        public GeraeteDefinition GeraetDef { get; set; }

        /// <summary>
        /// Port action definitions that belong to this device.
        /// </summary>
        public ModulPortAktionDefinition[] ModulPortAktionDefs { get; set; }

        /// <summary>
        /// Entrance port actions that are tied to this device.
        /// </summary>
        public EingangPortAktionModel[] EingangPortAktions { get; set; }

        public GeraeteModel Geraet { get; set; }

    }

}
