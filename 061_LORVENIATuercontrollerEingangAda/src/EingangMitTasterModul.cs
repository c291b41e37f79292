/*
 * Releases the door of one entrance when a port with an UeberwacheTaster definition reports
 * PortClosed, unless the entrance runs in Dauerfreigabe mode. ProcessEreignis does nothing while
 * the module is disabled. It also ignores Toggle events and logs and drops events without a port
 * action. For a matching closed port it attempts the release and then asks the base to check and
 * raise alarms. Init must store the base adapter before events arrive. DisableModul and
 * EnableModul flip the flag that gates all processing, and the module never reports an alarm
 * itself.
 */
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using log4net;
using System.Linq;
using System.Reflection;
using System.Timers;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public class EingangMitTasterModul : IEingangAdapterModul
    {
        // log4net ILog Instanz
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        /// <summary>
        /// Base adapter from Init, used for logging, the operating mode, the release and the alarm
        /// check.
        /// </summary>
        IEingangAdapterBase _BaseAdapter;
        /// <summary>
        /// When true, ProcessEreignis returns at once, so events arriving in that time are not kept
        /// for later.
        /// </summary>
        bool _IsModulDisabled = false;

        #region IEingangAdapterModul Functions

        /// <summary>
        /// Init, Deinit, OnTimedEvent and ProcessEreignis are virtual, so a derived module can
        /// override them. IsModulAlarm, DisableModul and EnableModul are not virtual.
        /// </summary>
        public virtual void Init(IEingangAdapterBase baseAdapter, IGeraeteService geraeteService, IDordalixMifareDesfireService dordalixMifareDesfireService)
        {
            _BaseAdapter = baseAdapter;
        }

        public virtual void Deinit()
        {
        }

        public virtual void OnTimedEvent(object source, ElapsedEventArgs e)
        {
        }

        public virtual void ProcessEreignis(EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet, EingangPortAktionModel portAktion)
        {
            // Checked before anything else, so a disabled module does not even log a missing port
            // action.
            if (_IsModulDisabled)
            {
                return;
            }

            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.Toggle)
            {
                return;
            }

            if (portAktion is null)
            {
                _logger.LORVENIAError("EingangMitTasterModul portAktion = null. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6};",
                    null,
                    GetType().ToString(),
                    _BaseAdapter.EingangModel.Name,
                    ereignisModel.EreignisZeit.ToString(),
                    ereignisModel.Adresse,
                    ereignisModel.PortNr.ToString(),
                    ereignisModel.EreignisTyp.ToString(),
                    hardwareGeraet.Geraet.Name);
                return;
            }
            _logger.LORVENIADebug("EingangMitTasterModul. Ereignistyp={0} von Adresse={1} PortNr={2}",
                ereignisModel.EreignisTyp.ToString(),
                ereignisModel.Adresse,
                ereignisModel.PortNr.ToString());

            // Finds the device's definition whose Id equals RefIdModulPortAktionDefinition of the
            // port action.
            ModulPortAktionDefinition ereignisModulPortAktionDef = hardwareGeraet.ModulPortAktionDefs.FirstOrDefault(mpad => mpad.Id == portAktion.RefIdModulPortAktionDefinition);

            // Only the closing edge of an UeberwacheTaster port acts. PortOpened and ports with
            // other definitions fall through without effect.
            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.PortClosed && ereignisModulPortAktionDef.RefNrPortAktionDefinition == Service.BusinessLayer.Interface.EnumPortAktionTyp.UeberwacheTaster)
            {
                ProcessEreignisTasterGeschlossen(ereignisModel, hardwareGeraet);
                // Runs after the release attempt, also when the release was skipped because of
                // Dauerfreigabe.
                _BaseAdapter.PruefeUndAlarmiere();
            }
        }
        private void ProcessEreignisTasterGeschlossen(EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            // In Dauerfreigabe mode no release is sent and the event is only written to the debug
            // log.
            if (_BaseAdapter.Betriebsmodus != EnumBetriebsmodus.Dauerfreigabe)
            {
                _logger.LORVENIAInfo("Zutritt frei Eingang '{0}' per Taster an Gerät '{1} ({2}.{3})'",
                    _BaseAdapter.EingangModel.Name,
                    hardwareGeraet.Geraet.Name,
                    ereignisModel.Adresse, ereignisModel.PortNr.ToString());
                string ereignisZutrittDetails = string.Format("Tuer frei per Taster. Adresse={0} PortNr={1} Eingang '{2}'",
                    ereignisModel.Adresse, ereignisModel.PortNr, _BaseAdapter.EingangModel.Name);

                // Release is requested through the base together with an event log entry of type
                // TuerEntlasten carrying the detail text built above.
                _BaseAdapter.TuerfreigebenEin(ereignisModel, EreignisTypeEnum.TuerEntlasten, ereignisZutrittDetails, null);

                return;
            }
            _logger.LORVENIADebug("Taster ignoriert wegen Dauerfrei. Adresse={0} PortNr={1}", ereignisModel.Adresse, ereignisModel.PortNr.ToString());
        }

        /// <summary>
        /// Always false, so button events never count toward the alarm of the entrance.
        /// </summary>
        public bool IsModulAlarm()
        {
            return false;
        }

        public void DisableModul() 
        { 
            _IsModulDisabled = true; 
        }
        public void EnableModul() 
        {
            _IsModulDisabled = false;
        }
        #endregion // IEingangAdapterModul

    }
}
