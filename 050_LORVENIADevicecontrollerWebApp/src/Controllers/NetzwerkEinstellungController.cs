/*
 * Manages the device's network adapters: an overview of all interfaces, an edit form per
 * interface, and JSON endpoints for Wi-Fi scanning and adapter connection state. Saving maps the
 * form to a network model with its WPA supplicant sub-model, stores it through the network
 * service, and then restarts the interface on a background task after a delay, so the HTTP
 * response is sent before connectivity drops. RestartAndRedirect fills any missing DHCP flag, MAC
 * address or target URL from the active network model and picks a page: for DHCP the user must
 * reload manually, and for a static address the browser is sent to the new URL.
 */
#region Using

using System;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using LORVENIA.Base.Service.BusinessLayer.Services;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Devicecontroller.WebApp.Configuration;
using LORVENIA.Devicecontroller.WebApp.Models;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Models;
using log4net;
using Microsoft.AspNetCore.Mvc;
using Unity;

#endregion

namespace LORVENIA.Devicecontroller.WebApp.Controllers;

public class NetzwerkEinstellungController : Controller
{
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameWebApp);

    private readonly INetworkService _NetzwerkService;
    private readonly IWirelessLanService _WirelessLanService;

    /// <summary>
    /// Both services come from the Unity container; construction fails if either is null.
    /// </summary>
    public NetzwerkEinstellungController()
    {
        _NetzwerkService = UnityConfigWebApp.GetConfiguredContainer().Resolve<INetworkService>();
        if (_NetzwerkService == null)
        {
            throw new ArgumentNullException(nameof(_NetzwerkService));
        }

        _WirelessLanService = UnityConfigWebApp.GetConfiguredContainer().Resolve<IWirelessLanService>();
        if (_WirelessLanService == null)
        {
            throw new ArgumentNullException(nameof(_WirelessLanService));
        }
    }

    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult Index()
    {
        try
        {
            var viewmodel = CreateNetzwerkEinstellungUebersichtViewModelV2();
            return View(viewmodel);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal("Error while loading networksettings. ExcMsg.: " + e.Message);
            //Wir wollen das die Seite immer aufruft.
            var viewmodel = NetzwerkEinstellungUebersichtViewModelV2.Create();
            ModelState.AddModelError("", e.Message);
            return View(viewmodel);
        }
    }

    //GET
    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult Edit(string interfacename)
    {
        try
        {
            // Throws when the interface name is unknown, which lands in the catch and renders the
            // Index view with all adapters and the error.
            NetzwerkeinstellungViewModelV2 viewmodel = CreateNetzwerkEinstellungViewModelV2(interfacename);
            return View(viewmodel);
        }
        catch (Exception e)
        {
            _logger.LORVENIAError("Error while edit.", e);
            NetzwerkEinstellungUebersichtViewModelV2 viewmodelIndex = CreateNetzwerkEinstellungUebersichtViewModelV2();
            ModelState.AddModelError("", e.Message);
            return View("Index", viewmodelIndex);
        }
    }

    // POST
    [HttpPost]
    [ValidateAntiForgeryToken]
    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult Edit(NetzwerkeinstellungViewModelV2 editViewmodel)
    {
        try
        {
            NetworkV4Model networkModel = MapConfigWebApp.GetMapper().Map<NetzwerkeinstellungViewModelV2, NetworkV4Model>(editViewmodel);
            // The nested WPA supplicant settings are mapped in a separate call and assigned after
            // the main mapping, so they replace whatever the first mapping put on that property.
            networkModel.WpaSupplicantModel = MapConfigWebApp.GetMapper().Map<WpaSupplicantViewModel, WpaSupplicantModel>(editViewmodel?.WpaSupplicantViewModel);
            
            _NetzwerkService.EditNetworkSettings(networkModel);

            _logger.LORVENIAInfo("Netzwerkeinstellungen für Adapter '{0}' übernommen", networkModel.InterfaceName);

            // The URL is built from the entered IP address; an empty address falls back to the
            // current request host inside CreateNewUrl.
            var newUrl = CreateNewUrl(editViewmodel.IpAdresse);

            // Passes the form values so RestartAndRedirect prefers them over the active network
            // model, which it uses only for values left null or blank.
            return RestartAndRedirect(editViewmodel.IsDhcp, editViewmodel.MacAdresse, newUrl, editViewmodel.InterfaceName);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"Save Network Settings", e);
            ModelState.AddModelError("", e.Message);
            // On failure the form is reloaded from the stored settings of the same interface,
            // discarding the posted values.
            NetzwerkeinstellungViewModelV2 viewmodelEdit = CreateNetzwerkEinstellungViewModelV2(editViewmodel.InterfaceName);
            return View(viewmodelEdit);
        }
    }

    #region Restart after save

    /// <summary>
    /// Also reachable as its own action; any argument left null or blank is taken from the active
    /// network model, so a call without parameters uses that model's DHCP flag, formatted MAC and
    /// first IP address.
    /// </summary>
    public IActionResult RestartAndRedirect(bool? isDhcp = null, string macAddress = null, string newUrl = null, string restartInterfaceName = null)
    {
        NetworkV4Model networkV4Model = _NetzwerkService.GetActiveNetworkV4Model();

        isDhcp ??= networkV4Model.IsDhcp;

        if (string.IsNullOrWhiteSpace(macAddress))
        {
            macAddress = string.IsNullOrWhiteSpace(networkV4Model.FormattedMacAddress) ? string.Empty : networkV4Model.FormattedMacAddress;
        }

        var newRedirectUrl = string.IsNullOrWhiteSpace(newUrl) ? string.Empty : newUrl;
        if (string.IsNullOrWhiteSpace(newRedirectUrl))
        {
            if (string.IsNullOrWhiteSpace(networkV4Model?.FirstIpAddress))
            {
                // With no known IP, the redirect target keeps the host the browser used for this
                // request.
                newRedirectUrl = CreateNewUrl(HttpContext.Request.Host.ToString());
            }
            else
            {
                newRedirectUrl = CreateNewUrl(networkV4Model.FirstIpAddress);
            }
        }

        _logger.LORVENIADebug("RestartAndRedirect ... RedirectUrl: {0}, MAC: {1}, IsDHCP: {2}, RestartInterfaceName: {3}", newRedirectUrl, macAddress, isDhcp.Value.ToString(), restartInterfaceName);
        //Wir starten das Netwerk in einem Task, damit wir hier direkt die Antwort zurückgeben können. #44398

        RestartNetworkInterface(restartInterfaceName);

        // At this point the restart has only been scheduled; the view is returned while the
        // background task is still waiting.
        if (isDhcp.Value)
        {
            //Die neue IP ist nicht bekannt, der User muss die Seite manuell neu laden.
            //Dabei kann er dann auch einen Device-Neustart auslösen.
            return View("Restart_Network_dhcp", macAddress);
        }
        else
        {
            //Es ist klar, unter welcher neuen IP-Adresse der Browser das Gerät erreichen kann.
            //Z.B. Wechsel von einer DCHP-IP zu einer statischen.
            //Der User wird direkt in den Browser weitergeleitet.
            return View("Restart_Network_static", (object)newRedirectUrl);
        }
    }

    #endregion

    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult ScanWirelessLan(WirelessLanAuthenticationmodeEnum? selectedAuthenticationMode)
    {
        try
        {
            // A null scan result yields JSON null; otherwise SSIDs are sorted, projected to names
            // and deduplicated, so two access points both named "Office" appear once.
            var result = _WirelessLanService.Scan(selectedAuthenticationMode)?
                .OrderBy(s => s.SSID)
                .ThenBy(s => s.QualityPercent)
                .ThenBy(s => s.SSID)
                .Select(x => x.SSID)
                .Distinct();

            return Json(result);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"{nameof(ScanWirelessLan)}", e);
            ModelState.AddModelError("", e.Message);
            return BadRequest(e.Message);
        }
    }

    [ResponseCache(NoStore = true, Location = ResponseCacheLocation.None)]
    public IActionResult GetConnectionState(string interfaceName)
    {
        try
        {
            // Returns the adapter state for the given interface name as JSON; errors become HTTP
            // 400 with the message.
            var result = _WirelessLanService.GetAdapterConnectionState(interfaceName);
            return Json(result);
        }
        catch (Exception e)
        {
            _logger.LORVENIAFatal($"{nameof(GetConnectionState)}", e);
            ModelState.AddModelError("", e.Message);
            return BadRequest(e.Message);
        }
    }

    #region private methods

    private NetzwerkEinstellungUebersichtViewModelV2 CreateNetzwerkEinstellungUebersichtViewModelV2()
    {
        NetworkV4Model[] networkModels = _NetzwerkService.GetAll();
        return NetzwerkEinstellungUebersichtViewModelV2.Create(networkModels);
    }

    private NetzwerkeinstellungViewModelV2 CreateNetzwerkEinstellungViewModelV2(string interfacename)
    {
        // An unknown interface raises an exception that the calling actions turn into a model
        // error.
        NetworkV4Model networkModel = _NetzwerkService.GetByName(interfacename);
        if (networkModel == null)
        {
            throw new Exception($"Network-Interface '{interfacename}' not found");
        }

        WirelessLanAdapterInformationModel? wirelessInformationModel = null;
        // Wireless details are fetched only for the interface whose name equals
        // NetworkService.WlanInterfaceName ignoring case; all other adapters get null.
        if (string.Equals(NetworkService.WlanInterfaceName, networkModel?.InterfaceName, StringComparison.OrdinalIgnoreCase))
        {
            wirelessInformationModel = _WirelessLanService.GetAdapterInformation(interfacename);
        }

        return NetzwerkeinstellungViewModelV2.Create(networkModel, wirelessInformationModel);
    }

    /// <summary>
    /// Erstelle die neue URL.
    /// </summary>
    /// <param name="adressFromUser">IP-Adresse</param>
    /// <returns></returns>
    private string CreateNewUrl(string adressFromUser)
    {
        var uriRequest = HttpContext.Request;

        var uriBuilder = new UriBuilder();

        // Without an explicit port the builder keeps its default, which leaves the port out of the
        // resulting URL.
        if (uriRequest.Host.Port != null)
        {
            uriBuilder.Port = uriRequest.Host.Port.Value;
        }

        uriBuilder.Scheme = uriRequest.Scheme;
        var sb = new StringBuilder();

        if (string.IsNullOrWhiteSpace(adressFromUser))
        {
            sb.Append(uriRequest.Host);
        }
        else
        {
            sb.Append(adressFromUser);
        }

        //Port rausnehmen, falls vorhanden
        const string colon = ":";
        var index = sb.ToString().IndexOf(colon);
        if (index >= 0)
        {
            sb.Remove(index, sb.ToString().Length - index);
        }

        uriBuilder.Host = sb.ToString();
        uriBuilder.Path = @"Netzwerkeinstellung";

        return uriBuilder.ToString();
    }

    private void RestartNetworkInterface(string restartInterfaceName = null)
    {
        // Runs on a pool thread and is not awaited, so the calling action returns immediately.
        Task.Run(() =>
        {
            //Erstelle explizit einen eigenen Service-Context, da dieser Service kurz danach den Application-Context wieder schließt.
            INetworkService netzwerkEinstellungServiceRestart = UnityConfigWebApp.GetConfiguredContainer().Resolve<INetworkService>();
            if (netzwerkEinstellungServiceRestart == null)
            {
                throw new ArgumentNullException(nameof(netzwerkEinstellungServiceRestart));
            }

            // Waits five seconds before restarting, giving the response time to reach the browser
            // before the interface goes down.
            Thread.Sleep(5000);
            netzwerkEinstellungServiceRestart.Restart(restartInterfaceName);
        });
    }

    #endregion
}
