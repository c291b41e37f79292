/*
 * Tracks the door feedback contacts of one entrance and turns their open and closed events into
 * door status changes, alarms and event log entries on the base adapter. ProcessEreignis routes
 * digital input events of the unauthorized-opening port action to an open or a close handler. The
 * base adapter calls Tuerfreigeben and Tuerverweigern when access is granted or denied. Two
 * deadline timers share the adapter's seconds clock: one limits how long a granted door stays
 * released, the other how long the door may stay open. OnTimedEvent checks both, one lock
 * serializes status changes, and the per-port state decides whether the door counts as open.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;

using log4net;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public class RueckmelderModel
    {
        private readonly IEingangAdapterBase _BaseAdapter;
        private readonly EingangTimerModel _TueroffenTimer;
        private readonly EingangTimerModel _TuerfreigabeTimer;
        /// <summary>
        /// Read once in the constructor from the entrance parameters; if a parameter is missing,
        /// its flag stays false.
        /// </summary>
        private readonly bool _AlarmVerzoegerung;
        private readonly bool _TuerOeffnungZulangeUeberwachen;

        /// <summary>
        /// Kept because their Value supplies the timeout durations in seconds. They are only
        /// dereferenced when the matching flag is true, which can only happen if the parameter was
        /// found.
        /// </summary>
        private readonly EingangParameterModel _EingangParameter_AlarmVerzoegerung;
        private readonly EingangParameterModel _EingangParameter_TuerOeffnungZulangeUeberwachen;

        /// <summary>
        /// Keyed by trimmed address, a dot and the port number, e.g. address " 12 " with port 3
        /// gives "12.3". An entrance may report several feedback ports, and the door counts as open
        /// if any of them is open.
        /// </summary>
        public Dictionary<string, EnumRueckmelderPortStatus> RueckmelderPortStati { get; private set; }

        /// <summary>
        /// Guards the status decisions and the port dictionary across event handling, grant or deny
        /// calls and timer callbacks, which System.Timers may run on other threads.
        /// </summary>
        private readonly object _LockStatus = new();

        public RueckmelderModel(IEingangAdapterBase baseAdapter, EingangTimerModel tuerfreigabeTimer, EingangTimerModel tueroffenTimer)
        {
            // Besides these checks, EingangModel and its EingangParameter must be non-null,
            // because both are dereferenced right away.
            _BaseAdapter = baseAdapter ?? throw new ArgumentNullException("baseAdapter");
            _TuerfreigabeTimer = tuerfreigabeTimer ?? throw new ArgumentNullException("tuerfreigabeTimer");
            _TueroffenTimer = tueroffenTimer ?? throw new ArgumentNullException("tueroffenTimer");

            _EingangParameter_AlarmVerzoegerung = _BaseAdapter.EingangModel.EingangParameter.FirstOrDefault(f => f.Nr == EnumEingangParameter.VerzoegereAlarmBeiTueroeffnungOhneLeser);
            if (_EingangParameter_AlarmVerzoegerung != null) { _AlarmVerzoegerung = _EingangParameter_AlarmVerzoegerung.IsActive; }

            _EingangParameter_TuerOeffnungZulangeUeberwachen = _BaseAdapter.EingangModel.EingangParameter.FirstOrDefault(f => f.Nr == EnumEingangParameter.TuerOeffnungsdauerUeberwachen);
            if (_EingangParameter_TuerOeffnungZulangeUeberwachen != null) { _TuerOeffnungZulangeUeberwachen = _EingangParameter_TuerOeffnungZulangeUeberwachen.IsActive; }

            // Starts empty, so until a first contact event arrives the door counts as closed.
            RueckmelderPortStati = [];
        }

        /// <summary>
        /// Verarbeite Ereignisse:
        /// - Tuerrueckmelder
        /// </summary>
        public void ProcessEreignis(EreignisBaseModel ereignisModel, ModulPortAktionDefinition ereignisModulPortAktionDef)
        {
            // Events with no port action definition, or with another port action type, are ignored
            // without a log entry; only open and closed digital inputs are handled, and other
            // event types are logged as a warning.
            if (ereignisModulPortAktionDef != null)
            {
                if (ereignisModulPortAktionDef.RefNrPortAktionDefinition == EnumPortAktionTyp.UeberwacheTuerOeffnungUnberechtigt)
                {
                    if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.DigitalIn_geoeffnet) { ProcessEreignisDigitalInGeoeffnet(ereignisModel); }
                    else if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.DigitalIn_geschlossen) { ProcessEreignisDigitalInGeschlossen(ereignisModel); }
                    else
                        _logger.LORVENIAWarn("Rueckmelder. Unbekannter Ereignistyp '{0}'. Eingang '{1}'. Tuerstatus={2}. Rueckmelder offen={3}. Rueckmeldung von Adresse={4} PortNr={5}",
                                            ereignisModel.EreignisTyp.ToString(),
                                            _BaseAdapter.EingangModel.Name,
                                            _BaseAdapter.TuerStatus.ToString(),
                                            IsRueckmelderPortGeoeffnet().ToString(),
                                            ereignisModel.Adresse,
                                            ereignisModel.PortNr.ToString());
                }
            }
        }

        /// <summary>
        /// The new status is chosen inside the lock and written in the finally block together with
        /// the port state, so the port is recorded as open even if a branch throws.
        /// </summary>
        private void ProcessEreignisDigitalInGeoeffnet(EreignisBaseModel ereignisModel)
        {
            // Any opening ends the pending release window, so the release timer cannot expire
            // later for this opening.
            _TuerfreigabeTimer.Stop();

            string infoMsg = $"Tuer geoeffnet. Eingang '{_BaseAdapter.EingangModel.Name}' Rueckmelder Adresse {ereignisModel.Adresse}.{ereignisModel.PortNr}";
            _BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.DigitalIn_geoeffnet, infoMsg);

            string infoPortAktion = string.Empty;
            EnumTuerStatus? eingangStausNeu = null;

            lock (_LockStatus)
            {
                try
                {
                    // Three cases: a released door is an authorized opening, a ready door with
                    // alarm delay gets a postponed alarm, and any other state except Geoeffnet is
                    // unauthorized with an immediate alarm. A door already Geoeffnet keeps its
                    // status, and only the port state is updated.
                    if (_BaseAdapter.TuerStatus == EnumTuerStatus.Freigegeben)
                    {
                        // Tuer ist freigegeben...
                        if (_BaseAdapter.Betriebsmodus == EnumBetriebsmodus.Dauerfreigabe)
                            infoPortAktion = "Tuer geoeffnet (Dauerfrei).";
                        else
                        {
                            // Outside permanent release, the release is ended as soon as the door
                            // opens; in Dauerfreigabe it stays active.
                            _BaseAdapter.TuerfreigebenAus(ereignisModel);
                            infoPortAktion = "Tuer geoeffnet (nach Freigabe).";
                        }

                        eingangStausNeu = EnumTuerStatus.Geoeffnet;

                        // Starts the open timer with the configured duration, e.g. clock 1000 and
                        // value 30 give a deadline of 1030.
                        if (_TuerOeffnungZulangeUeberwachen)
                            UeberwacheTuerGeoeffnet(ereignisModel, _EingangParameter_TuerOeffnungZulangeUeberwachen.Value);

                        // If a sabotage alarm is active, the alarm is switched on again even
                        // though this opening is authorized.
                        if (_BaseAdapter.IsSabotageAlarm())
                            _BaseAdapter.SendeAlarmEin();
                    }
                    else if (_BaseAdapter.TuerStatus == EnumTuerStatus.Bereit && _AlarmVerzoegerung)
                    {
                        // Tuer war geschlossen, Alarmverzoegerung aktiv...
                        eingangStausNeu = EnumTuerStatus.Geoeffnet;

                        // The delay reuses the open timer. If the door is still open when it
                        // expires, CheckTueroffenTimer raises the alarm; a close event first stops
                        // the timer and no alarm follows.
                        UeberwacheTuerGeoeffnet(ereignisModel, _EingangParameter_AlarmVerzoegerung.Value);

                        infoPortAktion = "Tuer geoeffnet (Alarmverzoegerung aktiv).";
                    }
                    else if (_BaseAdapter.TuerStatus != EnumTuerStatus.Geoeffnet)
                    {
                        // Tuer wurde vorher unberechtigt geoeffnet
                        _TueroffenTimer.Stop();
                        // No deadline applies to this alarm, so the open timer is stopped and the
                        // alarm starts at once.
                        eingangStausNeu = EnumTuerStatus.UnberechtigtOffen;
                        infoPortAktion = "Tuer unberechtigt geoeffnet (keine Freigabe).";
                        StartAlarmTuerGeoeffnet(infoMsg);
                    }
                }
                finally
                {
                    // Applied only when a branch chose a status, while the port is marked open in
                    // every case.
                    if (eingangStausNeu.HasValue) 
                        _BaseAdapter.TuerStatus = eingangStausNeu.Value;

                    UpdateRueckmelderPortStati(EnumRueckmelderPortStatus.Geoeffnet, ereignisModel);
                }
            }

            _logger.LORVENIADebug("Rueckmelder. {0} Eingang '{1}'. Tuerstatus={2}. Rueckmelder offen={3}. Rueckmeldung von Adresse={4} PortNr={5}",
                                                    infoPortAktion,
                                                    _BaseAdapter.EingangModel.Name,
                                                    _BaseAdapter.TuerStatus.ToString(),
                                                    IsRueckmelderPortGeoeffnet().ToString(),
                                                    ereignisModel.Adresse,
                                                    ereignisModel.PortNr.ToString());
        }

        /// <summary>
        /// Stops both timers, ends a release outside permanent release and clears the door alarm
        /// unless sabotage is active. Exceptions are logged as fatal and not rethrown, so the
        /// caller never sees them.
        /// </summary>
        private void ProcessEreignisDigitalInGeschlossen(EreignisBaseModel ereignisModel)
        {
            try
            {
                _TuerfreigabeTimer.Stop();
                _TueroffenTimer.Stop();
                                                        
                string infoMsg = $"Tuer geschlossen. Eingang '{_BaseAdapter.EingangModel.Name}' Rueckmelder Adresse {ereignisModel.Adresse}.{ereignisModel.PortNr}";
                _BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.DigitalIn_geschlossen, infoMsg);
                
                lock (_LockStatus)
                {
                    try
                    {
                        if (_BaseAdapter.TuerStatus == EnumTuerStatus.Freigegeben && _BaseAdapter.Betriebsmodus != EnumBetriebsmodus.Dauerfreigabe)
                            _BaseAdapter.TuerfreigebenAus(ereignisModel);

                        // Called even without an active door alarm; StopAlarmTuerGeoeffnet then
                        // only sends the alarm-off, without a log entry.
                        StopAlarmTuerGeoeffnet(infoMsg);
                    }
                    finally
                    {
                        // The final status depends only on the mode: Freigegeben in permanent
                        // release, otherwise Bereit.
                        if (_BaseAdapter.Betriebsmodus == EnumBetriebsmodus.Dauerfreigabe)
                            _BaseAdapter.TuerStatus = EnumTuerStatus.Freigegeben;
                        else
                            _BaseAdapter.TuerStatus = EnumTuerStatus.Bereit;

                        UpdateRueckmelderPortStati(EnumRueckmelderPortStatus.Geschlossen, ereignisModel);
                    }
                }

                _logger.LORVENIADebug("Rueckmelder. Eingang '{0}'. Tuerstatus={1}. Rueckmelder offen={2}. Rueckmeldung von Adresse={3} PortNr={4}",
                                                        _BaseAdapter.EingangModel.Name,
                                                        _BaseAdapter.TuerStatus.ToString(),
                                                        IsRueckmelderPortGeoeffnet().ToString(),
                                                        ereignisModel.Adresse,
                                                        ereignisModel.PortNr.ToString());
            }
            catch (Exception ex)
            { 
                _logger.LORVENIAFatal("Rueckmelder. Eingang '{0}'. Rueckmeldung von Adresse={1} PortNr={2}", ex,
                                    _BaseAdapter.EingangModel.Name,
                                    ereignisModel.Adresse,
                                    ereignisModel.PortNr.ToString());
            }
        }

        /// <summary>
        /// Tuer soll freigegeben werden (wird von Base-Adapter wegen Parallelitaet aufgerufen)
        /// </summary>
        public void Tuerfreigeben(EreignisBaseModel ereignisModel)
        {                                                                                          
            // Clears a running door alarm unless sabotage blocks it. It sets Freigegeben in the
            // finally block so the grant takes effect even if clearing throws, then starts the
            // release timer outside the lock.
            string infoMsg = $"Tuer freigeben. Eingang '{_BaseAdapter.EingangModel.Name}' Rueckmelder Adresse {ereignisModel.Adresse}.{ereignisModel.PortNr}";

            lock (_LockStatus)
            {
                try
                {
                    if (_BaseAdapter.IsTuerAlarm())
                        StopAlarmTuerGeoeffnet(infoMsg);
                }
                finally
                {
                    _BaseAdapter.TuerStatus = EnumTuerStatus.Freigegeben;
                }
            }

            // The deadline is the clock plus FreigabezeitInSec, e.g. clock 500 and a 5 second
            // release give 505; the debug line subtracts the clock again to show the duration.
            _TuerfreigabeTimer.Start(_BaseAdapter.TuerTimerTotalSeconds + _BaseAdapter.EingangModel.FreigabezeitInSec);
            _logger.LORVENIADebug("Rueckmelder: Tuerfreigabe-Zieldauer={0} Eingang '{1}'", 
                                (_TuerfreigabeTimer.Timeout - _BaseAdapter.TuerTimerTotalSeconds).ToString(),
                                _BaseAdapter.EingangModel.Name);
        }

        /// <summary>
        /// Aktion im Base-Adapter aufgerufen
        /// </summary>
        public void Tuerverweigern(EreignisBaseModel ereignisModel)
        {
            // Only a released door is changed: to UnberechtigtOffen if any feedback port is open,
            // otherwise to Bereit, and then the release is ended. Other statuses are left as they
            // are.
            _TuerfreigabeTimer.Stop();

            lock (_LockStatus)
            {
                if (_BaseAdapter.TuerStatus == EnumTuerStatus.Freigegeben)
                {
                    _BaseAdapter.TuerStatus = (IsRueckmelderPortGeoeffnet()) ? EnumTuerStatus.UnberechtigtOffen : EnumTuerStatus.Bereit;
                    _BaseAdapter.TuerfreigebenAus(ereignisModel);
                }
            }
            
            _logger.LORVENIADebug("Tuerverweigern Eingang '{0}'. Tuerstatus={1}. Rueckmelder offen={2}. Ereignis von Adresse={3} PortNr={4}",
                                                    _BaseAdapter.EingangModel.Name,
                                                    _BaseAdapter.TuerStatus.ToString(),
                                                    IsRueckmelderPortGeoeffnet().ToString(),
                                                    ereignisModel.Adresse,
                                                    ereignisModel.PortNr.ToString());
        }

        /// <summary>
        /// gets called using the modul timer of the eingang.
        /// </summary>
        public void OnTimedEvent(object source, System.Timers.ElapsedEventArgs e)
        { 
            // The clock is read once so that both checks judge their deadlines against the same
            // moment.
            long timerTicks = _BaseAdapter.TuerTimerTotalSeconds;

            CheckTuerfreigabeTimer(timerTicks);
            CheckTueroffenTimer(timerTicks);
        }

        private void CheckTuerfreigabeTimer(long timerTicks)
        {
            // When the release window expires there are three outcomes. If the open timer is still
            // within its deadline, the status is Geoeffnet. If no port is open, it is Bereit.
            // Otherwise a port is open without a valid open window, giving UnberechtigtOffen, a
            // log entry and an alarm.
            if (_TuerfreigabeTimer.IsRunning && _TuerfreigabeTimer.IsTimeout(timerTicks))
            {
                // Timeout...
                _TuerfreigabeTimer.Stop();

                lock (_LockStatus)
                {
                    if (_TueroffenTimer.IsRunning && _TueroffenTimer.IsTimeout(timerTicks) == false)
                        _BaseAdapter.TuerStatus = EnumTuerStatus.Geoeffnet;

                    else if (IsRueckmelderPortGeoeffnet() == false)
                        _BaseAdapter.TuerStatus = EnumTuerStatus.Bereit;

                    else
                    {
                        _BaseAdapter.TuerStatus = EnumTuerStatus.UnberechtigtOffen;
                        _logger.LORVENIADebug("Alarm. Tuerrueckmelder geoeffnet. Eingang '{0}'. ", _BaseAdapter.EingangModel.Name);

                        // No hardware event triggered this alarm, so a software event with an
                        // empty address is created for the log entry.
                        var ereignisModel = new LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.EreignisModel
                        {
                            EreignisTyp = EnumPortEreignisTyp.Software_GeraeteFehler,
                            EreignisZeit = DateTimeOffset.Now,
                            Adresse = string.Empty
                        };

                        _BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.SoftwareMeldung_TueroeffenAlarm, "Tueroffenalarm");
                        _BaseAdapter.SendeAlarmEin();
                    }
                }

                _logger.LORVENIADebug("TuerfreigabeTimer abgelaufen Eingang '{0}'. Tuerstatus={1}. Rueckmelder offen={2}. Timer={3} > Zielzeit={4}",
                                                        _BaseAdapter.EingangModel.Name,
                                                        _BaseAdapter.TuerStatus.ToString(),
                                                        IsRueckmelderPortGeoeffnet().ToString(),
                                                        timerTicks.ToString(),
                                                        _TuerfreigabeTimer.Timeout.ToString());
            }
        }

        private void CheckTueroffenTimer(long timerTicks)
        {
            // The else branch below logs on every tick while the open timer runs and has not yet
            // expired.
            if (_TueroffenTimer.IsRunning)
            {
                if (_TueroffenTimer.IsTimeout(timerTicks))
                {
                    // In Dauerfreigabe an expired open timer is left running, and nothing happens
                    // on later ticks until a close event stops it.
                    if (_BaseAdapter.Betriebsmodus != EnumBetriebsmodus.Dauerfreigabe)
                    {
                        _TueroffenTimer.Stop();

                        // Ist der Tuerrueckmelder noch offen? --> Alarm
                        lock (_LockStatus)
                        {
                            // If every port has closed meanwhile, the expired timer is only logged
                            // and no alarm is raised.
                            if (IsRueckmelderPortGeoeffnet())
                            {
                                string meldungMsg = $"Tuer zulange offen. Eingang '{_BaseAdapter.EingangModel.Name}'";

                                _BaseAdapter.TuerStatus = EnumTuerStatus.UnberechtigtOffen;
                                // Logged with a null event model, like the alarm entry written by
                                // StartAlarmTuerGeoeffnet right after.
                                _BaseAdapter.AddEreignisLog(null, EreignisTypeEnum.SoftwareMeldung_TueroeffenAlarm, meldungMsg);

                                StartAlarmTuerGeoeffnet(meldungMsg);

                                _logger.LORVENIADebug("TueroffenTimer abgelaufen Eingang '{0}'. Tuerstatus={1}. Rueckmelder offen={2}. Timer={3} > Zielzeit={4}",
                                                                        _BaseAdapter.EingangModel.Name,
                                                                        _BaseAdapter.TuerStatus.ToString(),
                                                                        IsRueckmelderPortGeoeffnet().ToString(),
                                                                        timerTicks.ToString(),
                                                                        _TueroffenTimer.Timeout.ToString());
                            }
                            else
                            {
                                _logger.LORVENIADebug("TueroffenTimer abgelaufen Eingang '{0}'. Tuerstatus={1}. Rueckmelder offen={2}. Timer={3} > Zielzeit={4}",
                                                                        _BaseAdapter.EingangModel.Name,
                                                                        _BaseAdapter.TuerStatus.ToString(),
                                                                        IsRueckmelderPortGeoeffnet().ToString(),
                                                                        timerTicks.ToString(),
                                                                        _TueroffenTimer.Timeout.ToString());
                            }
                        }
                    }
                }
                else
                {
                    _logger.LORVENIADebug("Tueroffen-Zielzeit nicht erreicht Eingang '{0}'. Tuerstatus={1}. Rueckmelder offen={2}. Timer={3} < Zielzeit={4}",
                                                            _BaseAdapter.EingangModel.Name,
                                                            _BaseAdapter.TuerStatus.ToString(),
                                                            IsRueckmelderPortGeoeffnet().ToString(),
                                                            timerTicks.ToString(),
                                                            _TueroffenTimer.Timeout.ToString());
                }
            }
        }

        /// <summary>
        /// Writes an alarm-on log entry and an info line, then switches the alarm on through the
        /// base adapter; used for unauthorized openings and doors held open too long.
        /// </summary>
        private void StartAlarmTuerGeoeffnet(string message)
        {
            string infoMsg = $"Tueralarm ein. { message }";
            _BaseAdapter.AddEreignisLog(null, EreignisTypeEnum.SoftwareMeldung_AlarmEin, infoMsg);
            _logger.LORVENIAInfo(infoMsg);
            _BaseAdapter.SendeAlarmEin();
        }

        private void StopAlarmTuerGeoeffnet(string message)
        {
            // An active sabotage alarm keeps the alarm on, so nothing is sent then. Otherwise the
            // alarm-off is always sent, but logged only when a door alarm was active.
            if (_BaseAdapter.IsSabotageAlarm() == false)
            {
                if (_BaseAdapter.IsTuerAlarm())
                {
                    string infoMsg = $"Tueralarm beendet. { message }";
                    _BaseAdapter.AddEreignisLog(null, EreignisTypeEnum.SoftwareMeldung_AlarmEnde, infoMsg);
                    _logger.LORVENIAInfo(infoMsg);
                }

                _BaseAdapter.SendeAlarmAus();
            }
        }
        /// <summary>
        /// Arms the open timer at the current clock plus the given number of seconds; the debug
        /// line subtracts the clock again to show that duration.
        /// </summary>
        private void UeberwacheTuerGeoeffnet(EreignisBaseModel ereignisModel, int dauer)
        {
            _TueroffenTimer.Start(_BaseAdapter.TuerTimerTotalSeconds + dauer);

            _logger.LORVENIADebug("Tueroffen-Zieldauer={0} Eingang '{1}'. Tuerstatus={2}. Rueckmelder offen={3}. Tuerrueckmelder von Adresse={4} PortNr={5}.",
                                (_TueroffenTimer.Timeout - _BaseAdapter.TuerTimerTotalSeconds).ToString(),
                                _BaseAdapter.EingangModel.Name,
                                _BaseAdapter.TuerStatus.ToString(),
                                IsRueckmelderPortGeoeffnet().ToString(),
                                ereignisModel.Adresse,
                                ereignisModel.PortNr.ToString());
        }

        public bool IsRueckmelderPortGeoeffnet()
        {
            // True if at least one known port reports open; ports never seen do not count.
            return RueckmelderPortStati.Count(s => s.Value == EnumRueckmelderPortStatus.Geoeffnet) > 0;
        }

        private void UpdateRueckmelderPortStati(EnumRueckmelderPortStatus rueckmelderPortStatus, EreignisBaseModel ereignisModel)
        {
            // Adresse must not be null because it is trimmed. Appending PortNr keeps two ports at
            // the same address apart.
            string id = ereignisModel.Adresse.Trim() + "." + ereignisModel.PortNr.ToString();

            if (RueckmelderPortStati.ContainsKey(id))
                RueckmelderPortStati[id] = rueckmelderPortStatus;
            else
                RueckmelderPortStati.Add(id, rueckmelderPortStatus);
        }

        /// <summary>
        /// One logger for all instances, taken from the entry assembly's repository under the
        /// service logger name.
        /// </summary>
        protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    }
}
