/*
 * Holds a mobile connection's state as read from JSON (network state, cell, country and network
 * codes, band, public IP) and turns it into display strings. The texts come from InterfacesTexts
 * resources. The JsonIgnore members, such as the country and operator names and the RefIdMccMnc
 * reference, never come from JSON, so they hold only what code sets on the object. The description
 * properties are computed on every read and store nothing, so they always reflect the current
 * codes and names.
 */
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.Resources;
using Newtonsoft.Json;
using System;

namespace LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;

/// <summary>
/// Informationen zu einer Mobilfunk-Verbindung
/// </summary>
public class MobilfunkConnectionInformationModel : MobilfunkSimCardInformationModel
{
	/// <summary>
	/// Netzstatus
	/// </summary>
	[JsonProperty("NetworkState")]
	public MobilfunkConnectionNetworkStateEnum NetworkState { get; set; }

	/// <summary>
	/// Mobilfunk-Zelle
	/// </summary>
	[JsonProperty("CellInfo")]
	public string ConnectionCell { get; set; }

	/// <summary>
	/// Mobilfunk-Ländercode
	/// </summary>
	[JsonProperty("CountryCode")]
	public string ConnectionMobileCountryCode { get; set; }

	/// <summary>
	/// Mobilfunk-Länderbezeichnung
	/// </summary>
	[JsonIgnore]
	public string ConnectionMobileCountryName { get; set; }

	/// <summary>
	/// Mobilfunk-Betreibercode
	/// </summary>
	[JsonProperty("NetworkCode")]
	public string ConnectionMobileNetworkCode { get; set; }

	/// <summary>
	/// Mobilfunk-Betreiberbezeichnung
	/// </summary>
	[JsonIgnore]
	public string ConnectionMobileNetworkName { get; set; }

	/// <summary>
	/// Mobilfunk-Band
	/// </summary>
	[JsonProperty("BandAcT")]
	public MobilfunkBandEnum? ConnectionBandAcT { get; set; }

	/// <summary>
	/// Öffentliche IP-Adresse
	/// </summary>
	[JsonProperty("PublicIP")]
	public string? PublicIp { get; set; }

	/// <summary>
	/// Beschreibung der öffentlichen IP-Adresse
	/// </summary>
	[JsonIgnore]
	public string? PublicIpDescription => string.IsNullOrWhiteSpace(PublicIp) ? InterfacesTexts.MobilfunkConnectionInformationModel_PublicIpDescription_NotAvailable_Display : PublicIp;

	/// <summary>
	/// Ref-Id Mobilfunk-MccMnc
	/// </summary>
	[JsonIgnore]
	public Guid? RefIdMccMnc { get; set; }

	/// <summary>
	/// Beschreibung des Länder-Codes
	/// </summary>
	[JsonIgnore]
	public string CountryDescription => string.IsNullOrWhiteSpace(ConnectionMobileCountryCode) ? string.Empty : $"{ConnectionMobileCountryName} ({ConnectionMobileCountryCode})";

	/// <summary>
	/// Beschreibung des Netzwerk-Codes
	/// </summary>
	[JsonIgnore]
	public string NetworkDescription => string.IsNullOrWhiteSpace(ConnectionMobileNetworkCode) ? string.Empty : $"{ConnectionMobileNetworkName} ({ConnectionMobileNetworkCode})";

	/// <summary>
	/// Beschreibung des Länder- und Netzwerk-Codes
	/// </summary>
	[JsonIgnore]
	public string CountryNetworkDescription => string.IsNullOrWhiteSpace(ConnectionMobileCountryCode) && string.IsNullOrWhiteSpace(ConnectionMobileNetworkCode) ? InterfacesTexts.MobilfunkConnectionInformationModel_CountryNetworkDescription_Unknown_Display : $"{ConnectionMobileCountryName}/{ConnectionMobileNetworkName} ({ConnectionMobileCountryCode}/{ConnectionMobileNetworkCode})";

