/*
 * Watches an entrance's EMA signal line (Meldelinie) and logs its opening and closing as
 * PA_Notaus_start and PA_Notaus_stop events. ProcessEreignis skips door-relay release events and
 * logs an error and stops when no port action is given. Otherwise it finds the port action's
 * definition on the device by id and hands it to ProcessEreignisEmaMeldelinie. That method only
 * reacts to UeberwacheEmaMeldelinie definitions and writes the line state into the adapter, which
 * it requires to be an EingangAdapter_EMAaktiv. The timer, enable, disable and deinit hooks are
 * empty and IsModulAlarm always returns false.
 */
using System.Linq;
using System.Reflection;
using System.Timers;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using log4net;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter;

public class EingangMitEmaMeldelinieModul : IEingangAdapterModul
{
    /// <summary>
    /// Set only in Init; the other members read it without a null check, so Init must run first.
    /// </summary>
    protected IEingangAdapterBase BaseAdapter { get; private set; }
    protected static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    public void Init(IEingangAdapterBase baseAdapter, IGeraeteService geraeteService,
        IDordalixMifareDesfireService dordalixMifareDesfireService)
    {
        BaseAdapter = baseAdapter;
    }

    public void Deinit()
    {
    }

    public bool IsModulAlarm()
    {
        return false;
    }

    public void OnTimedEvent(object? source, ElapsedEventArgs e)
    {
    }

    public void ProcessEreignis(
        EreignisBaseModel ereignisModel,
        HardwareGeraeteModel hardwareGeraet,
        EingangPortAktionModel portAktion)
    {
        _logger.LORVENIADebug(
            "EingangMitEmaMeldelinieModul. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6};",
            GetType().ToString(), BaseAdapter.EingangModel.Name, ereignisModel.EreignisZeit.ToString(),
            ereignisModel.Adresse, ereignisModel.PortNr.ToString(), ereignisModel.EreignisTyp.ToString(),
            hardwareGeraet.Geraet.Name);

        // Door-relay release events are not line events and return here, before the null check on
        // portAktion.
        if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.TuerrelaisFreigabe)
        {
            return;
        }

        if (portAktion == null)
        {
            // The leading null fills the exception parameter of LORVENIAError, so the values that
            // follow are the format arguments.
            _logger.LORVENIAError(
                "EingangMitEmaMeldelinieModul portAktion = null. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; GeraeteName={6};",
                null,
                GetType().ToString(), BaseAdapter.EingangModel.Name, ereignisModel.EreignisZeit.ToString(),
                ereignisModel.Adresse, ereignisModel.PortNr.ToString(), ereignisModel.EreignisTyp.ToString(),
                hardwareGeraet.Geraet.Name);
            return;
        }
        // Die Portaktion kann auch (EMA = 306) weitere Bedeutungen haben:
        var ereignisModulPortAktionDef = hardwareGeraet.ModulPortAktionDefs.FirstOrDefault(mpad =>
            mpad.Id == portAktion.RefIdModulPortAktionDefinition);
        // The definition is looked up among this device's own definitions by the id stored on the
        // port action.
        ProcessEreignisEmaMeldelinie(ereignisModel, ereignisModulPortAktionDef);
    }

    private void ProcessEreignisEmaMeldelinie(EreignisBaseModel ereignisModel,
        ModulPortAktionDefinition ereignisModulPortAktionDef)
    {
        // Any other port action type is ignored without a log entry.
        if (ereignisModulPortAktionDef.RefNrPortAktionDefinition == EnumPortAktionTyp.UeberwacheEmaMeldelinie)
        {
            // The casts in both branches require the owning adapter to be an
            // EingangAdapter_EMAaktiv; with any other adapter type they throw
            // InvalidCastException.
            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.EMA_Open)
            {
                ((EingangAdapter_EMAaktiv) BaseAdapter).IsMeldeLinieClosed = false;
                _logger.LORVENIADebug("EMA Meldelinie geöffnet. an Eingang {0}", BaseAdapter.EingangModel.Name);
                var log = string.Format("EMA Meldelinie geöffnet. Adresse={0} PortNr={1} Eingang '{2}'",
                    ereignisModel.Adresse,
                    ereignisModel.PortNr, BaseAdapter.EingangModel.Name);
                // Each entry carries the triggering event plus its address, port and entrance
                // name, so the opening and closing of one line can be matched in the event log.
                BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.PA_Notaus_start, log);
            }
            else if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.EMA_Close)
            {
                ((EingangAdapter_EMAaktiv) BaseAdapter).IsMeldeLinieClosed = true;
                _logger.LORVENIADebug("EMA Meldelinie geschlossen. an Eingang {0}", BaseAdapter.EingangModel.Name);
                var log = string.Format("EMA Meldelinie geschlossen. Adresse={0} PortNr={1} Eingang '{2}'",
                    ereignisModel.Adresse,
                    ereignisModel.PortNr, BaseAdapter.EingangModel.Name);
                BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.PA_Notaus_stop, log);
            }
            else
            {
                // Other event types change no state; the warning adds the current door status for
                // context.
                _logger.LORVENIAWarn(
                    "EingangMitEmaMeldelinieModul. Unbekannter Ereignistyp '{0}'. Eingang '{1}'. Tuerstatus={2}. Rueckmeldung von Adresse={3} PortNr={4}",
                    ereignisModel.EreignisTyp.ToString(), BaseAdapter.EingangModel.Name,
                    BaseAdapter.TuerStatus.ToString(), ereignisModel.Adresse, ereignisModel.PortNr.ToString());
            }
        }
    }

    /// <summary>
    /// Disabling and enabling have no effect, so this module keeps processing events after
    /// DisableModul.
    /// </summary>
    public void DisableModul()
    {
    }

    public void EnableModul()
    {
    }
}
