/*
 * On Linux, makes sure an empty marker file exists at the configured NetAppStartedFilePath; on any
 * other platform CreateFile does nothing. CreateFile adds enter and leave tracing around
 * InternalCreateFile. Any failure, such as a missing directory or denied access, is logged as
 * fatal and turned into a BusinessLayerException whose message is the full ToString of the
 * original.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using RENBETIX.Core.BusinessLayer;
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers;
using log4net;
using System.Reflection;

namespace LORVENIA.Base.Service.BusinessLayer.Handlers;

public class NetAppStartedCreateHandler : INetAppStartedCreateHandler
{
    private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private readonly IModelConfiguration _ModelConfiguration;
    public NetAppStartedCreateHandler(IModelConfiguration modelConfiguration)
    {
        _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
    }

    public void CreateFile()
    {
        _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(NetAppStartedCreateHandler), nameof(CreateFile));
        try
        {
            InternalCreateFile();
        }
        catch (Exception ex)
        {
            string msg = "Error while executing.";
            _Logger.LORVENIAFatal(msg, ex);
            throw new BusinessLayerException(ex.ToString());
        }
        finally
        {
            _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(NetAppStartedCreateHandler), nameof(CreateFile));
        }
    }

    private void InternalCreateFile()
    {
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            return;
        }
        // An existing file is left untouched, so repeated calls are harmless and do not rewrite
        // it.
        if (File.Exists(_ModelConfiguration.NetAppStartedFilePath))
        {
            return;
        }
        // File.Create returns an open stream; disposing it at once releases the handle and leaves
        // a zero-length file.
        File.Create(_ModelConfiguration.NetAppStartedFilePath).Dispose();
        return;
    }

}
