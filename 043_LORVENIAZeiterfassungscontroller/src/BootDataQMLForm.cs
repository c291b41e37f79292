/*
 * Fills the wait screen's QML replacements on show: a please-wait text, the visible status clock
 * and, in the left status text, the firmware label with the version from the system info.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.BLDefault.Properties;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces.Model;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services;

namespace LORVENIA.Zeiterfassungscontroller.BLDefault.BusinessLayer.Interfaces.Model;

/// <summary>
/// Form für den Dialog das keine Daten von der Kommunikation vorhanden sind
/// </summary>
public class BootDataQMLForm : BLDefaultQMLForm
{
    #region Private Vars

    private static readonly string _formName = "bootdata";

    #endregion Private Vars

    #region Constructors

    public BootDataQMLForm(BusinessLayerBaseService baseService, IModelConfiguration configuration) : base(baseService, configuration, _formName)
    {
    }

    #endregion Constructors

    #region Protected Methods

    protected override void OnShow(Dictionary<string, object> para = null)
    {
        var systemInfoModel = CurrentBaseService.GetSystemInfoModel();
        var firmware = string.Empty;
        // Without system info, the left status text is set to an empty string instead of a
        // firmware label.
        if (systemInfoModel != null)
        {
            firmware = BLDefaultText._DisplayText_Firmware + " " + systemInfoModel.FirmwareVersion;
        }

        SetShowReplacement("bootDataTxtMessage_text", BLDefaultText.BootDataQML_Label_BitteWarten);
        SetShowReplacement(_QmlIdSharedStatusClock + "_visible", "true");
        SetShowReplacement(_QmlIdSharedTxtStatusMsgLeft + "_text", firmware);
    }

    #endregion Protected Methods
}
