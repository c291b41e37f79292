/*
 * Tracks the EMA status of one entrance and drives the EMA outputs from port events passed in by
 * the adapter base. Init stores the adapter. ProcessEreignis then routes each event. A Toggle
 * event only sends EmaScharfSignalisieren with false, and only while the base reports the EMA
 * status as set. Any other event needs a port action, whose module port action definition is
 * looked up on the hardware device and passed to ProcessEreignisEmaStatus. That helper reacts to
 * UeberwacheEmaStatus definitions: it stores the new status on the base, sets or resets the EMA
 * outputs and writes an event log entry. Timer, Deinit, DisableModul and EnableModul do nothing,
 * and IsModulAlarm returns false.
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
    public class EingangMitEmaStatusModul : IEingangAdapterModul
    {
        // log4net ILog Instanz
        protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        #region Properties

        /// <summary>
        /// Set by Init and read by every other member for the entrance model, the EMA status,
        /// output actions and event logging, so Init has to run before the first event.
        /// </summary>
        protected IEingangAdapterBase BaseAdapter { get; private set; }

        #endregion

        #region IEingangAdapterModul Functions

        /// <summary>
        /// Only the base adapter is kept. The device service and the Desfire service are not used
        /// by this module.
        /// </summary>
        public void Init(IEingangAdapterBase baseAdapter, IGeraeteService geraeteService, IDordalixMifareDesfireService dordalixMifareDesfireService)
        {
            BaseAdapter = baseAdapter;
        }

        public void OnTimedEvent(object source, ElapsedEventArgs e)
        {
        }

        public void ProcessEreignis(EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet, EingangPortAktionModel portAktion)
        {
            // The IsDebugEnabled check skips building the argument list when debug logging is off.
            if (_logger.IsDebugEnabled)
            {
                _logger.DebugFormat("EingangMitEmaStatus. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6};",
                    GetType().ToString(),
                    BaseAdapter.EingangModel.Name,
                    ereignisModel.EreignisZeit,
                    ereignisModel.Adresse,
                    ereignisModel.PortNr,
                    ereignisModel.EreignisTyp,
                    hardwareGeraet.Geraet.Name);
            }

            // Toggle events return inside this block whether or not a port action is given, so
            // they never reach the null check or the definition lookup below.
            if(ereignisModel.EreignisTyp == EnumPortEreignisTyp.Toggle)
            {
                // The EMA status comes from the base adapter, so it holds whatever the last
                // PortOpened or PortClosed event stored there.
                if (BaseAdapter.GetEmaStatus())
                {
                    // With the status set, each Toggle sends EmaScharfSignalisieren with the value
                    // false. With the status unset, nothing is sent and nothing is logged.
                    BaseAdapter.RaiseSendPortActionSet(Tuercontroller.Service.EingangLayer.Interface.EnumPortAktionSet.EmaScharfSignalisieren, false);
                    _logger.LORVENIADebug("EingangMitEmaStatus '{0}' Modul '{1}'; Eingang='{2}'; EreignisModel: Zeit={3}; Adresse={4}; Port={5}; EreignisTyp={6}; GeraeteName={7};",
                    Tuercontroller.Service.EingangLayer.Interface.EnumPortAktionSet.EmaScharfSignalisieren.ToString(), 
                    GetType().ToString(),
                    BaseAdapter.EingangModel.Name,
                    ereignisModel.EreignisZeit.ToString(),
                    ereignisModel.Adresse,
                    ereignisModel.PortNr.ToString(),
                    ereignisModel.EreignisTyp.ToString(),
                    hardwareGeraet.Geraet.Name);
                }
                return;
            }

            // Without a port action there is no reference to look up, so the event is logged as an
            // error and dropped.
            if (portAktion is null)
            {
                if (_logger.IsErrorEnabled)
                {
                    _logger.ErrorFormat("EingangMitEmaStatus portAktion = null. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6};",
                        GetType().ToString(),
                        BaseAdapter.EingangModel.Name,
                        ereignisModel.EreignisZeit,
                        ereignisModel.Adresse,
                        ereignisModel.PortNr,
                        ereignisModel.EreignisTyp,
                        hardwareGeraet.Geraet.Name);
                }
                return;
            }

            // Matches RefIdModulPortAktionDefinition of the port action against the Ids of the
            // device's module port action definitions and takes the first hit.
            ModulPortAktionDefinition ereignisModulPortAktionDef = hardwareGeraet.ModulPortAktionDefs.FirstOrDefault(mpad => mpad.Id == portAktion.RefIdModulPortAktionDefinition);

            ProcessEreignisEmaStatus(ereignisModel, ereignisModulPortAktionDef);
        }
        /// <summary>
        /// Events from ports whose definition is not UeberwacheEmaStatus return here without any
        /// output or log.
        /// </summary>
        private void ProcessEreignisEmaStatus(EreignisBaseModel ereignisModel, ModulPortAktionDefinition ereignisModulPortAktionDef)
        {
            if (ereignisModulPortAktionDef.RefNrPortAktionDefinition != Service.BusinessLayer.Interface.EnumPortAktionTyp.UeberwacheEmaStatus)
            {
                return;
            }
            // PortOpened sends EmaScharfSignalisieren true, resets EmaScharfSchalten and then
            // stores false as the EMA status. Later Toggle events therefore send nothing until a
            // PortClosed arrives.
            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.PortOpened)
            {
                BaseAdapter.RaiseSendPortActionSet(Tuercontroller.Service.EingangLayer.Interface.EnumPortAktionSet.EmaScharfSignalisieren, true);
                // EMA-Scharf-Relais wieder aus
                BaseAdapter.RaiseSendPortActionSet(Tuercontroller.Service.EingangLayer.Interface.EnumPortAktionSet.EmaScharfSchalten, false);
                // The status is written after both output actions in this branch, the reverse of
                // the order in the PortClosed branch.
                BaseAdapter.SetEmaStatus(false);

                if (_logger.IsDebugEnabled)
                {
                    _logger.DebugFormat("EMA unscharf geschalten. Eingang '{0}'. Tuerstatus={1}. Rueckmeldung von Adresse={2} PortNr={3}", 
                        BaseAdapter.EingangModel.Name, BaseAdapter.TuerStatus,
                        ereignisModel.Adresse, ereignisModel.PortNr);
                }

                string ereignisZutrittDetails = string.Format("EMA unscharf geschalten. Adresse={0} PortNr={1} Eingang '{2}'",
                    ereignisModel.Adresse, ereignisModel.PortNr, BaseAdapter.EingangModel.Name);

                // The event log entry uses EreignisTypeEnum.Scharf, with the detail text built
                // just above and null as the last argument.
                BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.Scharf, ereignisZutrittDetails, null);
            }
            else if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.PortClosed)
            {
                // PortClosed stores true first, then sets EmaScharfSchalten and resets
                // EmaScharfSignalisieren. From then on, each Toggle sends EmaScharfSignalisieren
                // false again.
                BaseAdapter.SetEmaStatus(true);
                BaseAdapter.RaiseSendPortActionSet(Tuercontroller.Service.EingangLayer.Interface.EnumPortAktionSet.EmaScharfSchalten, true);
                // EMA-Unscharf-Relais wieder aus
                BaseAdapter.RaiseSendPortActionSet(Tuercontroller.Service.EingangLayer.Interface.EnumPortAktionSet.EmaScharfSignalisieren, false);

                if (_logger.IsDebugEnabled)
                {
                    _logger.DebugFormat("EMA scharf geschalten. an Eingang {0}", BaseAdapter.EingangModel.Name);
                }

                string ereignisZutrittDetails = string.Format("EMA scharf geschalten. Adresse={0} PortNr={1} Eingang '{2}'",
                    ereignisModel.Adresse, ereignisModel.PortNr, BaseAdapter.EingangModel.Name);

                // This branch logs EreignisTypeEnum.Unscharf, the counterpart to the Scharf entry
                // of the PortOpened branch.
                BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.Unscharf, ereignisZutrittDetails, null);
            }
            else
            {
                // Any other event type leaves the EMA status and outputs unchanged and only writes
                // a warning.
                if (_logger.IsWarnEnabled)
                {
                    _logger.WarnFormat("EingangMitEmaStatus. Unbekannter Ereignistyp '{0}'. Eingang '{1}'. Tuerstatus={2}. Rueckmeldung von Adresse={3} PortNr={4}",
                        ereignisModel.EreignisTyp,
                        BaseAdapter.EingangModel.Name, BaseAdapter.TuerStatus,
                        ereignisModel.Adresse, ereignisModel.PortNr);
                }
            }
        }
        public void Deinit()
        {
        }
        public void DisableModul() { }
        public void EnableModul() { }
        /// <summary>
        /// Always false, so the EMA state never adds to the alarm state of the entrance.
        /// </summary>
        public bool IsModulAlarm()
        {
            return false;
        }
        #endregion // IEingangAdapterModul
    }
}