	/// <summary>
	/// Beschreibung des Mobilfunk-Bands
	/// </summary>
	[JsonIgnore]
	public string? ConnectionBandAcTDescription
	{
		// Maps the reported access technology to a display text, with null meaning no band was
		// reported.
		get
		{
			// Returns null rather than the unknown text, so callers can tell "not reported" apart
			// from "reported but not recognised".
			if (null == ConnectionBandAcT)
				return null;
			// The band is known to be non-null here, so its value is read directly.
			switch (ConnectionBandAcT.Value)
			{
				case MobilfunkBandEnum.Gsm2G:
					return InterfacesTexts.MobilfunkConnectionInformationModel_ConnectionBandAcTDescription_Gsm_Display;
				case MobilfunkBandEnum.WcdmaUmts3G:
					return InterfacesTexts.MobilfunkConnectionInformationModel_ConnectionBandAcTDescription_WcdmaUmts3G_Display;
				case MobilfunkBandEnum.TdscdmaUmts:
					return InterfacesTexts.MobilfunkConnectionInformationModel_ConnectionBandAcTDescription_TdscdmaUmts_Display;
				case MobilfunkBandEnum.Lte:
					return InterfacesTexts.MobilfunkConnectionInformationModel_ConnectionBandAcTDescription_Lte_Display;
				case MobilfunkBandEnum.EMtcLteM:
					return InterfacesTexts.MobilfunkConnectionInformationModel_ConnectionBandAcTDescription_EMtcLteM_Display;
				case MobilfunkBandEnum.NBIoT:
					return InterfacesTexts.MobilfunkConnectionInformationModel_ConnectionBandAcTDescription_NBIoT_Display;
				case MobilfunkBandEnum.Cdma:
					return InterfacesTexts.MobilfunkConnectionInformationModel_ConnectionBandAcTDescription_Cdma_Display;
				case MobilfunkBandEnum.Evdo:
					return InterfacesTexts.MobilfunkConnectionInformationModel_ConnectionBandAcTDescription_Evdo_Display;
				// InvalidNetwork shares the unknown text with every value not listed above, such
				// as a number with no named member.
				case MobilfunkBandEnum.InvalidNetwork:
				default:
					return InterfacesTexts.MobilfunkConnectionInformationModel_ConnectionBandAcTDescription_Unknown_Display;
			}
		}
	}

	/// <summary>
	/// Beschreibung des Netzstatus
	/// </summary>
	[JsonIgnore]
	public string NetworkStateDescription
	{
		// Always returns a text; it never returns null.
		get
		{
			// Each named registration state has its own resource text.
			switch (NetworkState)
			{
				case MobilfunkConnectionNetworkStateEnum.NotRegistered:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_NotRegistered_Display;
				case MobilfunkConnectionNetworkStateEnum.RegisteredHome:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_RegisteredHome_Display;
				case MobilfunkConnectionNetworkStateEnum.NotRegisteredSearching:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_NotRegisteredSearching_Display;
				case MobilfunkConnectionNetworkStateEnum.RegistrationDenied:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_RegistrationDenied_Display;
				case MobilfunkConnectionNetworkStateEnum.RegisteredRoaming:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_RegisteredRoaming_Display;
				case MobilfunkConnectionNetworkStateEnum.RegisteredHomeSmsOnly:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_RegisteredHomeSmsOnly_Display;
				case MobilfunkConnectionNetworkStateEnum.RegisteredRoamingSmsOnly:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_RegisteredRoamingSmsOnly_Display;
				case MobilfunkConnectionNetworkStateEnum.EmergencyOnly:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_EmergencyOnly_Display;
				case MobilfunkConnectionNetworkStateEnum.RegisteredHomeCsfb:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_RegisteredHomeCsfb_Display;
				case MobilfunkConnectionNetworkStateEnum.RegisteredRoamingCsfb:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_RegisteredRoamingCsfb_Display;
				// Any state without its own case gets the unknown text.
				default:
					return InterfacesTexts.MobilfunkConnectionInformationModel_NetworkStateDescription_Unknown_Display;
			}
		}
	}

	/// <summary>
	/// Roaming-Status wie gemeldet
	/// </summary>
	public bool? NetworkStateIsRoaming
	{
		// Only the two plain registration states give a definite answer.
		get
		{
			// RegisteredHome counts as not roaming, so the result is false.
			if (NetworkState == MobilfunkConnectionNetworkStateEnum.RegisteredHome)
				return false;
			// RegisteredRoaming gives true. The SMS-only and CSFB roaming states do not match
			// here, so they fall through to null.
			if (NetworkState == MobilfunkConnectionNetworkStateEnum.RegisteredRoaming)
				return true;
			// Null means roaming cannot be decided from the state, for example when the device is
			// not registered, is searching, or is in a variant such as RegisteredHomeSmsOnly.
			return null;
		}
	}
}
