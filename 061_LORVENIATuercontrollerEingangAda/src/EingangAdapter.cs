/*
 * Assembles the adapter's input modules and filters identification-medium input events. The write
 * module is created only when _IsTransponderschreibstationActive is true, and it is kept in a
 * field that ProcessEreignisEingabeIM checks.
 */
using System.Collections.Generic;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter {
    public class EingangAdapter : EingangAdapterBase {
        #region Methods

        protected override IEnumerable<IEingangAdapterModul> CreateModules() {
            List<IEingangAdapterModul> liste = new List<IEingangAdapterModul>();

            liste.Add(new EingangMitTasterModul());
            liste.Add(new EingangMitRueckmelderModul());
            liste.Add(new EingangMitSabotageModul());
            liste.Add(new EingangMitDauerfreiModul());

            if (_IsTransponderschreibstationActive == true) {
                _EingangMitWriteDesfireDataModul = new EingangMitWriteDesfireDataModul();
                liste.Add(_EingangMitWriteDesfireDataModul);
            }

            return liste;
        }

        protected override void ProcessEreignisEingabeIM(
            EreignisIdentmediumModel ereignisModel,
            HardwareGeraeteModel hardwareGeraet) {

            // If the module was never created, the null-conditional yields null, which is not
            // true, so base processing still runs. Events are held back only while the module
            // reports itself enabled.
            if (_EingangMitWriteDesfireDataModul?.IsModulEnabled != true) {
                base.ProcessEreignisEingabeIM(ereignisModel, hardwareGeraet);
            }
        }

        #endregion
    }
}
