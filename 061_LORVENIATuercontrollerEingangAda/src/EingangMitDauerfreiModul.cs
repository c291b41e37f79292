/*
 * Keeps an entrance's relays in Dauerfreigabe in step with the operating mode the permission
 * service reports. Init stores the adapter and decides once whether the entrance has one of the
 * two required port actions; without one, timer ticks and events are ignored until Init runs
 * again. Each tick queries the current mode and sends the Dauerfreigabe port action set on or off
 * only when it differs from the adapter's stored Betriebsmodus, then stores the new mode. A
 * door-relay release event during Dauerfreigabe sends the on set again. DisableModul switches an
 * active Dauerfreigabe off before muting the module.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Timers;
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

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter;

public class EingangMitDauerfreiModul : IEingangAdapterModul
{
    protected IEingangAdapterBase _BaseAdapter { get; private set; }
    protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    /// <summary>
    /// Computed only in Init, so port actions added to the adapter later are not seen.
    /// </summary>
    private bool _IsPortAktionTuerrelaisDauerfreiEinAvailable;

    #region IEingangAdapterModul

    /// <summary>
    /// Set by DisableModul and cleared by EnableModul; while set, both the timer and
    /// ProcessEreignis return at once.
    /// </summary>
    private bool _IsModulDisabled;

    public void Deinit()
    {
    }

    public void Init(IEingangAdapterBase baseAdapter, IGeraeteService geraeteService, IDordalixMifareDesfireService dordalixMifareDesfireService)
    {
        _BaseAdapter = baseAdapter;

        _IsPortAktionTuerrelaisDauerfreiEinAvailable = ExistsTuerrelaisDauerfreiEin();
    }

    public void OnTimedEvent(object? source, ElapsedEventArgs e)
    {
        // Ticks before the adapter is ready are skipped without querying the mode, so the stored
        // Betriebsmodus stays unchanged.
        if (!_BaseAdapter.IsEingangAdapterReady)
        {
            _logger.LORVENIADebug("Eingang='{0}' nicht bereit.", _BaseAdapter?.EingangModel?.Name);
            return;
        }

        if (!_IsPortAktionTuerrelaisDauerfreiEinAvailable)
        {
            return;
        }

        if (_IsModulDisabled)
        {
            return;
        }

        // The mode is queried for the tick's SignalTime, not for the current clock.
        var aktBetriebsmodus =
            (EnumBetriebsmodus)_BaseAdapter.BerechtigungsService.GetAktBetriebsmodusForEingang(_BaseAdapter.EingangModel.RefTokenGlobalEingang,
                e.SignalTime);

        if (aktBetriebsmodus == EnumBetriebsmodus.Dauerfreigabe)
        {
            if (_BaseAdapter.Betriebsmodus != EnumBetriebsmodus.Dauerfreigabe)
            {
                SendeDauerfreiEin();
            }
        }
        else
        {
            if (_BaseAdapter.Betriebsmodus == EnumBetriebsmodus.Dauerfreigabe)
            {
                SendeDauerfreiAus();
            }
        }

        // Stored after the comparison, so each change of mode sends its port action set once and
        // later ticks in the same mode send nothing.
        _BaseAdapter.Betriebsmodus = aktBetriebsmodus;
    }

    public void ProcessEreignis(EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet,
        EingangPortAktionModel portAktion)
    {
        if (!_IsPortAktionTuerrelaisDauerfreiEinAvailable)
        {
            return;
        }

        if (_IsModulDisabled)
        {
            return;
        }

        _logger.LORVENIADebug(
            "EingangMitDauerFrei. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6};",
            GetType().ToString(), _BaseAdapter.EingangModel.Name, ereignisModel.EreignisZeit.ToString(),
            ereignisModel.Adresse, ereignisModel.PortNr.ToString(), ereignisModel.EreignisTyp.ToString(),
            hardwareGeraet.Geraet.Name);

        // Re-sends the on set when a relay release arrives while the entrance is already in
        // Dauerfreigabe.
        if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.TuerrelaisFreigabe &&
            _BaseAdapter.Betriebsmodus == EnumBetriebsmodus.Dauerfreigabe)
        {
            SendeDauerfreiEin();
        }
    }

    private void SendeDauerfreiEin()
    {
        _BaseAdapter.TuerStatus = EnumTuerStatus.Freigegeben;
        _BaseAdapter.RaiseSendPortActionSet(EnumPortAktionSet.Dauerfreigabe, false);
        var log = $"Dauerfreigabe ein an Eingang: {_BaseAdapter.EingangModel.Name}";
        _logger.LORVENIADebug(log);
        _BaseAdapter.AddEreignisLog(null, EreignisTypeEnum.PA_Dauerfreigabe, log);
    }

    private void SendeDauerfreiAus()
    {
        // The door status returns to Bereit only when there is no feedback model or its port is
        // not reported open; with an open door the current status is kept.
        if (_BaseAdapter.RueckmelderModel == null)
        {
            _BaseAdapter.TuerStatus = EnumTuerStatus.Bereit;
        }
        else if (!_BaseAdapter.RueckmelderModel.IsRueckmelderPortGeoeffnet())
        {
            _BaseAdapter.TuerStatus = EnumTuerStatus.Bereit;
        }

        _BaseAdapter.RaiseSendPortActionSet(EnumPortAktionSet.Dauerfreigabe, true);
        var log = $"Dauerfreigabe aus an Eingang: {_BaseAdapter.EingangModel.Name}";
        _logger.LORVENIADebug(log);
        _BaseAdapter.AddEreignisLog(null, EreignisTypeEnum.PA_Reset_Dauerfreigabe, log);
    }

    private bool ExistsTuerrelaisDauerfreiEin()
    {
        // Counts port actions whose definition id equals either of two fixed ids; a single match
        // is enough.
        var count = _BaseAdapter.EingangPortAktionModels.Where(w =>
                w.RefIdPortAktionDefinition == Guid.Parse("ffffffff-0003-0000-5000-000000000000")
                ||
                w.RefIdPortAktionDefinition == Guid.Parse("ffffffff-0033-0000-5000-000000000000"))
            .Count();

        if (count == 0)
        {
            _logger.LORVENIADebug(
                "Kein Dauerfrei moeglich an Eingang: {0}, PortAktion TuerrelaisDauerfreiEin fehlt",
                _BaseAdapter.EingangModel.Name);
        }

        return count > 0;
    }

    public bool IsModulAlarm()
    {
        return false;
    }

    public void DisableModul()
    {
        _IsModulDisabled = true;
        if (_BaseAdapter.Betriebsmodus == EnumBetriebsmodus.Dauerfreigabe)
        {
            SendeDauerfreiAus();
            // Resetting to the enum's default means the first tick after EnableModul compares the
            // fresh mode with that default instead of with Dauerfreigabe.
            _BaseAdapter.Betriebsmodus = default;
        }
    }

    public void EnableModul()
    {
        _IsModulDisabled = false;
    }

    #endregion IEingangAdapterModul
}
