/*
 * Delegates both operations unchanged to the injected shutdown request handler: Setup passes it
 * the device controller lifecycle, and Shutdown passes the source string.
 */
using System;

using LORVENIA.Interfaces.Businesslayer.Interfaces;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Handlers.SystemShutdown;


namespace LORVENIA.Base.Service.BusinessLayer.Services
{
    public class SystemShutdownService : LORVENIA.Interfaces.BusinessLayer.Interfaces.ISystemShutdownService
    {
	    private readonly ISystemShutdownRequestHandler _SystemShutdownRequestHandler;

	    public SystemShutdownService(ISystemShutdownRequestHandler systemShutdownRequestHandler)
	    {	
		    _SystemShutdownRequestHandler = systemShutdownRequestHandler ?? throw new ArgumentNullException(nameof(systemShutdownRequestHandler));
        }
	    
        public void Setup(IDeviceControllerLifecycle deviceControllerLifecycle)
        {
	        _SystemShutdownRequestHandler.Setup(deviceControllerLifecycle);
        }

        public void Shutdown(string source)
        {
	        _SystemShutdownRequestHandler.Shutdown(source);
        }
    }
}
