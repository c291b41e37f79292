/*
 * Holds the result part of a mobile status reply: an error code, an error message and a connection
 * state string, all read from JSON keys. ErrorCodeDescription turns the code into a localised text
 * from InterfacesTexts. It is computed on each read and is JsonIgnore, so it is never written to
 * JSON.
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.Resources;
using Newtonsoft.Json;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

/// <summary>
/// Informationen zu einer Mobilfunk-Verbindung
/// </summary>
public abstract class MobilfunkInformationModel
{
	/// <summary>
	/// Fehlercode
	/// </summary>
	[JsonProperty("ErrorCode")]
	public MobilfunkConnectionErrorCodeEnum ErrorCode { get; set; }

	/// <summary>
	/// Fehlermeldung
	/// </summary>
	[JsonProperty("MessageError")]
	public string? MessageError { get; set; }

	/// <summary>
	/// Mobilfunk-Zustand
	/// </summary>
	[JsonProperty("State")]
	public string ConnectionState { get; set; }

	/// <summary>
	/// Beschreibung des Fehlercodes
	/// </summary>
	[JsonIgnore]
	public string ErrorCodeDescription
	{
		// Always returns a text, including for NoError, so a display can show it unconditionally.
		get
		{
			// Each named error code maps to its own resource text.
			switch (ErrorCode)
			{
				case MobilfunkConnectionErrorCodeEnum.NoError:
					return InterfacesTexts.MobilfunkInformationModel_ErrorCodeDescription_NoError_Display;
				case MobilfunkConnectionErrorCodeEnum.ErrorSystem:
					return InterfacesTexts.MobilfunkInformationModel_ErrorCodeDescription_ErrorSystem_Display;
				case MobilfunkConnectionErrorCodeEnum.ModemNotAvailable:
					return InterfacesTexts.MobilfunkInformationModel_ErrorCodeDescription_ModemNotAvailable_Display;
				case MobilfunkConnectionErrorCodeEnum.ModemBusy:
					return InterfacesTexts.MobilfunkInformationModel_ErrorCodeDescription_ModemBusy_Display;
				case MobilfunkConnectionErrorCodeEnum.ErrorSimCard:
					return InterfacesTexts.MobilfunkInformationModel_ErrorCodeDescription_ErrorSimCard_Display;
				case MobilfunkConnectionErrorCodeEnum.ErrorGetInformation:
					return InterfacesTexts.MobilfunkInformationModel_ErrorCodeDescription_ErrorGetInformation_Display;
				case MobilfunkConnectionErrorCodeEnum.ErrorStartPpp:
					return InterfacesTexts.MobilfunkInformationModel_ErrorCodeDescription_ErrorStartPpp_Display;
				case MobilfunkConnectionErrorCodeEnum.ErrorGetPublicIp:
					return InterfacesTexts.MobilfunkInformationModel_ErrorCodeDescription_ErrorGetPublicIp_Display;
				// Numeric codes with no named member, which a JSON number can produce, get the
				// unknown text.
				default:
					return InterfacesTexts.MobilfunkInformationModel_ErrorCodeDescription_Unknown_Display;
			}
		}
	}
}
