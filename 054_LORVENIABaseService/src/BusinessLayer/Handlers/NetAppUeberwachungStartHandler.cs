/*
 * On Linux, creates an empty marker file at the configured NetAppUeberwachungFilePath unless one
 * already exists; other platforms return without touching the file system. Start adds tracing
 * around StartInternal. Any failure gets a fatal log entry and is converted into a
 * BusinessLayerException built from the original exception's ToString.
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

public class NetAppUeberwachungStartHandler : INetAppUeberwachungStartHandler
{
    private static readonly ILog _Logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private readonly IModelConfiguration _ModelConfiguration;
    public NetAppUeberwachungStartHandler(IModelConfiguration modelConfiguration)
    {
        _ModelConfiguration = modelConfiguration ?? throw new ArgumentNullException(nameof(modelConfiguration));
    }

    public void Start()
    {
        _Logger.LORVENIATraceFormat("Enter {0}.{1} ...", nameof(NetAppUeberwachungStartHandler), nameof(Start));
        try
        {
            StartInternal();
        }
        catch (Exception ex)
        {
            string msg = "Error while executing.";
            _Logger.LORVENIAFatal(msg, ex);
            throw new BusinessLayerException(ex.ToString());
        }
        finally
        {
            _Logger.LORVENIATraceFormat("Leave {0}.{1}", nameof(NetAppUeberwachungStartHandler), nameof(Start));
        }
    }

    private void StartInternal()
    {
        if (!RuntimeInformation.IsOSPlatform(OSPlatform.Linux))
        {
            return;
        }
        // An existing file is kept as it is, so calling Start again changes nothing.
        if (File.Exists(_ModelConfiguration.NetAppUeberwachungFilePath))
        {
            return;
        }
        // Dispose closes the stream that File.Create opens, so no handle stays open and the file
        // remains empty.
        File.Create(_ModelConfiguration.NetAppUeberwachungFilePath).Dispose();
        return;
    }

}
