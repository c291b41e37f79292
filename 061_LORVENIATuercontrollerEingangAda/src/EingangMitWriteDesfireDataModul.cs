/*
 * Writes access data onto a presented DESFire card through the reader device, handles the reported
 * write result, and then lets the card go on to normal access handling. Init must run first: it
 * resolves the write device, reads the failure wait time and decides whether the module starts
 * enabled. ProcessEreignis is the entry point. A card-presented event resets the retry state,
 * builds card data from the person's permissions and sends a write command. A later write-result
 * event is routed to RepeatWriteOrContinue, which signals ports, logs, retries up to the service's
 * maximum and finally hands the card to access checking. The fields _LastIdentmedium, _LastCsnHex
 * and _TryWriteCount carry state from the card presentation to its result events.
 */
using System.Timers;
using RENBETIX.Extensions.BerechtigungsProfil.Abstracts.Profil;
using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models;
using LORVENIA.Base.Service.BusinessLayer.Interfaces;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Interface;
using LORVENIA.Tuercontroller.Service.BusinessLayer.Services.TuerController;
using LORVENIA.Tuercontroller.Service.EingangLayer.Interface;
using LORVENIA.Tuercontroller.Service.HardwareAbstractionLayer.Interface;
using log4net;
using System.Reflection;
using LORVENIA.Base.Service.Globals;
using MifareDesfireCardDataModel = RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models.MifareDesfireCardDataModel;

namespace LORVENIA.Tuercontroller.EingangAdapters.EingangLayer.Adapter
{
    public class EingangMitWriteDesfireDataModul : IEingangAdapterModul
    {
        private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

        private IDordalixMifareDesfireService _DordalixMifareDesfireService;
        private IEingangAdapterBase _BaseAdapter;
        private bool _IsModulDisabled;
        private GeraeteModel _schreibGeraet;
        /// <summary>
        /// Ident of the card whose write is in progress; a result event with an empty ident is
        /// filled in from here.
        /// </summary>
        private string _LastIdentmedium;
        /// <summary>
        /// CSN of that card, or null when the presentation had none; a null value turns off the
        /// card-change check in RepeatWriteOrContinue.
        /// </summary>
        private string _LastCsnHex;
        /// <summary>
        /// Wait in milliseconds that the repeat-failed port stays set; InitDordalixSettings
        /// overwrites it with Dauer seconds times 1000, e.g. Dauer 5 gives 5000.
        /// </summary>
        private int _WaitWriteFailedMilliSeconds = 3000;
        /// <summary>
        /// Number of write commands sent for the current card; compared with
        /// GetDordalixMaxRetryCount to decide whether to retry.
        /// </summary>
        private int _TryWriteCount;

        public void Init(IEingangAdapterBase baseAdapter, IGeraeteService geraeteService
            , IDordalixMifareDesfireService dordalixMifareDesfireService)
        {
            _BaseAdapter = baseAdapter;
            // Checked here because CheckIfModulIsDiabled, called further down, uses the service.
            _DordalixMifareDesfireService = dordalixMifareDesfireService ?? throw new ArgumentNullException(nameof(dordalixMifareDesfireService));

            if (geraeteService == null)
                throw new ArgumentNullException(nameof(geraeteService));

            // The write device is looked up by the input's reader id; a null result disables the
            // module in CheckIfModulIsDiabled.
            _schreibGeraet = geraeteService.Get(_BaseAdapter.EingangModel.RefIdGeraet_Leser);

            InitDordalixSettings();
            CheckIfModulIsDiabled();
            ResetWriteCount();
        }

        public bool IsModulEnabled => _IsModulDisabled == false;

        private void InitDordalixSettings()
        {
            // Only the port action with this fixed definition id carries the wait time; if none
            // exists the 3000 ms default stays.
            var dordalixSettingsModel = _BaseAdapter.EingangPortAktionModels.FirstOrDefault(e => e.RefIdPortAktionDefinition == Guid.Parse("ffffffff-0209-0000-5000-000000000000"));
            if (dordalixSettingsModel != null)
            {
                var waitWriteFailed = dordalixSettingsModel.Dauer;

                if (waitWriteFailed != null)
                    _WaitWriteFailedMilliSeconds = waitWriteFailed * 1000;
            }
        }

        private void CheckIfModulIsDiabled()
        {
            // Starts from enabled so each failed check can only disable; when both checks fail,
            // both errors are logged.
            _IsModulDisabled = false;

            if (_schreibGeraet == null)
            {
                _IsModulDisabled = true;

                _logger.LORVENIAError("WriteDesfireDataModul is disabled, because Schreibgeraet is missing");
            }

            // Called after _DordalixMifareDesfireService is set in Init, which is required here.
            if (!_DordalixMifareDesfireService.IsAesKeyValid())
            {
                _IsModulDisabled = true;

                _logger.LORVENIAError("WriteDesfireDataModul is disabled, Aeskey is missing or length is unequal 16 byte");
            }
        }

