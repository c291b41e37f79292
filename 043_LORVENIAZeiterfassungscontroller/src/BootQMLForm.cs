/*
 * Start screen for device boot. OnShow fills the wait text, clock, firmware label and default
 * control buttons, starts a 300-second timeout and announces the start with the current time.
 * Presented identmedia are ignored. OnBoot stops the timer and moves to the home form; if the
 * timeout elapses first, the reader-not-found error form is shown.
 */
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model;

/// <summary>
/// Form für den Dialog vom Start Form
/// </summary>
public class BootQMLForm : BLDefaultQMLForm
{
    #region Private Vars

    private static readonly string _formName = "boot";

    #endregion Private Vars

    #region Constructors

    public BootQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService, configuration, _formName)
    {
        // Timeout before OnShowTimeoutElapsed shows the reader-not-found error.
        _TimeoutSeconds = 300;
    }

    #endregion Constructors

    #region Protected Methods

    protected override async void OnShow(Dictionary<string, object> para = null)
    {
        var systemInfoModel = CurrentBaseService.GetSystemInfoModel();
        var firmware = string.Empty;
        if (systemInfoModel != null)
        {
            firmware = BLDefaultText._DisplayText_Firmware + " " + systemInfoModel.FirmwareVersion;
        }

        SetShowReplacement("bootTxtMessage_text", BLDefaultText.BootQML_Label_BitteWarten);
        SetShowReplacement(_QmlIdSharedStatusClock + "_visible", "true");
        SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text", firmware);
        SetShowReplacementControlButtonDefault();
        InitTimer();
        // OnShow is async void, so the caller does not wait for this audio. The timer is already
        // running while it plays.
        await PlayAudiosAsync(
            BLDefaultText.BootQML_Label_GeraetStartet, 
            string.Format(BLDefaultText._AudioText_CurrentTime, DateTimeOffset.Now.ToString(BLDefaultText._AudioText_CurrentTime_Format)))
            .ConfigureAwait(false);
    }

    /// <summary>
    /// Empty override without a base call, so a medium presented during startup is not handled.
    /// </summary>
    protected override void OnIdentmediumPresent(LORVENIA.Interfaces.HardwareLayer.Interfaces.Models.EreignisIdentmediumModel identmedium)
    {
    }

    protected override void OnBoot()
    {
        base.OnBoot();
        // The timer is deinitialized before showing home so that the timeout path does not follow
        // a completed boot.
        DeinitTimer();
        ShowHomeForm();
    }

    protected override void OnShowTimeoutElapsed()
    {
        ShowErrorForm(BLDefaultText._ErrorMessage_ReaderNotFound);
    }

    #endregion Protected Methods
}
