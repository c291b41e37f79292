/*
 * Builds a snapshot of connection status as NetworkMonitorModel entries: one for each non-loopback
 * network adapter the operating system reports, plus an optional internet-reachability entry.
 * GetAll drives the process by running the adapter loop and then, if asked, the internet check.
 * Adapter names are compared with names held on NetworkService to pick special handling for VPN,
 * mobile and WLAN adapters. All other adapters get a quality taken from their operational status
 * through one fixed mapping.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using System.Net.NetworkInformation;
using System.Reflection;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.Resources;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

public class NetworkMonitorService : INetworkMonitorService
{
	private readonly IMobilfunkService _MobilfunkService;
	private readonly INetworkService _NetworkService;
	private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

	public NetworkMonitorService(IMobilfunkService mobilfunkService, INetworkService networkService)
	{
		_MobilfunkService = mobilfunkService ?? throw new ArgumentNullException(nameof(mobilfunkService));
		_NetworkService = networkService ?? throw new ArgumentNullException(nameof(networkService));
	}

	/// <summary>
	/// Any exception that escapes makes this return null rather than a partial array, so callers
	/// must handle null. When withInternet is set, the internet entry is appended after all adapter
	/// entries.
	/// </summary>
	public NetworkMonitorModel[] GetAll(bool withInternet = false)
	{
		List<NetworkMonitorModel> results = new();
		try
		{
			results.AddRange(CreateNetworkMonitorModelsForNetworkInterfaces());

			if (withInternet)
			{
				results.Add(CreateNetworkMonitorModelForInternet());
			}
		}
		catch (Exception ex)
		{
			ILogExtension.LORVENIAFatal(_logger, "NetworkMonitorService.RefreshAll", ex);
			return null;
		}

		return results.ToArray();
	}

	private List<NetworkMonitorModel> CreateNetworkMonitorModelsForNetworkInterfaces()
	{
		List<NetworkMonitorModel> results = new();

		// When no adapters are found, the error is logged and an empty list is returned, so GetAll
		// then returns an empty array, not null.
		var networkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
		if (networkInterfaces == null || networkInterfaces.Length < 1)
		{
			ILogExtension.LORVENIAError(_logger, "CreateNetworkMonitorModelsForNetworkInterfaces. No NetworkInterfaces found.");
			return results;
		}

		foreach (var networkInterface in networkInterfaces)
		{
			// Each adapter has its own try block, so one adapter that throws is logged and skipped
			// while the rest are still reported.
			try
			{
				// Loopback adapters are left out because they say nothing about external
				// connectivity.
				if (networkInterface.NetworkInterfaceType == NetworkInterfaceType.Loopback)
				{
					continue;
				}

				results.Add(CreateNetworkMonitorModel(networkInterface));

				ILogExtension.LORVENIATraceFormat(_logger, "NetworkInterface Name='{0}' OperationalStatus='{1}'", networkInterface.Name, networkInterface.OperationalStatus.ToString());
			}
			catch (Exception ex)
			{
				_logger.Fatal($"NetworkMonitorService.CreateNetworkMonitorModelsForNetworkInterfaces '{networkInterface.Name}'", ex);
			}
		}

		return results;
	}

	private NetworkMonitorModel CreateNetworkMonitorModel(NetworkInterface networkInterface)
	{
		if (networkInterface == null)
		{
			throw new ArgumentNullException(nameof(networkInterface));
		}

		// Names are trimmed and compared without regard to case, so a name with surrounding spaces
		// still matches. The VPN tunnel is always reported as Up, which maps to Excellent,
		// whatever the adapter's real status is.
		if (NetworkService.VpnTunnelInterfaceName.Equals(networkInterface.Name?.Trim(), StringComparison.OrdinalIgnoreCase))
		{
			return new NetworkMonitorModel()
			{
				InterfaceName = networkInterface.Name,
				LastChange = DateTime.Now,
				ConnectionQuality = MapNetworkOperationStatusToConnectionQuality(OperationalStatus.Up),
				OperationalStatus = OperationalStatus.Up
			};
		}

		// The mobile entry ignores this adapter's own status. Its data comes entirely from the
		// mobile service's RSSI information.
		if (NetworkService.MobileInterfaceName.Equals(networkInterface.Name?.Trim(), StringComparison.OrdinalIgnoreCase))
		{
			return CreateNetworkMonitorModelForMobilfunk();
		}

		// WLAN adds a display message only when the adapter is Dormant. In every other state the
		// message is empty.
		if (NetworkService.WlanInterfaceName.Equals(networkInterface.Name?.Trim(), StringComparison.OrdinalIgnoreCase))
		{
			return new NetworkMonitorModel()
			{
				InterfaceName = networkInterface.Name,
				LastChange = DateTime.Now,
				ConnectionQuality = MapNetworkOperationStatusToConnectionQuality(networkInterface.OperationalStatus),
				OperationalStatus = networkInterface.OperationalStatus,
				Message = networkInterface.OperationalStatus == OperationalStatus.Dormant ? ModelTextBaseService.NetworkMonitorService_OperationalState_Dormant_DisplayMessage : string.Empty
			};
		}

		return new NetworkMonitorModel()
		{
			InterfaceName = networkInterface.Name,
			LastChange = DateTime.Now,
			ConnectionQuality = MapNetworkOperationStatusToConnectionQuality(networkInterface.OperationalStatus),
			OperationalStatus = networkInterface.OperationalStatus
		};
	}

	private NetworkMonitorModel CreateNetworkMonitorModelForMobilfunk()
	{
		try
		{
			MobilfunkRssiInformationModel mobilfunkInformation = _MobilfunkService.GetRssiInformation();

			// The quality falls back to Unknown when no RSSI information is returned. In that case
			// ErrorCode is null, which does not equal OK, so the message becomes the state and the
			// description joined by " - ". Both are null here, so the message is just " - ".
			NetworkMonitorModel networkMonitorModel = new()
			{
				InterfaceName = NetworkService.MobileInterfaceName,
				ConnectionQuality = mobilfunkInformation?.ConnectionQuality ?? EnumConnectionQuality.Unknown,
				LastChange = DateTime.Now,
				OperationalStatus = OperationalStatus.Up,
				Message = mobilfunkInformation?.ErrorCode != MobilfunkConnectionErrorCodeEnum.OK ? $"{mobilfunkInformation?.ConnectionState} - {mobilfunkInformation?.ErrorCodeDescription}" : mobilfunkInformation?.ConnectionState ?? ""
			};

			ILogExtension.LORVENIADebug(_logger, "MobilfunkConnection ConnectionState='{0}' ConnectionQuality='{1}'", mobilfunkInformation?.ConnectionState.ToString(), mobilfunkInformation?.ConnectionQuality.ToString());

			return networkMonitorModel;
		}
		catch (Exception ex)
		{
			_logger.Fatal($"NetworkMonitorService.CreateNetworkMonitorModelForMobilfunk", ex);
		}

		// Reached only after an exception has been logged. The caller then adds this null as the
		// mobile entry.
		return null;
	}

	private NetworkMonitorModel CreateNetworkMonitorModelForInternet()
	{
		try
		{
			var checkInternetConnection = _NetworkService.CheckInternetConnection();
			// Only an explicit true counts as connected. A null result gives Down with an empty
			// message.
			bool checkInternetConnectionResult = checkInternetConnection?.IsDnsResolveOk == true;

			NetworkMonitorModel networkMonitorModel = new()
			{
				InterfaceName = NetworkService.InternetInterfaceName,
				ConnectionQuality = checkInternetConnectionResult ? EnumConnectionQuality.Good : EnumConnectionQuality.Down,
				LastChange = DateTime.Now,
				OperationalStatus = checkInternetConnectionResult ? OperationalStatus.Up : OperationalStatus.Down,
				Message = checkInternetConnection == null ? string.Empty : checkInternetConnection.Message
			};

			ILogExtension.LORVENIATraceFormat(_logger, "CreateNetworkMonitorModelForInternet IsDnsResolve='{0}' Message='{1}'", checkInternetConnection?.IsDnsResolveOk.ToString(), checkInternetConnection?.Message);

			return networkMonitorModel;
		}
		catch (Exception ex)
		{
			_logger.Fatal($"NetworkMonitorService.CreateNetworkMonitorModelForInternet", ex);
		}

		// Reached only after an exception has been logged. GetAll then appends this null as the
		// internet entry.
		return null;
	}

	/// <summary>
	/// Up maps to Excellent, Down to Down, and NotPresent to NoSignal. Every other status, for
	/// example Dormant or Testing, maps to Unknown.
	/// </summary>
	private EnumConnectionQuality MapNetworkOperationStatusToConnectionQuality(OperationalStatus operationalStatus)
	{
		if (operationalStatus == OperationalStatus.Up)
		{
			return EnumConnectionQuality.Excellent;
		}

		if (operationalStatus == OperationalStatus.Down)
		{
			return EnumConnectionQuality.Down;
		}

		if (operationalStatus == OperationalStatus.NotPresent)
		{
			return EnumConnectionQuality.NoSignal;
		}

		return EnumConnectionQuality.Unknown;

	}
}