        public void Deinit()
        {
            // Clears the retry count and the remembered card so a later Init starts without stale
            // state.
            ResetWriteCount();
        }

        public void DisableModul()
        {
            _IsModulDisabled = true;

            _logger.LORVENIADebug("WriteDesfireDataModul disabled.");
        }

        public void EnableModul()
        {
            // Clears the flag without repeating the Init checks, so this also enables a module
            // that Init disabled for a missing device or key.
            _IsModulDisabled = false;

            _logger.LORVENIADebug("WriteDesfireDataModul enabled.");
        }

        public bool IsModulAlarm()
        {
            // This module never reports an alarm.
            return false;
        }

        public void OnTimedEvent(Object source, ElapsedEventArgs e)
        {

        }

        /// <summary>
        /// The guards run in this order: disabled module, stopped base adapter, wrong event class;
        /// each one logs and drops the event.
        /// </summary>
        public void ProcessEreignis(EreignisBaseModel ereignisModel, HardwareGeraeteModel hardwareGeraet, EingangPortAktionModel portAktion)
        {
            if (_IsModulDisabled)
            {
                _logger.LORVENIADebug("WriteDesfireDataModul is disabled.");
                return;
            }

            if (_BaseAdapter.IsStoppedProcessEreignis)
            {
                _logger.LORVENIADebug("WriteDesfireDataModul IsStoppedProcessEreignis true");
                return;
            }

            // Exact type comparison, so subclasses of EreignisIdentmediumModel are ignored as
            // well.
            if (ereignisModel.GetType() != typeof(EreignisIdentmediumModel))
            {
                _logger.LORVENIADebug("WriteDesfireDataModul wrong object type. ignore event");
                return;
            }

            var ereignis = (EreignisIdentmediumModel)ereignisModel;

            _logger.LORVENIADebug("WriteDesfireDataModul. Modul '{0}'; Eingang='{1}'; EreignisModel: Zeit={2}; Adresse={3}; Port={4}; EreignisTyp={5}; Ident={6}; CsnHex={7} GeraeteName={8};",
                this.GetType().ToString(), _BaseAdapter.EingangModel.Name, ereignis.EreignisZeit.ToString(), ereignis.Adresse, ereignis.PortNr.ToString(),
                ereignis.EreignisTyp.ToString(), ereignis.IdentMediumMasked, ereignis.CsnHex, hardwareGeraet.Geraet.Name);

            switch (ereignisModel.EreignisTyp)
            {
                case EnumPortEreignisTyp.Identmedium:
                    {
                        // A new card presentation starts a fresh write cycle; the remembered card
                        // is then set from this event, with a whitespace CSN stored as null.
                        ResetWriteCount();
                        _LastIdentmedium = ereignis.IdentMedium;
                        _LastCsnHex = !string.IsNullOrWhiteSpace(ereignis.CsnHex) ? ereignis.CsnHex : null;

                        // For this adapter the card is only remembered; no data is written and
                        // nothing else happens for this event.
                        if (_BaseAdapter is EingangAdapter_ElektrSchliesszyl)
                            return;

                        // A null result means there is no card data for this ident.
                        var mifareDesfireCardDataModel = GetMifareDesfireCardDataModel(ereignis.IdentMedium, ereignis.CsnHex, ereignisModel.EreignisSubTyp);

                        if (mifareDesfireCardDataModel != null)
                        {
                            WriteCardDataDesfire(mifareDesfireCardDataModel);
                        }
                        else if (_BaseAdapter is EingangAdapter_Programmierstation)
                        {
                            // The event type here is still Identmedium, so
                            // AddCardWriteResultEreignisLog records it as a write failure.
                            AddCardWriteResultEreignisLog(ereignis);

                            // setze Port auf Fehler
                            _BaseAdapter.RaiseSendPortActionSet(EnumPortAktionSet.CardDataWriteRepeatFailedSignalisieren, false); // Port3 Permanent ein - ja wirklich - bei der Progstation ist der Port3 nun mal der Fehlerport

                            _BaseAdapter.PruefeUndAlarmiere();
                        }
                        else
                        {
                             _BaseAdapter.ProcessEreignisEingabeIMBase(ereignis, hardwareGeraet); // Ausweis kann nicht beschrieben werden, weil keine Freigabe in der Datenbank vorhanden, dann soll er sich normal verhalten
                        } 
                        break;
                    }
                case EnumPortEreignisTyp.FehlerWriteLastCardData:
                case EnumPortEreignisTyp.SucceededWriteLastCardData:
                    {
                        // Result events may arrive without an ident, so the ident remembered from
                        // the presentation is used.
                        if (string.IsNullOrWhiteSpace(ereignis.IdentMedium))
                            ereignis.IdentMedium = _LastIdentmedium;

                        // RepeatWriteOrContinue is async void, so this call returns at its first
                        // await and later steps run on their own after the failure wait.
                        RepeatWriteOrContinue(ereignis, hardwareGeraet);
                    }
                    break;
            }
        }

