/*
 * Exposes wireless LAN operations through one business-layer service that combines a hardware
 * service with a WLAN library. Each query method first asks the hardware service whether hardware
 * is present. If it is not, the method logs a warning and throws a BusinessLayerException; only
 * otherwise does it call the library. A null or blank library result becomes a
 * BusinessLayerException inside the try block, so the catch logs it as an error and rethrows it.
 * The optional adapter name is passed to the library unchanged.
 */
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using log4net;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Services
{
	/// <summary>
	/// Хизмати WiFi
	/// </summary>
	public class WirelessLanService : IWirelessLanService
	{
		/// <summary>
		/// Logger
		/// </summary>
		private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
		/// <summary>
		/// Сохтори вай фай хизмат
		/// </summary>
		private readonly IWirelessLanHardwareService _WirelessLanHardwareService;
		/// <summary>
		/// китобхонаи WiFi
		/// </summary>
		private readonly IHardwareWLanLibrary _HardwareWLanLibrary;
		/// <summary>
		/// Сохтори хизмати WiFi
		/// </summary>		
		public WirelessLanService(IWirelessLanHardwareService wirelessLanHardwareService, IHardwareWLanLibrary hardwareWLanLibrary)
		{
			// Both dependencies are required here, so the methods below never null-check them.
			_WirelessLanHardwareService = wirelessLanHardwareService ?? throw new ArgumentNullException(nameof(wirelessLanHardwareService));
			_HardwareWLanLibrary = hardwareWLanLibrary ?? throw new ArgumentNullException(nameof(hardwareWLanLibrary));
		}
		/// <summary>
		/// Пок кардани адаптори вай фай ба ҳолати аввала
		/// </summary>
		public bool FactoryReset()
		{
			// Unlike the other methods, this one skips the hardware availability check and
			// logging, and returns the hardware service's result as is.
			return _WirelessLanHardwareService.FactoryReset();
		}

		/// <summary>
		/// Сканнери шабакахои WiFi
		/// </summary>
		/// <returns>Руйхати шабакахои WiFi</returns>
		public WirelessLanAccesspointInformationModel[] Scan(WirelessLanAuthenticationmodeEnum? selectedAuthenticationMode, string? adapterName = null)
		{
			// The check sits outside the try block, so a missing adapter is logged only as a
			// warning and not a second time as an error by the catch below.
			if (!_WirelessLanHardwareService.IsHardwareAvailable())
			{
				ILogExtension.LORVENIAWarn(_logger, "WirelessLanService.Scan. No Wireless hardware available.");
				throw new BusinessLayerException(Resources.ModelTextBaseService.WiressLANService_Scan_HardwareNotAvailable);
			}
			try
			{
				var WlanAccesspointInformationModelList = _HardwareWLanLibrary.ScanWlan(adapterName);
				// A null list means the scan itself failed, while an empty array is a valid result
				// and is returned.
				if (WlanAccesspointInformationModelList == null)
				{
					throw new BusinessLayerException(Resources.ModelTextBaseService.WiressLANService_Scan_ScanError);
				}
				else
				{
					// Filtering happens only when a mode is given and Enum.IsDefined accepts it. A
					// combination of flags that is not itself a declared member fails IsDefined,
					// so the full unfiltered list is returned.
					if (selectedAuthenticationMode.HasValue &&
						Enum.IsDefined<WirelessLanAuthenticationmodeEnum>(selectedAuthenticationMode.Value))
					{
						// HasFlag keeps an access point when its mode contains every bit of the
						// selected mode. For example, selecting one flag keeps entries whose mode
						// is that flag alone or that flag combined with others.
						WlanAccesspointInformationModelList = WlanAccesspointInformationModelList.Where(w => w.AuthenticationMode.HasFlag(selectedAuthenticationMode.Value)).ToArray();
					}
					ILogExtension.LORVENIADebug(_logger, "WirelessLanService.Scan Found '{0}' SSIDs. SelectedAuthenticationMode='{1}'", WlanAccesspointInformationModelList.Length.ToString(), selectedAuthenticationMode?.ToString());
					return WlanAccesspointInformationModelList;
				}
			}
			catch (Exception ex)
			{
				ILogExtension.LORVENIAError(_logger, "WirelessLanService.Scan", ex);
				// The bare throw rethrows the same exception with its stack trace, including the
				// BusinessLayerException raised above for a null result.
				throw;
			}
		}
		/// <summary>
		/// Қабули маълумот дар бораи адаптори WiFi
		/// </summary>
		/// <returns>WirelessLanAdapterInformationModel</returns>
		public WirelessLanAdapterInformationModel GetAdapterInformation(string? adapterName = null)
		{
			if (!_WirelessLanHardwareService.IsHardwareAvailable())
			{
				ILogExtension.LORVENIAWarn(_logger, "WirelessLanService.Scan. No Wireless hardware available.");
				throw new BusinessLayerException(Resources.ModelTextBaseService.WiressLANService_Scan_HardwareNotAvailable);
			}
			try
			{
				var WlanAdapterInformationModel =
					_HardwareWLanLibrary.GetWlanProperties(adapterName);

				if (WlanAdapterInformationModel == null)
				{
					throw new BusinessLayerException($"WirelessLanService.GetWlanAdapterInformation Error");
				}
				// The escaped braces leave a literal {0} placeholder in the interpolated string,
				// and adapterName is passed as its argument.
				ILogExtension.LORVENIADebug(_logger, $"WirelessLanService.GetWlanAdapterInformation found adapter '{{0}}'", adapterName);
				return WlanAdapterInformationModel;
			}
			catch (Exception ex)
			{
				ILogExtension.LORVENIAError(_logger, "WirelessLanService.GetWlanAdapterInformation", ex);
				throw;
			}
		}

		/// <summary>
		/// Қабули ҳолати пайвасти адаптори WiFi 
		/// </summary>
		/// <returns>WirelessLanAdapterConnectionModel</returns>
		public WirelessLanAdapterConnectionModel GetAdapterConnectionState(string? adapterName = null)
		{
			if (!_WirelessLanHardwareService.IsHardwareAvailable())
			{
				ILogExtension.LORVENIAWarn(_logger, "WirelessLanService.GetAdapterConnectionState. No Wireless hardware available.");
				throw new BusinessLayerException(Resources.ModelTextBaseService.WiressLANService_Scan_HardwareNotAvailable);
			}
			try
			{
				var model =
					_HardwareWLanLibrary.GetWlanConnectionState(adapterName);
				if (model == null)
				{
					throw new BusinessLayerException($"WirelessLanService.GetAdapterConnectionState Error");
				}
				ILogExtension.LORVENIADebug(_logger, $"WirelessLanService.GetAdapterConnectionState found adapter '{{0}}'", adapterName);
				return model;
			}
			catch (Exception ex)
			{
				ILogExtension.LORVENIAError(_logger, "WirelessLanService.GetAdapterConnectionState", ex);
				throw;
			}
		}
		/// <summary>
		/// Қабули версияи китобхонаи WiFi
		/// </summary>
		/// <returns>Версияи китобхона</returns>
		public string? GetLibraryVersion()
		{
			if (!_WirelessLanHardwareService.IsHardwareAvailable())
			{
				ILogExtension.LORVENIAWarn(_logger, "WirelessLanService.GetLibraryVersion. No Wireless hardware available.");
				throw new BusinessLayerException(Resources.ModelTextBaseService.WiressLANService_Scan_HardwareNotAvailable);
			}
			try
			{
				var tmp =
					_HardwareWLanLibrary.GetWlanHardwareLibraryVersion();

				// Whitespace-only version text also counts as failure, so a successful call never
				// returns null or blank text despite the nullable return type.
				if (string.IsNullOrWhiteSpace(tmp))
				{
					throw new BusinessLayerException($"WirelessLanService.GetLibraryVersion Error");
				}
				ILogExtension.LORVENIADebug(_logger, $"WirelessLanService.GetLibraryVersion found '{{0}}'", tmp);
				return tmp;
			}
			catch (Exception ex)
			{
				ILogExtension.LORVENIAError(_logger, "WirelessLanService.GetLibraryVersion", ex);
				throw;
			}
		}
	}
}
