/*
 * Base class for QML-driven screens. Each form collects key/value replacements for its QML
 * properties when it is shown. It also receives hardware events (keys, identification media,
 * barcodes, text input, boot) through HandleEvent and passes them to virtual On… hooks that
 * subclasses override. Show, AfterShow and Hide drive the lifecycle: Show builds the replacement
 * list around OnShow, and Hide stops the form's timeout timer, waits for speech output and empties
 * the list. The base service, the configuration and all speech-output state are static, so every
 * form shares them and a single slot holds the current speech task. The remaining helpers read
 * booking settings from the configuration model and choose booking actions for an employee,
 * including an automatic mode that suggests a preset action or a follow-up to the last booking.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using RENBETIX.Extensions.ZEProfil.Abstracts.Enums;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Enums;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.ViewModels;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using log4net;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model
{
  /// <summary>
  /// The internal members HandleEvent, Show, AfterShow, Hide, HandleError and ShowTimeoutElapsed
  /// are the entry points callable from outside the subclass. The protected virtual On… methods are
  /// the hooks, and most of them only log by default.
  /// </summary>
  public abstract class QMLForm
  {
    #region Vars

    /// <summary>
    /// One logger for all forms, resolved against the entry assembly under the service logger name.
    /// </summary>
    protected static readonly ILog _logger= LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    /// <summary>
    /// Dictionary key under which ShowErrorForm hands the ConfirmErrorViewModel to the base
    /// service.
    /// </summary>
    protected static readonly string _DictKey_ConfirmErrorViewModel = "ConfirmErrorViewModel";
    /// <summary>
    /// Case-insensitive ordinal comparer used for the parameter dictionary built in ShowErrorForm,
    /// so a lookup with any casing of the key finds the entry.
    /// </summary>
    protected static StringComparer _DictStringComparer= StringComparer.OrdinalIgnoreCase;
    /// <summary>
    /// QML property names for the eight control-button captions;
    /// SetShowReplacementControlButtonDefault fills all of them.
    /// </summary>
    protected static readonly string _QmlIdControlButtonInfo = "set_textControlButton_Info";
    protected static readonly string _QmlIdControlButtonClear = "set_textControlButton_Clear";
    protected static readonly string _QmlIdControlButtonOk = "set_textControlButton_OK";
    protected static readonly string _QmlIdControlButtonHome = "set_textControlButton_Home";
    protected static readonly string _QmlIdControlButtonYes = "set_textControlButton_Yes";
    protected static readonly string _QmlIdControlButtonNo = "set_textControlButton_No";
    protected static readonly string _QmlIdControlButtonAutomatic = "set_textControlButton_Auto";
    protected static readonly string _QmlIdControlButtonManual = "set_textControlButton_Manual";
    /// <summary>
    /// Property names for the automatic-mode switch. Show sets the visible flag to "false" before
    /// OnShow runs, so a subclass that wants the switch shown must set it again inside OnShow.
    /// </summary>
    protected static readonly string _QmlPropertyAutomatikModusActive = "set_automatikModus_active";
    protected static readonly string _QmlPropertyAutomatikModusVisible= "set_automatikModus_visible";
    /// <summary>
    /// Ids of QML elements shared across forms. Property names are built from them by appending
    /// "_visible", "_text" or "_enable", as in Show and QmlPropertyNameBusyIndicatorEnable.
    /// </summary>
    protected static readonly string _QmlIdSharedBusyIndicator = "sharedBusyIndicator";
    protected static readonly string _QmlIdSharedStatusClock = "sharedStatusClock";
    protected static readonly string _QmlIdSharedTxtStatusMsgLeft= "sharedTxtStatusMsgLeft";
    /// <summary>
    /// Static, so each constructor overwrites it and every form reads the configuration passed by
    /// the most recently constructed form.
    /// </summary>
    protected static IModelConfiguration _Configuration;
    /// <summary>
    /// Static like _Configuration: all forms use whichever base service the most recently
    /// constructed form received.
    /// </summary>
    private static BusinessLayerBaseService _CurrentBaseService;
    /// <summary>
    /// Speech-output state: a cancellation source created inside each speech task, the running task
    /// itself, and a lock guarding the task slot. All of these are static, so a playback started by
    /// one form can be awaited or stopped by any other form.
    /// </summary>
    private static CancellationTokenSource _CancellationTokenSource =null;
    private static Task _CurrentSprachausgabeTask = null;
    private static readonly object _LockSprachausgabeTask = new object();
    /// <summary>
    /// Per-instance lock around _Timer. The timer callback runs on a thread-pool thread, so
    /// InitTimer, DeinitTimer and ShowTimeoutElapsed all take this lock before touching the field.
    /// </summary>
    private readonly object _LockTimer=new object();
    /// <summary>
    /// Default timeout in seconds, used by InitTimer when it is called without an argument.
    /// </summary>
    protected int _TimeoutSeconds = 5;
    /// <summary>
    /// Created lazily by InitTimer and reset to null by DeinitTimer; null means no timeout is armed
    /// for this form.
    /// </summary>
    private Timer _Timer= null;
    private readonly string _FormName;

    #endregion

    #region Constructors

    public QMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration, string formName)
    {
      // formName must be non-empty because QmlId and every property name derived from it are built
      // from it.
      _Configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));

      if (String.IsNullOrEmpty(formName))
      {
        throw new ArgumentNullException(nameof(formName));
      }
      _FormName= formName;
      _CurrentBaseService = (baseService != null) ? baseService : throw new ArgumentNullException(nameof(baseService));

      // Each form starts with a fresh replacement list from the base service; Hide clears the list
      // again after every display.
      FormShowQMLReplacements = BusinessLayerBaseService.CreateFormShowQMLReplacements();
      }

    #endregion

    #region Properties

    /// <summary>
    /// Returns the static service shared by all forms, not a service bound to this instance.
    /// </summary>
    public BusinessLayerBaseService CurrentBaseService
    {
      get
      {
        return _CurrentBaseService;
      }
    }

    public string FormName
    {
      get
      {
        return _FormName;
      }
    }

    /// <summary>
    /// The lower-cased form name serves as the prefix for QML properties. For example, FormName
    /// "Buchung" gives QmlId "buchung" and QmlPropertyNameVisible "buchung_visible".
    /// </summary>
    public string QmlId
    {
      get
      {
        return FormName.ToLower();
      }
    }

    /// <summary>
    /// Kept as a list of pairs so that each entry has a position, which the AddOrUpdate and AddLast
    /// extension calls work on.
    /// </summary>
    public List<KeyValuePair<string, string>> FormShowQMLReplacements { get; private set; }

    public string QmlPropertyNameVisible
    {
      get
      {
        return QmlId + "_visible";
      }
    }

    /// <summary>
    /// Setzt die Erweiterung BusyIndicator QML
    /// </summary>
    public string QmlPropertyNameBusyIndicatorEnable
    {
      // Always "sharedBusyIndicator_enable", whatever the form, because the busy indicator is a
      // shared element.
      get
      {
        return _QmlIdSharedBusyIndicator + "_enable";
      }
    }

    #endregion Properties

    #region Methods

    /// <summary>
    /// Setzt eine Parameter für die show Methode
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void SetShowReplacement(string key, string value)
    {
      // A null value is stored as an empty string, so the list never carries a null value; the key
      // passes through unchanged.
      if (value == null)
      {
        value = string.Empty;
      }
      FormShowQMLReplacements.AddOrUpdate(key, value);
    }

    /// <summary>
    /// Setzt die Parameter für die show Method as Last
    /// </summary>
    /// <param name="key"></param>
    /// <param name="value"></param>
    public void SetShowReplacementLast(string key, string value)
    {
      // Same null handling as SetShowReplacement, but through AddLast. Show relies on this to
      // place the visible and busy-indicator flags after whatever OnShow added.
      if (value == null)
      {
        value = string.Empty;
      }
      FormShowQMLReplacements.AddLast(key, value);
    }

    internal void HandleError(string msg = null)
    {
      // Logs with or without the message text, then shows the error form in both cases; a blank
      // msg reaches ShowErrorForm as it is.
      if (string.IsNullOrWhiteSpace(msg))
      {
        _logger.LORVENIAError("HandleError Form '{0}'", null, _FormName);
      }
      else
      {
        _logger.LORVENIAError("HandleError Form '{0}' '{1}'", null, _FormName, msg);
      }

      ShowErrorForm(msg);
    }

    protected void ShowErrorForm(string errorDisplayMessage, string statusDisplayMessage = null)
    {
      // A null message becomes an empty string before it is logged and wrapped in the view model.
      if (errorDisplayMessage == null)
      {
        errorDisplayMessage = string.Empty;
      }
      _logger.LORVENIADebug("OnShowErrorForm Form '{0}' '{1}'", FormName, errorDisplayMessage);
      var confirmErrorViewModel = ConfirmErrorViewModel.Create(errorDisplayMessage);
      // The view model goes to the base service in a dictionary using the case-insensitive
      // comparer, under the fixed ConfirmErrorViewModel key.
      var para = new Dictionary<string, object>(_DictStringComparer) { { _DictKey_ConfirmErrorViewModel, confirmErrorViewModel } };

      CurrentBaseService.ShowErrorForm(para);
    }

    protected void SetShowReplacementControlButtonDefault()
    {
      // Sets all eight control-button caption properties to their resource texts through
      // SetShowReplacement, keyed by the shared button ids above.
      SetShowReplacement(_QmlIdControlButtonInfo, ZTResourceModelText.QMLForm_ControlInfo_DisplayText);
      SetShowReplacement(_QmlIdControlButtonClear, ZTResourceModelText.QMLForm_ControlClear_DisplayText);
      SetShowReplacement(_QmlIdControlButtonOk, ZTResourceModelText.QMLForm_ControlOk_DisplayText);
      SetShowReplacement(_QmlIdControlButtonHome, ZTResourceModelText.QMLForm_ControlHome_DisplayText);
      SetShowReplacement(_QmlIdControlButtonYes, ZTResourceModelText.QMLForm_ControlYes_DisplayText);
      SetShowReplacement(_QmlIdControlButtonNo, ZTResourceModelText.QMLForm_ControlNo_DisplayText);
      SetShowReplacement(_QmlIdControlButtonAutomatic, ZTResourceModelText.QMLForm_ControlAutomatic_DisplayText);
      SetShowReplacement(_QmlIdControlButtonManual, ZTResourceModelText.QMLForm_ControlManual_DisplayText);
    }

    protected virtual void OnHide(Dictionary<string, string> para=null, bool isStop=false)
    {
      // Overrides receive the isStop flag from Hide; the base version ignores both arguments and
      // only runs DeinitSelected.
      DeinitSelected();
    }

    protected virtual void OnKeyPressed(EreignisTasteModel ereignisTasteModel)
    {
      // The default hook only logs. The null-conditional access keeps the log line from throwing
      // if a null model is passed directly, although HandleEvent never passes null.
      _logger.LORVENIADebug("OnKeyPressed Form '{0}' EreignisSubType '{1}' TasteType '{2}'  TasteValue '{3}'", FormName, ereignisTasteModel?.EreignisSubTyp.ToString(), ereignisTasteModel?.TastenTyp.ToString(), ereignisTasteModel?.TastenValue);
    }

    protected virtual void OnKeyRepeated(EreignisTasteModel ereignisTasteModel)
    {
      _logger.LORVENIADebug("OnKeyRepeated Form '{0}' EreignisSubType '{1}' TasteType '{2}'  TasteValue '{3}'", FormName, ereignisTasteModel?.EreignisSubTyp.ToString(), ereignisTasteModel?.TastenTyp.ToString(), ereignisTasteModel?.TastenValue);
    }

    /// <summary>
    /// Called by Show after the automatic-mode flag is reset and before the visible and busy flags
    /// are appended, so subclasses add their own replacements here.
    /// </summary>
    protected virtual void OnShow(Dictionary<string, object> para=null)
    {

    }

    /// <summary>
    /// Called through AfterShow at the end of Show, once all replacements, including the re-added
    /// clock and status entries, are in the list.
    /// </summary>
    protected virtual void OnAfterShow(Dictionary<string, object> para = null)
    {

    }

    protected virtual void OnIdentmediumPresent(EreignisIdentmediumModel ereignisTransponderModel)
    { 
      // Logs the masked medium rather than the raw identifier, along with the event type.
      _logger.LORVENIADebug("OnIdentmediumPresent Form '{0}' IdentmediumData '{1}' EnumPortEreignisTyp '{2}'", FormName, ereignisTransponderModel?.IdentMediumMasked, ereignisTransponderModel?.EreignisTyp.ToString());
    }

    protected virtual void OnEingabeBarcode(EreignisModel ereignisModel)
    {
      // Reached from HandleEvent only for EingabeBarcodeSuccessfull events; the default only logs.
      _logger.LORVENIADebug("OnEingabeBarcode Form '{0}'", FormName, ereignisModel?.InputData);
    }

    protected virtual void OnEingabeText(EreignisModel ereignisModel)
    {
      // Reached from HandleEvent only for EingabeTextSuccessfull events; the default only logs.
      _logger.LORVENIADebug("OnEingabeText Form '{0}'", FormName, ereignisModel?.InputData);
    }

    protected virtual void OnBoot()
    {
      // Reached for BootCompleted events; HandleEvent returns right after calling it.
      _logger.LORVENIADebug("OnBoot Form '{0}'", FormName);
    }


    protected virtual void ShowIsBusy(bool isBusy = true)
    {
      // Sets the shared busy indicator through the base service. Show also appends "false" for the
      // same property, so the indicator starts off on every show.
      _logger.LORVENIADebug("ShowIsBusy Form '{0}' ...'", FormName);
      CurrentBaseService.SetBusy(QmlPropertyNameBusyIndicatorEnable, isBusy);
    }


    protected T GetParaValue<T>(Dictionary<string, Object> para, string key)
    {
      // Returns default(T) when para or key is null, when the key is missing, or when the stored
      // value is null. Otherwise it converts with Convert.ChangeType: a stored string "30" read as
      // int gives 30, and a boxed int 30 read as string gives "30".
      Object value = null;

      if (para != null && key != null)
      {
        if (!para.TryGetValue(key, out value))
        {
          // A missing key is only logged; the method then falls through to the default(T) return.
          _logger.LORVENIADebug("Form '{0}' - Key '{1}' in Parametern nicht gefunden.", FormName, key);
        }
      }

      if (value == null)
      {
        return default(T);
      }

      // A value that cannot be converted to T makes Convert.ChangeType throw, and the exception
      // reaches the caller.
      return (T)Convert.ChangeType(value, typeof(T));
    }

    internal void HandleEvent(EreignisBaseModel arg)
    {
      // A null event is logged and dropped.
      if (arg == null)
      {
        _logger.LORVENIADebug("Handle Event Form '{0}' arg null", FormName);
        return;
      }

      if(arg != null)
      {
        _logger.LORVENIATraceFormat("Handle Event Form '{0}' EventType '{1}' EventSubType '{2}'", FormName, arg.EreignisTyp, arg.EreignisSubTyp);

        // Dispatch compares exact runtime types, so an event object of a class derived from one of
        // these models falls through to the final ignored branch.
        if (arg.GetType() == typeof(EreignisTasteModel))
        {
          var ereignisTaste = arg as EreignisTasteModel;
          // Only key-down and key-repeat events reach the hooks; any other event type on a key
          // model is logged and ignored.
          if (ereignisTaste.EreignisTyp == EnumPortEreignisTyp.HID_KeyDown)
          {
            OnKeyPressed(ereignisTaste);
          }
          else if (ereignisTaste.EreignisTyp == EnumPortEreignisTyp.HID_KeyRepeated)
          {
            OnKeyRepeated(ereignisTaste);
          }
          else
          {
            _logger.LORVENIADebug("Handle Event Form '{0}' EventType '{1}' EventSubType '{2}' Key ignored", FormName, ereignisTaste.EreignisTyp.ToString(), ereignisTaste.EreignisSubTyp.ToString());
          }
        }
        else if (arg.GetType() == typeof(EreignisIdentmediumModel))
        {
          var identmedium = arg as EreignisIdentmediumModel;
          // Fingerprint events are logged at info level and then continue through the checks
          // below, ending in OnIdentmediumPresent.
          if (arg.EreignisTyp == EnumPortEreignisTyp.Fingerprinter)
          {
            _logger.LORVENIAInfo($"Fingerabdruck erkannt");
          }
          // FingerPrinterAdd and FingerPrinterAddCompleted events stop here and never reach the
          // form.
          if (identmedium.EreignisTyp == EnumPortEreignisTyp.FingerPrinterAdd)
          {
            _logger.LORVENIADebug("Handle Event Form '{0}' EventType '{1}' EventSubType '{2}' ignored", FormName, arg.EreignisTyp.ToString(), arg.EreignisSubTyp.ToString());
            return;
          }
          if (identmedium.EreignisTyp == EnumPortEreignisTyp.FingerPrinterAddCompleted)
          {
            _logger.LORVENIADebug("Handle Event Form '{0}' EventType '{1}' EventSubType '{2}' ignored", FormName, arg.EreignisTyp.ToString(), arg.EreignisSubTyp.ToString());
            return;
          }
          // For transponders the DORDALIX data is written first; the form only sees the medium once
          // writing succeeded, otherwise an error dialog is shown.
          if (identmedium.EreignisTyp == EnumPortEreignisTyp.TransponderScanner)
          {
            // WriteDordalix is virtual, so a subclass can change what counts as success. On false,
            // the form's hook is skipped and the write-failed resource text is shown instead.
            if (WriteDordalix(identmedium))
            {
              OnIdentmediumPresent(identmedium);
            }
            else
            {
              ShowErrorForm(ZTResourceModelText.QMLForm_WriteDordalix_WriteFailed_DisplayText);
            }
          }
          else
          {
            // All other medium types, fingerprints included, go straight to the hook without a
            // write.
            OnIdentmediumPresent(identmedium);
          }
        }
        else if (arg.GetType() == typeof(EreignisModel))
        {
          var ereignis = arg as EreignisModel;
          // Only BootCompleted, barcode and text events are handled; every other event type on a
          // plain EreignisModel is logged and ignored.
          if (arg.EreignisTyp == EnumPortEreignisTyp.BootCompleted)
          {
            OnBoot();
            return;
          }
          else if (arg.EreignisTyp == EnumPortEreignisTyp.EingabeBarcodeSuccessfull)
          {
            OnEingabeBarcode(ereignis);
          }
          else if (arg.EreignisTyp == EnumPortEreignisTyp.EingabeTextSuccessfull)
          {
            OnEingabeText(ereignis);
          }
          else
          {
            _logger.LORVENIADebug("Handle Event Form '{0}' ModelType '{1}' EventType '{2}' EventSubType '{3}' ignored", FormName, arg.GetType().ToString(), arg.EreignisTyp.ToString(), arg.EreignisSubTyp.ToString());
            return;
          }
        }
        else
        {
          // Any other event model type is logged and ignored.
          _logger.LORVENIADebug("Handle Event Form '{0}' EventType '{1}' EventSubType '{2}' ignored", FormName, arg.EreignisTyp.ToString(), arg.EreignisSubTyp.ToString());
          return;
        }
      }
    }

    internal void Show(Dictionary<string, object> para = null)
    {
      // Builds the replacement list in a fixed order. It resets automatic-mode visibility, lets
      // OnShow add the form's entries, appends visible=true and busy=false, re-adds the shared
      // clock and status text entries if present, and finally runs AfterShow synchronously.
      _logger.LORVENIATraceFormat("Show Form '{0}' ...", FormName);
      // Goes in before OnShow so that the subclass can overwrite it there.
      SetShowReplacement(_QmlPropertyAutomatikModusVisible, "false");
      OnShow(para);
      SetShowReplacementLast(QmlPropertyNameVisible, "true");
      SetShowReplacementLast(QmlPropertyNameBusyIndicatorEnable, "false");
      // Finds the first entries for the shared clock visibility and the left status text, matching
      // keys case-insensitively. On a list of KeyValuePair, FirstOrDefault yields a pair with a
      // null Key when nothing matches, which the checks below test.
      var showClock = FormShowQMLReplacements.FirstOrDefault(r => r.Key.Equals(_QmlIdSharedStatusClock+"_visible", StringComparison.OrdinalIgnoreCase));
      var welcome = FormShowQMLReplacements.FirstOrDefault(r => r.Key.Equals(_QmlIdSharedTxtStatusMsgLeft + "_text", StringComparison.OrdinalIgnoreCase));

      // Matching entries are passed to AddLast again with their current values, the same call that
      // placed the visible and busy flags; absent entries are not added.
      if (!string.IsNullOrWhiteSpace(showClock.Key))
      {
        FormShowQMLReplacements.AddLast(showClock.Key, showClock.Value);
      }
      if (!string.IsNullOrWhiteSpace(welcome.Key))
      {
        FormShowQMLReplacements.AddLast(welcome.Key, welcome.Value);
      }

      AfterShow(para);
      _logger.LORVENIATraceFormat("Show Form '{0}' completed", FormName);
    }


    internal void AfterShow(Dictionary<string, object> para = null)
    {
      _logger.LORVENIATraceFormat("AfterShow Form '{0}' ...", FormName);
      OnAfterShow(para);
      _logger.LORVENIATraceFormat("AfterShow Form '{0}' completed", FormName);
    }

    internal void Hide(bool isStop = false)
    {
      // Hide order: timer, then speech output, then OnHide, then clearing the replacement list.
      _logger.LORVENIATraceFormat("Hide Form '{0}' isStop '{1}' ...", FormName, isStop);
      try
      {
        // The timer is disarmed and disposed first. A failure is logged as fatal, and hiding
        // continues.
        DeinitTimer();
      }
      catch(Exception e)
      {
        _logger.LORVENIAFatal("Hide Form '{0}' DeinitTimer failed", e, FormName);
      }
      // On a normal hide, this blocks until any running speech task ends, so an announcement
      // finishes before OnHide runs; with isStop the wait is skipped.
      if (!isStop)
      {
        WaitForCurrentSprachausgabeTask();
      }

      try
      {
        // Exceptions from OnHide are logged and swallowed. The finally clears the replacements in
        // every case, so the next Show starts from an empty list.
        OnHide(null, isStop);
      }
      catch (Exception e)
      {
        _logger.LORVENIAFatal("Hide Form '{0}' failed", e, FormName);
      }
      finally
      {
        FormShowQMLReplacements.Clear();
      }
      _logger.LORVENIATraceFormat("Hide Form '{0}' completed", FormName);
    }


    protected void InitTimer(int? timeoutSecounds= null)
    {
      try
      {
        // A null argument uses _TimeoutSeconds. Seconds are multiplied into milliseconds (5
        // becomes 5000), and that value serves as both the first due time and the period.
        if(timeoutSecounds.HasValue == false)
        {
          timeoutSecounds = _TimeoutSeconds;
        }
        timeoutSecounds = timeoutSecounds * 1000;
        // The timer is created once per form and reused. Change restarts the countdown, so calling
        // InitTimer while already armed pushes the timeout out instead of adding a second timer.
        lock (_LockTimer)
        {
          if (_Timer == null)
          {
            _Timer = new Timer(t => ShowTimeoutElapsed());
          }
          _Timer.Change(timeoutSecounds.Value, timeoutSecounds.Value);
        }
      }
      catch (ObjectDisposedException)
      {
        // A timer disposed concurrently by DeinitTimer is ignored, and the form is then left
        // without a timeout.
        _logger.LORVENIADebug("{0} ignored disposed timer. Form '{1}'", "InitTimer", FormName);
      }
    }

    protected void DeinitTimer()
    {
      // Disarms with -1 (infinite) before disposing, and always sets the field to null in the
      // finally, so the next InitTimer creates a fresh timer.
      lock (_LockTimer)
      {
        if (_Timer == null)
        {
          return;
        }

        try
        {
          _Timer.Change(-1, -1);
          _Timer.Dispose();
        }
        catch (ObjectDisposedException)
        {
          // An already disposed timer needs no further cleanup.
          ;
        }
        finally
        {
          _Timer = null;
        }
      }
    }

    /// <summary>
    /// Runs on the timer's thread-pool thread, after the timer has been disarmed; to time out
    /// again, the override or another caller must call InitTimer.
    /// </summary>
    protected virtual void OnShowTimeoutElapsed()
    {
    }

    internal void ShowTimeoutElapsed()
    {
      try
      {
        // The null check covers a callback that fires after DeinitTimer has already cleared the
        // field; in that case the hook is not called.
        lock (_LockTimer)
        {
          if (_Timer == null)
          {
            _logger.LORVENIADebug("ShowTimeoutElpased Form '{0}' Timer null", FormName);
            return;
          }

          // danach wird der Timer erst wieder durch den Aufrufer initialisiert
          _Timer.Change(-1, -1);
        }
      }
      catch (ObjectDisposedException)
      {
        _logger.LORVENIADebug("{0} ignored disposed timer. Form '{1}'", "ShowTimeoutElapsed", FormName);
        return;
      }

      // The hook runs after the lock is released, so a long-running override does not hold up
      // InitTimer or DeinitTimer on other threads.
      OnShowTimeoutElapsed();
    }

    protected MitarbeiterIdentityModel GetMitarbeiter(string identmedium, EnumPortEreignisTyp ereignisTypesEnum)
    {
      // Direct pass-through to the base service; the event type tells the service how to interpret
      // the medium string.
      return CurrentBaseService.GetMitarbeiterIdentityByIdentmedium(identmedium, ereignisTypesEnum);
    }

    protected ZTLastEventModel GetLastEvent(LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.ZT.ZTEventModel eventModel)
    {
      // A person token takes precedence. Without one, only transponder events are looked up by
      // their identmedium token; any other combination is logged and returns null.
      if (eventModel == null)
      {
        return null;
      }

      ZTLastEventModel ztLastEventModel = null;
      if(string.IsNullOrWhiteSpace(eventModel.PersonToken) == false)
      {
        ztLastEventModel = CurrentBaseService.GetLastEvent(eventModel.PersonToken, IdentityTypeEnum.PersonToken);
      }
      else if(eventModel.EreignisType == EnumPortEreignisTyp.TransponderScanner)
      {
        ztLastEventModel = CurrentBaseService.GetLastEvent(eventModel.IdentmediumToken, IdentityTypeEnum.IdentmediumTokenTransponder);
      }
      else
      {
        _logger.LORVENIADebug("GetLastEvent Form '{0}' Identmedium '{1}' Ereignistyp '{2}' IdentityType not supported", FormName, eventModel.IdentmediumToken, eventModel.EreignisType.ToString());
      }

      return ztLastEventModel;
    }

    protected ZTMessageModel[]  GetAllMessageMitarbeiter(Guid refIdMitarbeiter)
    {
      return CurrentBaseService.GetAllMessageMitarbeiter(refIdMitarbeiter);
    }

    /// <summary>
    /// Ermittelt den absoluten Pfad zur Iconen-Datei.
    /// </summary>
    /// <param name="iconId">Id Der Aktion</param>
    /// <param name="size">Größe</param>
    /// <returns></returns>
    protected Uri GetIconFilePathUri(string iconId, int size)
    {
      // Returns null, after logging, for a blank id, for an empty file name from GetIconFileName,
      // or for a file that does not exist under the configured image directory. Otherwise it
      // returns an absolute file Uri.
      if (String.IsNullOrWhiteSpace(iconId))
      {
        _logger.LORVENIADebug("GetIconFilePathUri IconId null or empty.");
        return null;
      }

      var iconFileName = GetIconFileName(iconId, size);
      if (string.IsNullOrWhiteSpace(iconFileName))
      {
        _logger.LORVENIAError("GetIconFilePathUri filename null or empty. IconId {0}", null, iconId);
        return null;
      }

      // The file name is joined onto the configured image directory, for example the directory
      // plus "action_kommen_48h.png" for id "Kommen" at size 48.
      var acutalIconFilePath = System.IO.Path.Combine(_Configuration.ZT.ImageDirPath, iconFileName);

      if (System.IO.File.Exists(acutalIconFilePath))
      {
        return new Uri(acutalIconFilePath);
      }
      else
      {
        _logger.LORVENIAError("GetIconFilePathUri file not found. IconId {0}", null, iconId);
        return null;
      }
    }

    protected virtual string GetIconFileName(string iconId, int size)
    {
      // A size of 0 or below falls back to 48. Known ids map to action file names, so "  Kommen "
      // at size 0 becomes "action_kommen_48h.png". Unknown ids are used lower-cased and trimmed,
      // so "Urlaub" at size 32 becomes "urlaub_32h.png".
      if (iconId == null)
      {
        return null;
      }

      if (size <= 0)
      {
        size = 48;
      }

      iconId = iconId.ToLower().Trim();
      string actionIconFileName = iconId switch
      {
        "kommen" => "action_kommen",
        "gehen" => "action_gehen",
        "pausenbeginn" => "action_pause_beginn",
        "pausenende" => "action_pause_ende",
        "dienstbeginn" => "action_dienstgang_beginn",
        "dienstende" => "action_dienstgang_ende",
        "beginn" => "action_beginn",
        "ende" => "action_ende",
        _ => null
      };

      if (!string.IsNullOrWhiteSpace(actionIconFileName))
      {
        return $"{actionIconFileName}_{size}h.png";
      }
      else
      {
        // An id that is empty after trimming becomes action_beginn, giving "action_beginn_48h.png"
        // at the default size. This branch is reached only through direct calls, since
        // GetIconFilePathUri already rejects whitespace ids.
        if (iconId == string.Empty)
        {
          iconId = "action_beginn";
        }
        return $"{iconId}_{size}h.png";
      }
    }

    /// <summary>
    /// Wird ausgelöst wenn die Form als aktuelle Instanz aktiv wird.
    /// </summary>
    /// <param name="para"></param>
    protected virtual void InitSelected(Dictionary<string, object> para= null)
    {
      // Deselects first, so a form that is selected again starts from cleared selection state.
      DeinitSelected();
    }

    /// <summary>
    /// Wird ausgelöst wenn die Form nicht mehr die aktuelle Instanz ist.
    /// </summary>
    protected virtual void DeinitSelected()
    {
    }

    protected async Task PlayAudioAsync(string text)
    {
      // Blank text returns immediately, without waiting for or touching any speech state.
      if (string.IsNullOrWhiteSpace(text))
      {
        return;
      }

      await PlayAudio(new string[] { text }).ConfigureAwait(false);
    }

    protected async Task PlayAudiosAsync(params string[] texts)
    {
      // A null or empty array returns without touching any speech state.
      if (texts == null || texts.Length == 0)
      {
        return;
      }

      await PlayAudio(texts).ConfigureAwait(false);
    }

    private async Task PlayAudio(string[] texts)
    {
      if (texts == null || texts.Length == 0)
      {
        return;
      }

      // When speech output is disabled, nothing is waited for or cancelled; the call returns at
      // once.
      if (CurrentBaseService.IsEnabledSprachausgabe() == false)
      {
        _logger.LORVENIATraceFormat("QMLForm.PlayAudio Sprachausgabe ist nicht aktiviert.");
        return;
      }

      try
      {
        _logger.LORVENIATraceFormat("QMLForm.PlayAudio with {0} texts ...", texts.Length);
        // Blocks the calling thread until the previous speech task has finished, then disposes it,
        // so the new sequence starts only after the previous one has ended.
        WaitForCurrentSprachausgabeTask();
        try
        {
          lock (_LockSprachausgabeTask)
          {
            // The task creates its own cancellation source before playing, so StopAudio has a
            // source to cancel only once this task has started running.
            _CurrentSprachausgabeTask = Task.Run(async () =>
            {
              _CancellationTokenSource = new CancellationTokenSource();
              await RunAudioTask(texts, _CancellationTokenSource.Token).ConfigureAwait(false);
            });

          }
          _logger.LORVENIATraceFormat("QMLForm.PlayAudio CurrentSprachausgabeTask created");
          // Awaiting here means PlayAudio completes only after every text has been played or the
          // run was cancelled.
          await _CurrentSprachausgabeTask.ConfigureAwait(false);
        }
        finally
        {
          // The finally waits again and disposes the task and cancellation source, leaving both
          // static slots null for the next call. Any error along the way is logged as fatal and
          // not rethrown.
          WaitForCurrentSprachausgabeTask();
        }
        _logger.LORVENIATraceFormat("QMLForm.PlayAudio with {0} texts completed", texts.Length);
      }
      catch (Exception e)
      {
        _logger.LORVENIAFatal("QMLForm.PlayAudio with {0} texts failed", e, texts.Length.ToString());
      }
    }

    private async Task RunAudioTask(string[] texts, CancellationToken cancellationToken)
    {
      try
      {
        // Plays the texts one after another, checking for cancellation before and after each
        // PlayAudio call. Between texts it polls IsAudioPlaying every 50 ms, so with three texts
        // the second starts only after the first has stopped playing.
        foreach (var line in texts)
        {
          if (cancellationToken.IsCancellationRequested)
          {
            _logger.LORVENIADebug("QMLForm.RunAudioTask {0} texts canceled", texts.Length.ToString());
            return;
          }
          await _CurrentBaseService.PlayAudio(line).ConfigureAwait(false);
          if (cancellationToken.IsCancellationRequested)
          {
            _logger.LORVENIADebug("QMLForm.RunAudioTask {0} texts canceled", texts.Length.ToString());
            return;
          }
          while (_CurrentBaseService.IsAudioPlaying)
          {
            await Task.Delay(50);
          }
        }
      }
      catch (Exception e)
      {
        _logger.LORVENIAFatal("QMLForm.RunAudioTaskh {0} texts failed.", e, texts.Length.ToString());
      }
    }

    /// <summary>
    /// Does nothing when no speech task has created a cancellation source. Otherwise it cancels the
    /// token, which RunAudioTask notices at its next check, asks the base service to stop the
    /// audio, and finally waits for and disposes the task. As an async void method it cannot be
    /// awaited, and its exceptions are only logged.
    /// </summary>
    protected async void StopAudio()
    {
      if(_CancellationTokenSource == null)
      {
        return;
      }

      try
      {
        _CancellationTokenSource.Cancel();
        await _CurrentBaseService.StopAudio().ConfigureAwait(false);
      }
      catch (Exception e)
      {
        _logger.LORVENIAFatal("QMLForm.StopAudio", e);
      }
      finally
      {
        CleanupCurrentSprachausgabeTask();
      }
    }

    /// <summary>
    /// Wartet auf die aktuelle Sprachausgabe Task
    /// </summary>
    private void WaitForCurrentSprachausgabeTask()
    {
      // Holds the speech lock while blocking on the task, so concurrent cleanup or PlayAudio calls
      // queue behind it. The finally runs even when no task exists, so every call also disposes
      // and clears any leftover cancellation source.
      try
      {
        _logger.LORVENIATraceFormat("QMLForm.WaitForCurrentSprachausgabeTask Task wait ...");
        try
        {
          lock (_LockSprachausgabeTask)
          {
            if (_CurrentSprachausgabeTask == null)
            {
              return;
            }

            _CurrentSprachausgabeTask.Wait();
            _logger.LORVENIATraceFormat("QMLForm.WaitForCurrentSprachausgabeTask Task '{0}'", _CurrentSprachausgabeTask?.Status);
          }
        }
        finally
        {
          CleanupCurrentSprachausgabeTask();
        }
      }
      catch (Exception e)
      {
        _logger.LORVENIAFatal("QMLForm.WaitForCurrentSprachausgabeTask", e);
      }
    }

    private void CleanupCurrentSprachausgabeTask()
    {
      try
      {
        // Waits for the task once more before disposing it, because Task.Dispose requires a
        // completed task. The field is set to null even when waiting or disposing throws.
        lock (_LockSprachausgabeTask)
        {
          try
          {
            if (_CurrentSprachausgabeTask != null)
            {
              _CurrentSprachausgabeTask.Wait();
              _CurrentSprachausgabeTask.Dispose();
              _logger.LORVENIADebug("QMLForm.CleanupCurrentSprachausgabeTask Task disposed");
            }
          }
          finally
          {
            _CurrentSprachausgabeTask = null;
          }
        }
      }
      catch (Exception e)
      {
        _logger.LORVENIAFatal("QMLForm.CleanupCurrentSprachausgabeTask", e);
      }
      try
      {
        // The cancellation source is disposed and cleared in its own try block, so a failure with
        // the task does not leave the source behind.
        if (_CancellationTokenSource != null)
        {
          _CancellationTokenSource.Dispose();
          _logger.LORVENIADebug("QMLForm.CleanupCurrentSprachausgabeTask CancellationTokenSource disposed");
        }
      }
      catch (Exception e)
      {
        _logger.LORVENIAFatal("QMLForm.CleanupCurrentSprachausgabeTask CancellationTokenSource", e);
      }
      finally
      {
        _CancellationTokenSource = null;
      }
    }


    #endregion Methods

    #region Zeiterfassung Einstellungen

    /// <summary>
    /// Gibt zurück ob die Anzeige der AccountInfo nach der Buchung erforderlich ist
    /// </summary>
    /// <returns></returns>
    protected bool IsEnabledBookingDisplayAccountInfoOnConfirm()
    {
      // Only an existing, enabled setting gives true; a missing setting and a disabled setting
      // both give false.
      var setting = CurrentBaseService.GetZTConfigModel().Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.Einstellung_AnzeigeAccountInfoAnfordern.ToString())?.IsEnabled;
      return setting == true;
    }

    /// <summary>
    /// Gibt zurück ob die Warnung bei gleicher wiederholten Buchung innerhalb der letzten Minute erforderlich ist.
    /// </summary>
    /// <returns></returns>
    protected bool IsEnabledSameBookingRepeatedWarning()
    {
      var setting = CurrentBaseService.GetZTConfigModel().Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.Einstellung_WarnungBeiBuchungOhneBuchungsaktionWiederholungInLetzterMinute.ToString())?.IsEnabled;
      // Unlike the other flags here, a missing setting defaults to true, so the warning stays on
      // unless the setting exists and is disabled.
      return setting.GetValueOrDefault(true);
    }

    /// <summary>
    /// Gibt zurück ob die Buchungen allgemein für alle verfügbaren Kategorieen des Mitarbeiters zulässig sind.
    /// </summary>
    /// <returns></returns>
    protected bool IsEnabledBookingWildcard()
    {
      var setting = CurrentBaseService.GetZTConfigModel().Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.Einstellung_StartDialogverarbeitungBeiMitarbeiter.ToString())?.IsEnabled;
      // Reads the enabled flag of the StartDialogverarbeitungBeiMitarbeiter setting; a missing or
      // disabled setting gives false.
      return setting == true;
    }

    /// <summary>
    /// Gibt die Kategory zurück mit der bestimmt wird ob Buchungen allgemein für alle verfügbaren Kategorieen des Mitarbeiters zulässig sind. 
    /// </summary>
    /// <returns></returns>
    protected string[] GetBookingWildcardCategory()
    {
      // Wert is split on commas with empty parts dropped and no trimming, so "A,,B" gives
      // ["A","B"] and "A, B" gives ["A"," B"]. Only when Wert is null is DefaultWert used, as a
      // single unsplit entry. The result is null when the setting is missing or neither value is
      // set.
      var setting = CurrentBaseService.GetZTConfigModel().Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.Einstellung_StartDialogverarbeitungBeiMitarbeiter_Param.ToString());
      if(setting?.Wert == null)
      {
        if(!string.IsNullOrWhiteSpace(setting?.DefaultWert))
        {
          return new[] { setting?.DefaultWert };
        }
        return null;
      }
      return setting.Wert.Split(',', StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// Gibt die Anzahl der Sekunden zurück die bestimmen ob es sich um eine Wiederholungsaktion handelt.
    /// </summary>
    /// <returns></returns>
    protected int GetBookingRepeatDenySeconds()
    {
      // Only an enabled setting counts. A blank Wert falls back to DefaultWert, so Wert "" with
      // DefaultWert "60" gives 60; a missing setting or an unparsable number gives 0.
      var setting = CurrentBaseService.GetZTConfigModel().Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.Einstellung_NichtReagierenAufBuchungenInSekundenNachErsterBuchung.ToString() && e.IsEnabled == true);
      if (setting == null)
      {
        return 0;
      }

      if (!int.TryParse((string.IsNullOrWhiteSpace(setting.Wert) ? setting.DefaultWert : setting.Wert), out var result))
      {
        return 0;
      }

      return result;
    }

    /// <summary>
    /// Gibt zurück ob die Logon Result Abfrage der Aktion mit der Statustaste nicht angezeigt wird, wenn der Mitarbeiter erkannt wird
    /// </summary>
    /// <returns></returns>
    protected bool IsEnabledBookingAutoOk()
    {
      // An existing, enabled setting gives true; missing or disabled gives false.
      var setting = CurrentBaseService.GetZTConfigModel().Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.Einstellung_KeineLogonResultAbfrageBeiErkennung.ToString())?.IsEnabled;
      return setting == true;
    }

    /// <summary>
    /// Gibt zurück ob eine PIN Identifizierung aktiv ist
    /// </summary>
    /// <returns></returns>
    protected bool IsEnabledPinIdentification()
    {
      (var minLength, var maxLength) = GetPinIdentificationLength();
      // PIN identification counts as active exactly when the minimum length is positive; the
      // maximum plays no part.
      return minLength > 0;
    }

    /// <summary>
    /// Gibt die minimale und maximale Länge der PIN Identifizierung zurück.
    /// 0=Deaktivert. Min oder Max können auch nicht definiert sein.
    /// Minimum/Maximum = 0 bei nicht aktiv.
    /// </summary>
    /// <returns></returns>
    protected (int minLength, int maxLength) GetPinIdentificationLength()
    {
      // Both bounds start at 0, which is also the "inactive" result returned on every early exit.
      int minLength = 0;
      int maxLength = minLength;
      // Non-touch devices always report (0, 0).
      if(CurrentBaseService.IsTouchScreen == false)
      {
        return (minLength, maxLength);
      }
      var cfg = CurrentBaseService.GetZTConfigModel();
      var stLengthMin = cfg.Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.Einstellung_TastaturMitPinSchutz_MinimaleLaengeOperatorPin.ToString() && e.IsEnabled == true);
      if (stLengthMin == null)
      {
        return (minLength, maxLength);
      }
      // An unparsable Wert falls back to DefaultWert, parsed with int.Parse.
      if (!int.TryParse(stLengthMin.Wert, out var exval))
      {
        exval = int.Parse(stLengthMin.DefaultWert);
      }
      // A positive minimum sets both bounds, so "4" gives (4, 4); a minimum of zero or below
      // leaves (0, 0).
      if (exval > 0)
      {
        minLength = exval;
        maxLength = exval;
      }
      // An enabled, numeric maximum then replaces the upper bound, so minimum "4" and maximum "6"
      // give (4, 6). A missing or unparsable maximum keeps the minimum as the upper bound. The
      // maximum is read even when the minimum was zero, so (0, 6) can occur, which
      // IsEnabledPinIdentification treats as inactive.
      var stLengthMax = cfg.Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.Einstellung_TastaturMitPinSchutz_MaximaleLaengeOperatorPin.ToString() && e.IsEnabled == true);
      if (stLengthMax == null)
      {
        return (minLength, maxLength);
      }
      if (!int.TryParse(stLengthMax.Wert, out exval))
      {
        return (minLength, maxLength);
      }
      maxLength = exval;
      return (minLength, maxLength);
    }


    /// <summary>
    /// Gibt zurück ob eine PIN Identifizierung aktiv ist
    /// </summary>
    /// <returns></returns>
    protected bool IsEnabledPinIdentificationPrimary()
    {
      // A primary PIN identification first requires an active PIN length.
      if (IsEnabledPinIdentification() == false)
      {
        return false;
      }

      // The Standardwachposten setting must also exist and be enabled; a missing setting gives
      // false.
      var setting = CurrentBaseService.GetZTConfigModel().Einstellungen.FirstOrDefault(e => e.Name == EnumZTEinstellungNamen.Einstellung_TastaturMitPinSchutz_Standardwachposten.ToString());
      if (setting == null)
      {
        return false;
      }

      return setting.IsEnabled;
    }

    /// <summary>
    /// Ermittelt die möglichen Buchungsaktionen für den Mitarbeiter anhand der Kategorien und den Einstellungen für Wildcards/Fallback.
    /// </summary>
    /// <param name="mitarbeiterIdentityModel"></param>
    /// <returns></returns>
    protected ZTBuchungAktionModel[] GetBuchungAktionModelsForMitarbeiter(MitarbeiterIdentityModel mitarbeiterIdentityModel)
    {
      // Starts from every booking action the base service knows and narrows the list according to
      // the employee's categories or the wildcard settings.
      var ztBuchungAktionModels = CurrentBaseService.GetAllBuchungAktion();

      if (mitarbeiterIdentityModel?.Mitarbeiter != null)
      {
        // An identified employee with categories gets only actions that share at least one
        // category: an employee with {A} and actions X {A, B} and Y {C} leaves only X. An
        // identified employee without categories keeps the full list.
        if (mitarbeiterIdentityModel.Mitarbeiter.Kategorien != null && mitarbeiterIdentityModel.Mitarbeiter.Kategorien.Count > 0)
        {
          ztBuchungAktionModels = ztBuchungAktionModels.Where(ba => ba.Kategorien.Any(bak => mitarbeiterIdentityModel.Mitarbeiter.Kategorien.Any(mak => mak == bak))).Distinct().ToArray();
        }
      }
      else if (IsEnabledBookingWildcard())
      {
        // With no identified employee and the wildcard setting enabled, actions are filtered by
        // the configured wildcard categories, or left unfiltered when none are configured. With
        // the setting disabled, the result is empty.
        var wildcardCategories = GetBookingWildcardCategory();
        if (wildcardCategories != null)
        {
          ztBuchungAktionModels = ztBuchungAktionModels.Where(ba => ba.Kategorien.Any(bak => wildcardCategories.Any(mak => mak == bak))).Distinct().ToArray();
          _logger.LORVENIADebug("GetBuchungAktionModelsForMitarbeiter Wildcardcategory-Tastenanzahl={0}", ztBuchungAktionModels.Length.ToString());
        }
      }
      else
      {
        // keine Kategory wenn keine Einstellung fallback oder wildcards gesetzt ist !
        ztBuchungAktionModels = new ZTBuchungAktionModel[] { };
        _logger.LORVENIAWarn("GetBuchungAktionModelsForMitarbeiter Wildcard disabled. Keine Buchungaktionen");
      }

      _logger.LORVENIATraceFormat("GetBuchungAktionModelsForMitarbeiter Tastenanzahl={0}", ztBuchungAktionModels.Length);
      return ztBuchungAktionModels;
    }

    /// <summary>
    /// Gibt die Buchungsaktion-Model zurück anhand der EreignisTasteModel und EreignisTransponderModel
    /// Vergabe der Buchungsaktion (Die Buchungsaktion entspricht den Daten vom Skin-Control Event.
    ///  Die Buchungsaktion Model kann anhand der Id/Name von der KZ-DB geladen werden)
    /// </summary>
    /// <param name="EreignisTasteModel"></param>
    /// <param name="EreignisTransponderModel"></param>
    /// <returns></returns>
    protected ZTBuchungAktionModel GetBuchungAktionModelForEreignis(EreignisTasteModel ereignisTasteModel, EreignisIdentmediumModel ereignisTransponderModel)
    {
      // Without a key value there is nothing to match, so null is returned before any lookup.
      if (String.IsNullOrWhiteSpace(ereignisTasteModel?.TastenValue))
      {
        return null;
      }

      MitarbeiterIdentityModel mitarbeiterIdentityModel = null;
      // The medium is optional. Without one, the list is built as for an unidentified employee, so
      // the result then depends on the wildcard setting.
      if (!String.IsNullOrWhiteSpace(ereignisTransponderModel?.IdentMedium))
      {
        mitarbeiterIdentityModel = CurrentBaseService.GetMitarbeiterIdentityByIdentmedium(ereignisTransponderModel.IdentMedium, ereignisTransponderModel.EreignisTyp);
      }
      var buchungAktionModels = GetBuchungAktionModelsForMitarbeiter(mitarbeiterIdentityModel);
      // The pressed key's TastenValue is matched against ButtonId. The first match wins; a miss is
      // logged and returned as null.
      var buchungAktionModel = buchungAktionModels?.FirstOrDefault(t => t.ButtonId == ereignisTasteModel.TastenValue);

      if (buchungAktionModel == null)
      {
        _logger.LORVENIADebug("GetBuchungAktionModelForEreignis Form '{0}' TastenValue '{1}' MitarbeiterToken '{2}'", FormName, ereignisTasteModel.TastenValue, mitarbeiterIdentityModel?.Mitarbeiter?.PersonToken);
      }

      return buchungAktionModel;
    }


    /// <summary>
    /// Gibt die Buchungsaktion für den Automatikmodus zurück.
    /// PriorityType=0 einzelne Events 999=Keine Events
    /// Type =Voreinstellung oder Buchungslogik
    /// </summary>
    /// <param name="zTAutomatikmodusModel"></param>
    /// <param name="ereignisTransponderModel"></param>
    /// <returns>Null bei nicht benötigt bzw. nicht gefunden</returns>
    protected ZTBuchungAktionModel GetAutomaticmodusBuchungAktion(ZTAutomatikmodusModel zTAutomatikmodusModel, EreignisIdentmediumModel ereignisTransponderModel)
    {
      // Voreinstellung takes the configured preset action and Buchungslogik derives the action
      // from the last booking; any other type, or a null model, yields null.
      if(zTAutomatikmodusModel == null)
      {
        _logger.LORVENIADebug("GetAutomaticmodusBuchungAktion. zTAutomatikmodusModel null");
        return null;
      }

      // Modus Voreinstellung
      if (zTAutomatikmodusModel.Type == ZEAutomatikmodusEnum.Voreinstellung)
      {
        return GetVoreinstellungBuchungAktion(zTAutomatikmodusModel, ereignisTransponderModel);
      }
      // Modus Buchungslogik
      else if (zTAutomatikmodusModel.Type == ZEAutomatikmodusEnum.Buchungslogik)
      {
        return GetBuchungslogikBuchungAktion(zTAutomatikmodusModel, ereignisTransponderModel);
      }
      else
      {
        _logger.LORVENIADebug("GetAutomaticmodusBuchungAktion. not found.");
        return null;
      }
    }


    /// <summary>
    ///  Ermittlung der Element-Anzahl des Fills
    /// </summary>
    /// <param name="currentListItems"></param>
    /// <returns></returns>
    protected int GetFillItemCount(int currentListItems)
    {
      int count = 0;

      // Noch nicht initialisiert.
      if (CurrentBaseService.DisplayResolution.Width <= 0)
      {
        return count;
      }

      if (!CurrentBaseService.IsTouchScreen)
      {
        var columnCount = 4;
        var module = currentListItems % columnCount;
        if(module == 0)
        {
          return count;
        }

        count = columnCount - module;
      }

      return count;
    }

    #endregion

    #region Automatikmodus

    /// <summary>
    /// Type = Voreinstellung
    /// Vor jeder Mitarbeiterbuchung wird eine Buchungsaktion vorgeschlagen, 
    /// die im Backend für jeden Mitarbeiter definiert werden muss. 
    /// Sind keine Buchungsaktionen definiert, dann wird auch keine Intelligence betrieben. 
    /// Der Mitarbeiter kann auch keine Zeitbuchungen durchführen.
    /// 
    /// Wenn die definierte Aktion keine Buchungszeit hinterlegt hat (also immer gilt) wird sie sofort ausgeführt, 
    /// ansonsten öffnet sich die Voreinstellungsmaske (z.B. Kommen, Gehen usw.). 
    /// Wenn im Aktionsbutton auf eine andere Skin-Control-Maske verwiesen wird, 
    /// dann wird diese Maske geöffnet und die Buchungsaktion gleich im Aktionsprotokoll gespeichert.
    /// </summary>
    /// <param name="zTAutomatikmodusModel"></param>
    /// <param name="ereignisTransponderModel"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    protected virtual ZTBuchungAktionModel GetVoreinstellungBuchungAktion(ZTAutomatikmodusModel zTAutomatikmodusModel, EreignisIdentmediumModel ereignisTransponderModel)
    {
      // The employee is resolved only when a medium is present. The action list is filtered as in
      // GetBuchungAktionModelsForMitarbeiter, and the first action whose Name equals
      // VoreinstellungAktion, ignoring case, is returned; otherwise null.
      if (zTAutomatikmodusModel == null)
      {
        throw new ArgumentNullException(nameof(zTAutomatikmodusModel));
      }

      MitarbeiterIdentityModel mitarbeiterIdentityModel = null;
      if (!string.IsNullOrWhiteSpace(ereignisTransponderModel?.IdentMedium))
      {
        mitarbeiterIdentityModel = GetMitarbeiter(ereignisTransponderModel.IdentMedium, ereignisTransponderModel.EreignisTyp);
      }

      var buchungAktionModel = GetBuchungAktionModelsForMitarbeiter(mitarbeiterIdentityModel).FirstOrDefault(b => b.Name.Equals(zTAutomatikmodusModel.VoreinstellungAktion, StringComparison.OrdinalIgnoreCase));
      _logger.LORVENIADebug("GetVoreinstellungBuchungAktion. '{0}' Aktion '{1}' Identmedium '{2}'", zTAutomatikmodusModel.Type.ToString(), buchungAktionModel?.AnzeigeName, ereignisTransponderModel?.IdentMedium);

      return buchungAktionModel;
    }

    /// <summary>
    /// Type = Buchungslogik (wenn KZ Buchungslogikparameter.PriorityType = ZEBuchungslogikPriorityTypeEnum.LastBookingAgeMinutesDependent)
    /// 
    /// Es gelten die gleichen Regeln, wie im Modus 0 auch.
    /// Hat der Mitarbeiter noch gar kein Buchung, dann wird die Standardaktion ausgeführt.
    /// ( Dies ist immer die Aktion mit der Standardkennung. 
    /// Die Dialogmaske öffnet sich dann nur, wenn als Skin-Control-Event die Skin-Control-Maske einer zweiten Ebene hinterlegt ist.)
    /// 
    /// Hat der Mitarbeiter eine Buchung vorgenommen und zu der Buchungsaktion ist eine Folgeaktion im Admin definiert und 
    /// noch nicht mehr Minuten vergangen als in der letzten Buchung angegeben, dann wird die Folgeaktion direkt ausgeführt. 
    /// Wenn nicht schlägt der Automatikmodus die Standardaktion vor.
    /// </summary>
    /// <param name="zTAutomatikmodusModel"></param>
    /// <param name="ereignisTransponderModel"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    private ZTBuchungAktionModel GetBuchungslogikBuchungAktion(ZTAutomatikmodusModel zTAutomatikmodusModel, EreignisIdentmediumModel ereignisTransponderModel)
    {
      if (zTAutomatikmodusModel == null)
      {
        throw new ArgumentNullException(nameof(zTAutomatikmodusModel));
      }

      // Unlike Voreinstellung, this mode needs an identification medium and returns null without
      // one.
      if (string.IsNullOrWhiteSpace(ereignisTransponderModel?.IdentMedium))
      {
        _logger.LORVENIADebug("GetBuchungslogikBuchungAktion. '{0}' Transpondermodel null", zTAutomatikmodusModel.Type.ToString());
        return null;
      }

      var mitarbeiterIdentityModel = GetMitarbeiter(ereignisTransponderModel.IdentMedium, ereignisTransponderModel.EreignisTyp);
      var buchungAktionModels = GetBuchungAktionModelsForMitarbeiter(mitarbeiterIdentityModel);
      // No allowed actions means no suggestion at all, not even a start action.
      if (buchungAktionModels == null || buchungAktionModels.Length == 0)
      {
        _logger.LORVENIADebug("GetBuchungslogikBuchungAktion. '{0}' Keine Buchungsaktionen gefunden. Identmedium '{1}'", zTAutomatikmodusModel.Type.ToString(), ereignisTransponderModel.IdentMedium);
        return null;
      }
      // A follow-up derived from the last booking takes precedence. Otherwise the first action
      // whose standard-action type is KommenGehen is used, and that can still be null.
      var buchungAktionModel = GetBuchungslogikNextBuchungAktion(buchungAktionModels, mitarbeiterIdentityModel, ereignisTransponderModel);
      if (buchungAktionModel == null)
      {
        buchungAktionModel = GetBuchungslogikStartBuchungAktion(buchungAktionModels);
      }

      // The log names the employee by person token when one exists, otherwise by the medium.
      var mitarbeitername = string.IsNullOrWhiteSpace(mitarbeiterIdentityModel?.Mitarbeiter?.PersonToken) ? $"Identmedium '{ereignisTransponderModel.IdentMedium}'" : $"PersonToken '{mitarbeiterIdentityModel.Mitarbeiter.PersonToken}'";
      _logger.LORVENIADebug("GetBuchungslogikBuchungAktion. '{0}' Folgeaktion '{1}'. {2}", zTAutomatikmodusModel.Type.ToString(), buchungAktionModel?.Name, mitarbeitername);

      return buchungAktionModel;
    }

    /// <summary>
    /// Ermittelt die StandardAktion wenn KommenGehen definiert ist wird eine Mittellung an den Automatikmodus gesendet
    /// Danach wird Standardaktion Ausgeführt. 
    /// Wenn nicht Buchungaktion zurückgebne einen Fehler umd ein Neuanmelden zu erfordern.
    /// </summary>
    /// <param name="buchungaktionModels"></param>
    /// <returns></returns>
    /// <exception cref="ArgumentNullException"></exception>
    private ZTBuchungAktionModel GetBuchungslogikStartBuchungAktion(ZTBuchungAktionModel[] buchungaktionModels)
    {
      if (buchungaktionModels == null)
      {
        throw new ArgumentNullException(nameof(buchungaktionModels));
      }

      // Picks the first allowed action whose standard-action type is KommenGehen, or null if there
      // is none.
      var buchungAktionModel = buchungaktionModels.FirstOrDefault(b => b.BuchungslogikStandardaktionType == ZEBuchungslogikDefaultAktionEnum.KommenGehen);
      _logger.LORVENIADebug("GetBuchungslogikStartBuchungAktion. '{0}' Start-Buchungaktion: '{1}'", ZEAutomatikmodusEnum.Buchungslogik.ToString(), buchungAktionModel?.Name);
      return buchungAktionModel;
    }

    private ZTBuchungAktionModel GetBuchungslogikNextBuchungAktion(ZTBuchungAktionModel[] buchungaktionModels, MitarbeiterIdentityModel mitarbeiterIdentityModel, EreignisIdentmediumModel ereignisTransponderModel)
    {
      if (buchungaktionModels == null)
      {
        return null;
      }

      // Same lookup rule as GetLastEvent, but it uses the resolved employee's person token rather
      // than a token carried by the event.
      ZTLastEventModel lastEventModel = null;
      if(!string.IsNullOrWhiteSpace(mitarbeiterIdentityModel?.Mitarbeiter?.PersonToken))
      {
        lastEventModel = CurrentBaseService.GetLastEvent(mitarbeiterIdentityModel.Mitarbeiter.PersonToken, IdentityTypeEnum.PersonToken);
      }
      else if (ereignisTransponderModel != null && ereignisTransponderModel.EreignisTyp == EnumPortEreignisTyp.TransponderScanner)
      {
        lastEventModel = CurrentBaseService.GetLastEvent(ereignisTransponderModel.IdentMedium, IdentityTypeEnum.IdentmediumTokenTransponder);
      }
      else
      {
        _logger.LORVENIADebug("GetBuchungslogikNextBuchungAktion Form '{0}' Identmedium '{1}' Ereignistyp '{2}' IdentityType not supported", FormName, ereignisTransponderModel?.IdentMedium, ereignisTransponderModel?.EreignisTyp.ToString());
      }

      var mitarbeitername = mitarbeiterIdentityModel?.Mitarbeiter?.PersonToken != null ? $"PersonToken '{mitarbeiterIdentityModel.Mitarbeiter.PersonToken}'" : $"Identmedium '{ereignisTransponderModel?.IdentMedium}'";
      if (lastEventModel == null)
      {
        // keine LastEvents vorhanden, also auch keine Folgeaktion
       _logger.LORVENIADebug("GetBuchungslogikNextBuchungAktion. LastEvent nicht gefunden. {0}", mitarbeitername);
        return null;
      }
      // The last booking is mapped back to an action by name, ignoring case, and only within the
      // allowed list. A last action outside the employee's allowed actions therefore gives no
      // follow-up.
      var lastBuchungAktion = buchungaktionModels.FirstOrDefault(b => b.Name.Equals(lastEventModel.BuchungaktionName, StringComparison.OrdinalIgnoreCase));
      if (lastBuchungAktion == null)
      {
        // keien Buchungsaktion zugeordnet?
        _logger.LORVENIAWarn("GetBuchungslogikNextBuchungAktion. LastBuchungAktion '{0}' nicht gefunden. {1}", lastEventModel.BuchungaktionName, mitarbeitername);
        return null;
      }
      
      _logger.LORVENIATraceFormat("GetBuchungslogikNextBuchungAktion. LastBuchungAktion '{0}' LastEvent '{1}' '{2}' {3}", lastBuchungAktion.Name, lastEventModel.Zeitstempel.ToString(), lastEventModel.BuchungTyp.ToString(), mitarbeitername);

      // bestimme die Folgeaktion
      if (string.IsNullOrWhiteSpace(lastBuchungAktion.BuchungslogikFolgeaktion?.Folgeaktion))
      {
        _logger.LORVENIADebug("GetBuchungslogikNextBuchungAktion. Folgeaktion null. LastBuchungAktion '{0}' {1}", lastBuchungAktion.Name, mitarbeitername);
        return null;
      }

      // bestimme das Zeitfenster der Folgeaktion 
      var lastBookingAgeMinutes = (int)DateTimeOffset.Now.Subtract(lastEventModel.Zeitstempel).TotalMinutes;
      // Age is counted in whole minutes, truncated. With the last booking at 08:00 and now
      // 08:14:50 the age is 14: a LastBookingMaxAgeMinutes of 15 still allows the follow-up, while
      // 14 does not, because equality already closes the window.
      if (lastBookingAgeMinutes >= lastBuchungAktion.BuchungslogikFolgeaktion.LastBookingMaxAgeMinutes)
      {
        _logger.LORVENIADebug("GetBuchungslogikNextBuchungAktion. Keine Folgeaktion gefunden. lastBookingAgeMinutes '{0}' > LastBookingMaxAgeMinutes '{1}'. LastBuchungAktion '{2}' {3}", lastBookingAgeMinutes.ToString(), lastBuchungAktion.BuchungslogikFolgeaktion.LastBookingMaxAgeMinutes.ToString(), lastBuchungAktion.Name, mitarbeitername);
        return null;
      }

      // The follow-up must also be among the allowed actions. If it is not, an error is logged and
      // the caller falls back to the start action.
      var folgeBuchungAktion = buchungaktionModels.FirstOrDefault(b => b.Name.Equals(lastBuchungAktion.BuchungslogikFolgeaktion.Folgeaktion, StringComparison.OrdinalIgnoreCase));
      if (folgeBuchungAktion == null)
      {
        _logger.LORVENIAError("GetBuchungslogikNextBuchungAktion. Buchungaktion '{0}' nicht gefunden. LastBuchungAktion '{1}' {2}", null, lastBuchungAktion.BuchungslogikFolgeaktion.Folgeaktion, lastBuchungAktion.Name, mitarbeitername);
        return null;
      }
      _logger.LORVENIATraceFormat("GetBuchungslogikNextBuchungAktion. Folgeaktion '{0}' '{1}' gefunden. {2} LastBuchungaktion '{3}'", folgeBuchungAktion.Name, folgeBuchungAktion.Id, mitarbeitername, lastBuchungAktion.Name);
      return folgeBuchungAktion;
    }


    /// <summary>
    /// Schreiben DORDALIX von Transponder
    /// </summary>
    /// <param name="ereignisIdentmediumModel"></param>
    protected virtual bool WriteDordalix(EreignisIdentmediumModel ereignisIdentmediumModel)
    {
      // HandleEvent calls this for transponder events; the default delegates to the base service,
      // and its result decides whether the form sees the medium.
      return CurrentBaseService.WriteDordalix(ereignisIdentmediumModel);
    }

    #endregion Automatikmodus
  }
}
