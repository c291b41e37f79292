/*
 * Forwards device queries and external-token changes to one ZeitwirtschaftManagementClient, and
 * each instance method makes exactly one client call. Every method first checks its required
 * tokens and throws ArgumentNullException for null or whitespace values, so an invalid argument
 * never reaches the client. The only state is the client given to the constructor. A static helper
 * builds a placeholder device entry without any client. Two methods marked obsolete keep the
 * MAT-based calls next to their external-token replacements.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.ClientServices;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ZW.Client;
using ZW.Service.NSwag;
using IZWMZeiterfassungsgeraetModel = ZW.Service.NSwag.ZwZeiterfassungsgeraetModel;
using static LORVENIA.Base.Service.Resources.ModelTextBaseService;
using static LORVENIA.Base.Service.Globals.GlobalConst;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services.ClientServices
{
  public class ZeitwirtschaftManagementClientService : IZeitwirtschaftManagementClientService
  {
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), LoggerNameService);
    private readonly ZeitwirtschaftManagementClient _ZeitwirtschaftManagementClient;

    public ZeitwirtschaftManagementClientService(ZeitwirtschaftManagementClient client)
    {
      // The client is the only dependency, so it is required when the service is constructed.
      _ZeitwirtschaftManagementClient = client ?? throw new ArgumentNullException(nameof(client));
    }

    public IZWMZeiterfassungsgeraetModel[] GetAllZeiterfassungsgeraet()
    {
      if (_ZeitwirtschaftManagementClient is null)
      {
        throw new ArgumentNullException(nameof(_ZeitwirtschaftManagementClient));
      }

      // The result is copied into a new list, so the caller gets its own array.
      var geraete = new List<IZWMZeiterfassungsgeraetModel>();
      var zwmZeiterfassungsgeraete = _ZeitwirtschaftManagementClient.GetAllZeiterfassungsgeraetV2();
      // A null answer from the client is logged as a warning and turns into an empty array.
      // Callers therefore always receive an array. Otherwise the returned devices keep their
      // order.
      if (zwmZeiterfassungsgeraete is null)
      {
        _logger.LORVENIAWarn($"{nameof(GetAllZeiterfassungsgeraet)} ZWM.GetAllZeiterfassungsgeraet() returned null");
      }
      else
      {
        geraete.AddRange(zwmZeiterfassungsgeraete);
      }

      return geraete.ToArray();
    }

    public IZWMZeiterfassungsgeraetModel GetZeiterfassungsgeraet(string zeiterfassungsgeraetToken)
    {
      if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
      {
        throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
      }

      if (_ZeitwirtschaftManagementClient is null)
      {
        throw new ArgumentNullException(nameof(_ZeitwirtschaftManagementClient));
      }

      // The client's result is returned as is. Unlike the list call, no null handling is applied
      // here.
      return _ZeitwirtschaftManagementClient.GetZeiterfassungsgeraetV2(zeiterfassungsgeraetToken);
    }

    public static IZWMZeiterfassungsgeraetModel GetTServiceZeiterfassungsgeraetPlaceholder()
    {
      // Each call creates a fresh model with a fixed resource name and a fixed token, so callers
      // may change it without affecting later calls. No instance or client is needed.
      var part = new IZWMZeiterfassungsgeraetModel
      {
        Name = ZWMClientService_TServiceGeraeteName,
        ZeiterfassungsgeraetToken = "ZT@cloudtime.TService"
      };

      return part;
    }

    /// <summary>
    /// Bildet ein ZEG auf ein Mandant-MAT ab
    /// </summary>
    /// <param name="zeiterfassungsgeraetToken">Token von dem Partner "ZEG"</param>
    /// <param name="mandantAccessToken">Token der Partner "Mandant"</param>
    [Obsolete("Abwärtskompatibilität. Use " + nameof(AddExternalTokenForZeiterfassungsgeraet))]
    public string AddMATForZeiterfassungsgeraet(string zeiterfassungsgeraetToken, string mandantAccessToken, string externalToken)
    {
      // All three tokens are required. The replacement method requires the device token and the
      // external token but has no Mandant access token.
      if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
      {
        throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
      }

      if (string.IsNullOrWhiteSpace(mandantAccessToken))
      {
        throw new ArgumentNullException(nameof(mandantAccessToken));
      }

      if (string.IsNullOrWhiteSpace(externalToken))
      {
        throw new ArgumentNullException(nameof(externalToken));
      }

      if (_ZeitwirtschaftManagementClient is null)
      {
        throw new ArgumentNullException(nameof(_ZeitwirtschaftManagementClient));
      }

      return _ZeitwirtschaftManagementClient.AddMATForZeiterfassungsgeraetV2(zeiterfassungsgeraetToken, mandantAccessToken, externalToken);
    }


    /// <summary>
    /// Fügt ein externes Token für ein Zeiterfassungsgerät hinzu
    /// </summary>
    /// <param name="zeiterfassungsgeraetToken">Token von dem Partner "ZEG"</param>
    /// <param name="externalToken">Token from extern system</param>
    /// <param name="variant">Weitere Informationen zum externer Token</param>
    public string AddExternalTokenForZeiterfassungsgeraet(string zeiterfassungsgeraetToken, string externalToken, string variant)
    {
      // Only the two tokens are checked, and variant is passed on unchecked, so it may be null or
      // blank.
      if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
      {
        throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
      }

      if (string.IsNullOrWhiteSpace(externalToken))
      {
        throw new ArgumentNullException(nameof(externalToken));
      }

      if (_ZeitwirtschaftManagementClient is null)
      {
        throw new ArgumentNullException(nameof(_ZeitwirtschaftManagementClient));
      }

      return _ZeitwirtschaftManagementClient.AddExternalTokenForZeiterfassungsgeraetV2(zeiterfassungsgeraetToken, externalToken, variant);
    }

    /// <summary>
    /// Abwärtskompatibilität. Use <see cref="DeletedExternalTokenForZeiterfassungsgeraet"/>
    /// Löscht das MAT für ein Zeiterfassungsgerät
    /// </summary>
    /// <param name="zeiterfassungsgeraetToken">Token von dem Partner "ZEG"</param>
    [Obsolete("Abwärtskompatibilität. Use " + nameof(DeletedExternalTokenForZeiterfassungsgeraet))]
    public void DeleteMATForZeiterfassungsgeraet(string zeiterfassungsgeraetToken)
    {
      if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
      {
        throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
      }

      if (_ZeitwirtschaftManagementClient is null)
      {
        throw new ArgumentNullException(nameof(_ZeitwirtschaftManagementClient));
      }
      // Uses the client's V2 call, and only the device token is needed.
      _ZeitwirtschaftManagementClient.DeleteMATForZeiterfassungsgeraetV2(zeiterfassungsgeraetToken);
      return;
    }

    /// <summary>
    /// Löscht alle externen Token für ein Zeiterfassungsgerät
    /// </summary>
    /// <param name="zeiterfassungsgeraetToken">Token von dem Partner "ZEG"</param>
    public void DeletedExternalTokenForZeiterfassungsgeraet(string zeiterfassungsgeraetToken)
    {
      if (string.IsNullOrWhiteSpace(zeiterfassungsgeraetToken))
      {
        throw new ArgumentNullException(nameof(zeiterfassungsgeraetToken));
      }

      if (_ZeitwirtschaftManagementClient is null)
      {
        throw new ArgumentNullException(nameof(_ZeitwirtschaftManagementClient));
      }
      // Unlike the other calls, this uses the client method without the V2 suffix. It has the same
      // name as this method and also takes only the device token.
      _ZeitwirtschaftManagementClient.DeletedExternalTokenForZeiterfassungsgeraet(zeiterfassungsgeraetToken);
      return;
    }

  }
}
