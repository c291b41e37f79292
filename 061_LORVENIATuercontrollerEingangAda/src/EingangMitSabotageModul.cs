/*
 * Watches the sabotage ports of one entrance and starts or ends the alarm through the adapter
 * base. SabotagePortStati is created by Init and set to null by Deinit; it remembers the last
 * event type of each port. IsModulAlarm is true while any remembered port is PortOpened.
 * ProcessEreignis updates that map for events with an UeberwacheSabotage or UeberwacheSabotage2
 * definition, logs detection or end and starts or stops the alarm. Toggle events repeat the alarm
 * while a port stays open. DisableModul and EnableModul suppress and restore alarm output while
 * the map keeps tracking, so enabling again re-raises the alarm for a port that opened in between.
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
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Timers;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public class EingangMitSabotageModul : IEingangAdapterModul
    {
        // log4net ILog Instanz
        protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        #region Properties
        /// <summary>
        /// Set by Init. Alarm switching, door alarm queries and event logging all go through it.
        /// </summary>
        protected IEingangAdapterBase BaseAdapter { get; private set; }
        /// <summary>
        /// Last event type per port, keyed by the trimmed address, a dot and the port number; for
        /// example, address " 12 " and port 3 give "12.3". Values are PortOpened, PortClosed or any
        /// other non-Toggle type an event of a sabotage port carried.
        /// </summary>
        protected Dictionary<string, EnumPortEreignisTyp> SabotagePortStati { get; private set; }

        /// <summary>
        /// While true, ProcessEreignis still records port states but starts, stops and logs
        /// nothing. DisableModul sets it and EnableModul clears it.
        /// </summary>
        bool _IsModulDisabled = false;

        #endregion

        public void Deinit()
        {
            SabotagePortStati = null;
        }

        public void Init(IEingangAdapterBase baseAdapter, IGeraeteService geraeteService, IDordalixMifareDesfireService dordalixMifareDesfireService)
        {
            BaseAdapter = baseAdapter;
            SabotagePortStati = new Dictionary<string, EnumPortEreignisTyp>();
        }

        public bool IsModulAlarm()
        {
            // True as soon as one stored port is PortOpened. For example, "12.3"=PortOpened and
            // "12.4"=PortClosed give true, and an empty map gives false.
            return SabotagePortStati.Where(s => s.Value == EnumPortEreignisTyp.PortOpened).Count() > 0;
        }

        public void OnTimedEvent(object source, ElapsedEventArgs e)
        {
        }

        public void ProcessEreignis(EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet, EingangPortAktionModel portAktion)
        {
            // Stays empty for event types other than PortOpened and PortClosed, so the info line
            // at the end then shows an empty word.
            string sabotageMessage = string.Empty;

            // A Toggle event re-sends the tamper alarm while any tamper port is still open; this
            // does not happen while the module is disabled.
            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.Toggle)
            {
                if (!_IsModulDisabled && IsModulAlarm())
                {
                    StartAlarmSabotage(ereignisModel);
                }
                return;
            }

            // The logged IsSabotageAlarm is the state before this event is written into the map.
            _logger.LORVENIADebug("EingangMitSabotage. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6}; IsSabotageAlarm={7};",
                GetType().ToString(),
                BaseAdapter.EingangModel.Name,
                ereignisModel.EreignisZeit.ToString(),
                ereignisModel.Adresse,
                ereignisModel.PortNr.ToString(),
                ereignisModel.EreignisTyp.ToString(),
                hardwareGeraet.Geraet.Name,
                IsModulAlarm().ToString());

            if (portAktion is null)
            {
                _logger.LORVENIAError("EingangMitSabotage portAktion = null. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6};",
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

            ModulPortAktionDefinition ereignisModulPortAktionDef = hardwareGeraet.ModulPortAktionDefs.FirstOrDefault(mpad => mpad.Id == portAktion.RefIdModulPortAktionDefinition);
            // A port action whose reference matches no definition on the device is logged as an
            // error and dropped, so the map is not touched.
            if (ereignisModulPortAktionDef is null)
            {
                _logger.LORVENIAError("EingangMitSabotage ereignisModulPortAktionDef = null. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6};",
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

            // Only the two sabotage definition types are handled. Events from other ports of the
            // device end here without any effect.
            if (ereignisModulPortAktionDef.RefNrPortAktionDefinition == Service.BusinessLayer.Interface.EnumPortAktionTyp.UeberwacheSabotage ||
                ereignisModulPortAktionDef.RefNrPortAktionDefinition == Service.BusinessLayer.Interface.EnumPortAktionTyp.UeberwacheSabotage2)
            {
                // Trim keeps the same port under one key even if the address arrives with
                // surrounding spaces.
                string key = ereignisModel.Adresse.Trim() + "." + ereignisModel.PortNr.ToString();
                // Overwrites the earlier state of a known port, so the map holds one entry per
                // port however many events arrive.
                if (SabotagePortStati.ContainsKey(key))
                {
                    SabotagePortStati[key] = ereignisModel.EreignisTyp;
                }
                else
                {
                    SabotagePortStati.Add(key, ereignisModel.EreignisTyp);
                }

                // Recording happens before this check, so EnableModul later sees the current port
                // states when it tests IsModulAlarm.
                if (_IsModulDisabled)
                {
                    return;
                }

                if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.PortOpened)
                {
                    sabotageMessage = "geöffnet";

                    string ereignisZutrittDetails = string.Format("Sabotage Adresse={0} PortNr={1} erkannt. Eingang '{2}'",
                        ereignisModel.Adresse, ereignisModel.PortNr, BaseAdapter.EingangModel.Name);

                    BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.SabotageErkannt, ereignisZutrittDetails, null);

                    // Every PortOpened starts the alarm, even when another sabotage port already
                    // keeps it on.
                    StartAlarmSabotage(ereignisModel);
                }
                else if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.PortClosed)
                {
                    sabotageMessage = "geschlossen";

                    string ereignisZutrittDetails = string.Format("Sabotage Adresse={0} PortNr={1} beendet. Eingang '{2}'",
                        ereignisModel.Adresse, ereignisModel.PortNr, BaseAdapter.EingangModel.Name);

                    BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.SabotageBeendet, ereignisZutrittDetails, null);

                    // Closing one port does not end the alarm by itself; StopAlarmSabotage decides
                    // whether anything else still holds it.
                    StopAlarmSabotage(ereignisModel);
                }
                _logger.LORVENIAInfo("Modul Sabotageueberwachung. Sabotagekontakt {0}. Meldung von Adresse={1} PortNr={2} Eingang='{3}' IsSabotageAlarm={4}",
                    sabotageMessage,
                    ereignisModel.Adresse, ereignisModel.PortNr.ToString(), BaseAdapter.EingangModel.Name,
                    IsModulAlarm().ToString());
            }
        }

        /// <summary>
        /// Sends alarm on through the base and logs AlarmSabotage. It is called for each opened
        /// sabotage port and for each Toggle while one stays open.
        /// </summary>
        private void StartAlarmSabotage(EreignisBaseModel ereignisModel)
        {
            BaseAdapter.SendeAlarmEin(ereignisModel);
            string ereignisZutrittDetails = string.Format("Sabotagealarm");
            BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.AlarmSabotage, ereignisZutrittDetails, null);
        }

        private void StopAlarmSabotage(EreignisBaseModel ereignisModel)
        {
            // Switches off only when the base reports no door alarm and no stored port is still
            // PortOpened. For example, with "12.3" just closed but "12.4" open, the alarm stays on
            // and nothing is logged.
            if (!BaseAdapter.IsTuerAlarm() && !IsModulAlarm())
            {
                _logger.LORVENIAInfo("Alarm aus Eingang '{0}'. Sabotagekontakt geschlossen. Meldung von Adresse={1} PortNr={2} IsSabotageAlarm={3}",
                    BaseAdapter.EingangModel.Name,
                    ereignisModel.Adresse, ereignisModel.PortNr.ToString(),
                    IsModulAlarm().ToString());

                BaseAdapter.SendeAlarmAus(ereignisModel);

                string ereignisZutrittDetails = string.Format("Sabotagealarm beendet");
                BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.AlarmSabotageSchluss, ereignisZutrittDetails, null);
            }
        }
        /// <summary>
        /// Sets the flag first, then switches the alarm off only when this module is its sole
        /// cause, meaning no door alarm but an open sabotage port. The event model is null because
        /// no port event triggered the call.
        /// </summary>
        public void DisableModul()
        {
            _logger.LORVENIAInfo("DisableSabotageModul Eingang '{0}'.",
                    BaseAdapter.EingangModel.Name);

            _IsModulDisabled = true;

            if (!BaseAdapter.IsTuerAlarm() && IsModulAlarm())
            {
                _logger.LORVENIAInfo("Alarm aus Eingang '{0}'. DisableSabotageModul. IsSabotageAlarm={1}",
                    BaseAdapter.EingangModel.Name,
                    IsModulAlarm().ToString());

                BaseAdapter.SendeAlarmAus(null);

                string ereignisZutrittDetails = string.Format("Sabotagealarm beendet durch DisableSabotageModul");
                BaseAdapter.AddEreignisLog(null, EreignisTypeEnum.AlarmSabotageSchluss, ereignisZutrittDetails, null);
            }
        }

        /// <summary>
        /// Re-raises the alarm with a null event model when a stored port is still PortOpened. The
        /// flag is cleared only after this check.
        /// </summary>
        public void EnableModul()
        {
            if(IsModulAlarm())
            {
                _logger.LORVENIAInfo("Alarm ein wegen EnableSabotageModul und IsModulArlarm={0} Eingang '{1}'.",
                    IsModulAlarm().ToString(),
                    BaseAdapter.EingangModel.Name);

                BaseAdapter.SendeAlarmEin(null);
                string ereignisZutrittDetails = string.Format("Sabotagealarm nach EnableSabotageModul");
                BaseAdapter.AddEreignisLog(null, EreignisTypeEnum.AlarmSabotage, ereignisZutrittDetails, null);
            }

            _IsModulDisabled = false;
        }
    }
}
