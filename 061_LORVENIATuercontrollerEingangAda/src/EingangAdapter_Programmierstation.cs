/*
 * Sets up a programming-station entrance with a sabotage module and a module for writing DESFire
 * data.
 */
using System.Collections.Generic;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Berechtigungen.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public class EingangAdapter_Programmierstation : EingangAdapterBase
    {
        protected override IEnumerable<IEingangAdapterModul> CreateModules()
        {
            return new List<IEingangAdapterModul>
            {
                new EingangMitSabotageModul(),
                new EingangMitWriteDesfireDataModul()
            };
        }

        /// <summary>
        /// Left empty, so identification-medium events trigger no permission check and no release
        /// at this adapter.
        /// </summary>
        protected override void ProcessEreignisEingabeIM(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
        }
    }
}