        private void AddCardWriteResultEreignisLog(EreignisIdentmediumModel ereignisModel)
        {
            // Any type other than SucceededWriteLastCardData is logged as a failure, including
            // Identmedium events.
            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.SucceededWriteLastCardData)
            {
                _BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.WriteSuccesful, "Karte erfolgreich beschrieben");
            }
            else
            {
                _BaseAdapter.AddEreignisLog(ereignisModel, EreignisTypeEnum.WritingFailed, "Fehler beim Karte schreiben");
            }
        }

        private MifareDesfireCardDataModel GetMifareDesfireCardDataModel(string identmedium, string csnHex, int identmediumSubType)
        {
            _logger.LORVENIADebug("Create MifareDesfireCardData for identmedium {0} SubType '{1}' ... ", identmedium, identmediumSubType.ToString());

            // Person data plus every input group and input are passed to the service; the ?. means
            // a null list is passed on as null.
            var person = _BaseAdapter.BerechtigungsService.GetPersonDordalix(identmedium);
            var eingangGruppenModelList = _BaseAdapter.BerechtigungsService.GetAllEingangGruppenDordalix?.ToArray();
            var eingangenModelList = _BaseAdapter.BerechtigungsService.GetAllEingaengeDordalix?.ToArray();

            return _DordalixMifareDesfireService.GetMifareDesfireCardDataModel(person, eingangGruppenModelList, eingangenModelList,
                identmedium, csnHex, identmediumSubType, false);
        }

        private void ResetWriteCount()
        {
            _TryWriteCount = 0;
            _LastIdentmedium = null;
            _LastCsnHex = null;
        }

        private void WriteCardDataDesfire(MifareDesfireCardDataModel mifareDesfireCardDataModel)
        {
            // The count is logged before it is incremented, so the first attempt shows Try '0'.
            _logger.LORVENIADebug("WriteDesfireDataModul. WriteCardDataDesfire 'Identmedium {0}' Try '{1}' ...", mifareDesfireCardDataModel?.IdentMedium, _TryWriteCount.ToString());

            try
            {
                _BaseAdapter.RaiseSendAction(EnumBodyType.WriteCard_Data_Desfire, mifareDesfireCardDataModel, _schreibGeraet);
            }
            finally
            {
                // Incremented in finally, so an attempt counts even when RaiseSendAction throws.
                _TryWriteCount++;
            }
        }

        private void SignalisiereCardWriteResult(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            // Runs for every result event before the retry decision, so each failed attempt is
            // signalled on the port, not only the last one.
            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.SucceededWriteLastCardData)
            {
                _BaseAdapter.RaiseSendPortActionSet(EnumPortAktionSet.CardDataWriteSuccessSignalisieren, false);

               _logger.LORVENIAInfo("write card succeeded. Eingang '{0}' per Ausweis '{1}' an Leser '{2} ({3}.)'",
                    _BaseAdapter.EingangModel.Name, ereignisModel.IdentMediumMasked, hardwareGeraet.Geraet.Name, ereignisModel.Adresse);
            }
            else
            {
                _BaseAdapter.RaiseSendPortActionSet(EnumPortAktionSet.CardDataWriteFailedSignalisieren, false);

                _logger.LORVENIAError("write card failed. Eingang '{0}' per Ausweis '{1}' an Leser '{2} ({3}.)'", null,
                    _BaseAdapter.EingangModel.Name, ereignisModel.IdentMediumMasked, hardwareGeraet.Geraet.Name, ereignisModel.Adresse);
            }

            _BaseAdapter.PruefeUndAlarmiere();
        }

        private async void RepeatWriteOrContinue(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            SignalisiereCardWriteResult(ereignisModel, hardwareGeraet);

            // Runs only when both CSNs are known and they differ, ignoring case ("04A1" equals
            // "04a1"). A result for a different card is logged and dropped without a retry or an
            // access check.
            if (!string.IsNullOrWhiteSpace(_LastCsnHex) && !string.IsNullOrWhiteSpace(ereignisModel.CsnHex)
                && !_LastCsnHex.Equals(ereignisModel.CsnHex, StringComparison.OrdinalIgnoreCase))
            {
                AddCardWriteResultEreignisLog(ereignisModel);

                _logger.LORVENIADebug("WriteDesfireDataModul.RepeatWriteOrContinue _LastCsnHex '{0}' not equals Ereignis.CsnHex '{1}'",
                    _LastCsnHex, ereignisModel.IdentMediumMasked);
                return;
            }

            if (ereignisModel.EreignisTyp == EnumPortEreignisTyp.SucceededWriteLastCardData)
            {
                AddCardWriteResultEreignisLog(ereignisModel);

                _logger.LORVENIADebug("WriteDesfireDataModul.RepeatWriteOrContinue Identmedium '{0}' success", ereignisModel.IdentMediumMasked);

                // Only these two adapter kinds go on to grant access after a successful write; any
                // other adapter stops here.
                if (_BaseAdapter is EingangAdapter || _BaseAdapter is EingangAdapter_EMApassiv)
                {
                    CheckAccessPermission(ereignisModel, hardwareGeraet); // case normaler Tür eventuell TürCode
                }

                return;
            }

            // Example with a maximum of 3: the first write sets the count to 1, failures at counts
            // 1 and 2 retry (counts become 2 and 3), and a failure at count 3 gives up. That is
            // three writes in total, and a maximum of 0 still allows the first write.
            var maxCount = _DordalixMifareDesfireService.GetDordalixMaxRetryCount();

            if (_TryWriteCount < maxCount)
            {
                _logger.LORVENIADebug("WriteDesfireDataModul.RepeatWriteOrContinue Repeat '{0}/{1}' Identmedium '{2}' ...",
                    _TryWriteCount.ToString(), maxCount.ToString(), ereignisModel.IdentMediumMasked);

                // Card data is rebuilt from the current permissions for each retry, using the CSN
                // of the result event.
                var mifareDesfireCardDataModel = GetMifareDesfireCardDataModel(ereignisModel.IdentMedium, ereignisModel.CsnHex, ereignisModel.EreignisSubTyp);

                if (mifareDesfireCardDataModel != null)
                {
                    WriteCardDataDesfire(mifareDesfireCardDataModel);
                }
                else
                {
                    // No write is sent and the count stays the same, so this card gets no further
                    // result event from this module.
                    _logger.LORVENIAError("WriteDesfireDataModul.RepeatWriteOrContinue mifareDesfireCardDataModel null. Identmedium '{0}'", null, ereignisModel?.IdentMedium);
                }
            }
            else
            {
                AddCardWriteResultEreignisLog(ereignisModel);

                _logger.LORVENIAInfo("write card failed after '{0}' tries. Eingang '{1}' per Ausweis '{2}' an Leser '{3} ({4}.)'",
                    _TryWriteCount.ToString(), _BaseAdapter.EingangModel.Name, ereignisModel.IdentMediumMasked, hardwareGeraet.Geraet.Name, ereignisModel.Adresse);

                // setze Port3 auf Failed
                _BaseAdapter.RaiseSendPortActionSet(EnumPortAktionSet.CardDataWriteRepeatFailedSignalisieren, false); // Port3 Permanent ein - ja wirklich - bei der Progstation ist der Port3 nun mal der Fehlerport

                _logger.LORVENIADebug("WriteDesfireDataModul.RepeatWriteOrContinue delay '{0} ms' ...", _WaitWriteFailedMilliSeconds.ToString());
                // Other events can be processed during this wait and may reset the remembered card
                // and count before the code below runs.
                await Task.Delay(_WaitWriteFailedMilliSeconds);

                _BaseAdapter.RaiseSendPortActionSet(EnumPortAktionSet.CardDataWriteRepeatFailedSignalisieren, true); // alles wieder aus

                if (_BaseAdapter is EingangAdapter || _BaseAdapter is EingangAdapter_EMApassiv)
                {
                    // For other adapter kinds no access check is made; only PruefeUndAlarmiere
                    // runs.
                    CheckAccessPermission(ereignisModel, hardwareGeraet); // case neuer ausweis, default Tür (ohne Beschreiben), aber Schreiben fehlgeschlagen, dann das Identmedium versuchen zu verbuchen
                }
                else
                    _BaseAdapter.PruefeUndAlarmiere();
            }
        }

        private void CheckAccessPermission(EreignisIdentmediumModel ereignisModel, HardwareGeraeteModel hardwareGeraet)
        {
            // Changes the caller's event object so that base processing treats the result event as
            // a plain card presentation.
            ereignisModel.EreignisTyp = EnumPortEreignisTyp.Identmedium;
            _BaseAdapter.ProcessEreignisEingabeIMBase(ereignisModel, hardwareGeraet);
        }
    }
}
