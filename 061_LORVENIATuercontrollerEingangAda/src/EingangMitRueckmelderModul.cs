/*
 * Forwards port events and timer ticks of one entrance to the RueckmelderModel held by the adapter
 * base, and derives an alarm from that model together with the door status. ProcessEreignis drops
 * Toggle events and events without a port action. Otherwise it resolves the module port action
 * definition on the hardware device and hands it, with the event, to the model. OnTimedEvent
 * passes each timer tick straight through. Each forwarding call first checks that the base has a
 * RueckmelderModel, so for an entrance without one these calls do nothing. Init must run first,
 * since every member reads BaseAdapter.
 */
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;
using log4net;
using System.Linq;
using System.Reflection;
using System.Timers;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public class EingangMitRueckmelderModul : IEingangAdapterModul
    {
        // log4net ILog Instanz
        protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        #region Properties

        /// <summary>
        /// Set by Init. The RueckmelderModel and TuerStatus are read through it on every call.
        /// </summary>
        protected IEingangAdapterBase BaseAdapter { get; private set; }

        #endregion

        #region IEingangAdapterModul Functions

        public void Init(IEingangAdapterBase baseAdapter, IGeraeteService geraeteService, IDordalixMifareDesfireService dordalixMifareDesfireService)
        {
            BaseAdapter = baseAdapter;
        }

        public void ProcessEreignis(EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet, EingangPortAktionModel portAktion)
        {
            // Logged before the Toggle check, so Toggle events also show up in the debug log even
            // though they are not forwarded.
            _logger.LORVENIADebug("EingangMitRueckmelder. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6};",
                GetType().ToString(),
                BaseAdapter.EingangModel.Name,
                ereignisModel.EreignisZeit.ToString(),
                ereignisModel.Adresse,
                ereignisModel.PortNr.ToString(),
                ereignisModel.EreignisTyp.ToString(),
                hardwareGeraet.Geraet.Name);

            // Toggle events are never forwarded to the RueckmelderModel.
            if(ereignisModel.EreignisTyp == EnumPortEreignisTyp.Toggle)
            {
                return;
            }

            if (portAktion is null)
            {
                _logger.LORVENIAError("EingangMitRueckmelder portAktion = null. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6};",
                    null,
                    GetType().ToString(),
                    BaseAdapter.EingangModel.Name,
                    ereignisModel.EreignisZeit.ToString(),
                    ereignisModel.Adresse,
                    ereignisModel.PortNr.ToString(),
                    ereignisModel.EreignisTyp.ToString(),
                    hardwareGeraet.Geraet.Name);
                return;
            }

            // Looks up the definition whose Id equals RefIdModulPortAktionDefinition of the port
            // action. FirstOrDefault yields null when the device has no match, and that value is
            // what the model receives.
            ModulPortAktionDefinition ereignisModulPortAktionDef = hardwareGeraet.ModulPortAktionDefs.FirstOrDefault(mpad => mpad.Id == portAktion.RefIdModulPortAktionDefinition);

            if (BaseAdapter.RueckmelderModel != null)
            {
                BaseAdapter.RueckmelderModel.ProcessEreignis(ereignisModel, ereignisModulPortAktionDef);
            }
        }

        /// <summary>
        /// Each timer tick goes straight to the RueckmelderModel. Without a model the tick is
        /// ignored.
        /// </summary>
        public void OnTimedEvent(object source, ElapsedEventArgs e)
        {
            if (BaseAdapter.RueckmelderModel != null)
            {
                BaseAdapter.RueckmelderModel.OnTimedEvent(source, e);
            }
        }

        /// <summary>
        /// Alarm only when the model reports its port opened and TuerStatus is UnberechtigtOffen.
        /// For example, an opened port with any other door status gives false, and so does an
        /// entrance without a model.
        /// </summary>
        public bool IsModulAlarm()
        {
            bool isModulAlarm = false;
            if (BaseAdapter.RueckmelderModel != null)
            {
                if((BaseAdapter.RueckmelderModel.IsRueckmelderPortGeoeffnet() && BaseAdapter.TuerStatus == EnumTuerStatus.UnberechtigtOffen))
                {
                    isModulAlarm = true;
                }
                if((BaseAdapter.RueckmelderModel.IsRueckmelderPortGeoeffnet() && BaseAdapter.TuerStatus == EnumTuerStatus.UnberechtigtOffen))
                {
                    isModulAlarm = true;
                }
            }
            return isModulAlarm;
        }

        public void Deinit()
        {
        }

        public void DisableModul() { }
        public void EnableModul() { }
        #endregion // IEingangAdapterModul
    }
}
