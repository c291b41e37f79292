/*
 * Holds one device registration: service address, auth secret, tenant name, three feature
 * switches, a state and three tokens, mapped onto TAB_REGISTERDEVICE and inheriting Id, change
 * tracking and MandantToken from DBDefaultModel.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;

namespace LORVENIA.Base.Service.DBContext.Configuration.DBModels;

public class DBRegisterDeviceModel : DBDefaultModel
{
    public string ServiceUrl { get; set; }
    public string DeviceAuthSecret { get; set; }
    public string MandantName { get; set; }
    public bool IsActive_SendDataHubEvent { get; set; }
    public bool IsActive_GetDataFromManagement { get; set; }
    public bool IsActive_DisabledSslCertificateValidation { get; set; }
    public EnumRegisterDeviceState RegisterDeviceState { get; set; }
    public string IdmMATToken { get; set; }
    public string ZkmTuercontrollerToken { get; set; }
    public string ZwmZeiterfassungsgeraetToken { get; set; }
}
