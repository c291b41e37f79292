/*
 * Passes event sends and message reads straight through to a DataHubClient after rejecting blank
 * required arguments, and adds no logic of its own. The client is injected once and shared by both
 * calls, and the calls need no order.
 */
using DataHub.Client.TService;
using DataHub.Service.TService.NSwag;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.TService.ClientServices;
using System;

namespace LORVENIA.Base.Service.BusinessLayer.Services.TService.ClientServices;

[Obsolete]
public class TServiceDataHubClientService : ITServiceDataHubClientService
{
    private readonly DataHubClient _DataHubClient;

    public TServiceDataHubClientService(DataHubClient dhClient)
    {
        // Construction fails at once when no client is given.
        _DataHubClient = dhClient ?? throw new ArgumentNullException("dhClient");
    }

    /// <summary>
    /// fromIdentityToken, eventType and mandantToken must be non-blank, while eventData is not
    /// checked and may be null or empty. The last argument of SendEventV2 is always null here.
    /// </summary>
    public void SendEvent(string fromIdentityToken, string eventType, string eventData, string mandantToken)
    {
        if (_DataHubClient == null)
            throw new ArgumentNullException("_DataHubClient");

        if (String.IsNullOrWhiteSpace(fromIdentityToken))
            throw new ArgumentNullException("fromIdentityToken");

        if (String.IsNullOrWhiteSpace(eventType))
            throw new ArgumentNullException("eventType");

        if (String.IsNullOrWhiteSpace(mandantToken))
            throw new ArgumentNullException("mandantToken");

        _DataHubClient.SendEventV2(fromIdentityToken, eventType, eventData, mandantToken, null);
    }

    /// <summary>
    /// messageFrom and latestOnly are forwarded unchanged, so a null messageFrom reaches
    /// GetAllMessagesV3 as null. The returned array comes from the client as is.
    /// </summary>
    public DataModel[] GetAllMessages(string fromIdentityToken, string messageType, string mandantToken, DateTime? messageFrom = null, bool latestOnly = false)
    {
        if (_DataHubClient == null)
            throw new ArgumentNullException("_DataHubClient");

        if (String.IsNullOrWhiteSpace(fromIdentityToken))
            throw new ArgumentNullException("fromIdentityToken");

        if (String.IsNullOrWhiteSpace(messageType))
            throw new ArgumentNullException("messageType");

        if (String.IsNullOrWhiteSpace(mandantToken))
            throw new ArgumentNullException("mandantToken");

        return _DataHubClient.GetAllMessagesV3(fromIdentityToken, messageType, messageFrom, mandantToken, latestOnly);
    }
}
