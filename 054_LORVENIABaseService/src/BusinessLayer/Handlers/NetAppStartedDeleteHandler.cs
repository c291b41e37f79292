/*
 * Removes the marker file at NetAppStartedFilePath if it is present. Unlike the creating handler,
 * there is no platform check, so deletion is attempted on every OS. DeleteFile wraps
 * InternalDeleteFile with enter and leave tracing. Failures are logged as fatal and rethrown as a
 * BusinessLayerException carrying the original exception's ToString.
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

public class NetAppStartedDeleteHandler : INetAppStartedDeleteHandler
{
    private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private readonly IModelConfiguration _ModelConfiguration;
    public NetAppStartedDeleteHandler(IModelConfiguration modelConfiguration)
    {
        _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
    }

    public void DeleteFile()
    {
        _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(NetAppStartedDeleteHandler), nameof(DeleteFile));
        try
        {
            InternalDeleteFile();
        }
        catch (Exception ex)
        {
            string msg = "Error while executing.";
            _Logger.LORVENIAFatal(msg, ex);
            throw new BusinessLayerException(ex.ToString());
        }
        finally
        {
            _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(NetAppStartedDeleteHandler), nameof(DeleteFile));
        }
    }

    private void InternalDeleteFile()
    {
        // A missing file is not an error, so deleting twice, or before the file was ever created,
        // simply returns.
        if (!File.Exists(_ModelConfiguration.NetAppStartedFilePath))
        {
            return;
        }
        File.Delete(_ModelConfiguration.NetAppStartedFilePath);
        return;
    }

}
