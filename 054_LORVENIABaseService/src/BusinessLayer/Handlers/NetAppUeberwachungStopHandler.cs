/*
 * Deletes the marker file at NetAppUeberwachungFilePath when it exists, on any platform, since
 * there is no OS check here. Stop adds enter and leave tracing. Failures are reported as a fatal
 * log entry followed by a BusinessLayerException with the original exception's ToString as its
 * message.
 */
using System;
using System.IO;
using System.Reflection;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using log4net;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers;

public class NetAppUeberwachungStopHandler : INetAppUeberwachungStopHandler
{
    private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private readonly IModelConfiguration _ModelConfiguration;
    public NetAppUeberwachungStopHandler(IModelConfiguration modelConfiguration)
    {
        _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
    }

    public void Stop()
    {
        _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(NetAppUeberwachungStopHandler), nameof(Stop));
        try
        {
            StopInternal();
        }
        catch (Exception ex)
        {
            string msg = "Error while executing.";
            _Logger.LORVENIAFatal(msg, ex);
            throw new BusinessLayerException(ex.ToString());
        }
        finally
        {
            _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(NetAppUeberwachungStopHandler), nameof(Stop));
        }
    }

    private void StopInternal()
    {
        // Stop on a missing file returns quietly, so it can follow a Start that skipped creation
        // on a non-Linux platform.
        if (!File.Exists(_ModelConfiguration.NetAppUeberwachungFilePath))
        {
            return;
        }
        File.Delete(_ModelConfiguration.NetAppUeberwachungFilePath);
        return;
    }

}
