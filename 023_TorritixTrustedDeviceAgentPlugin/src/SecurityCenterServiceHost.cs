using System;
using CoreWCF;
using CoreWCF.Channels;
using CoreWCF.Description;
using Torritix.TrustedDevice.Agent.Plugin.IPCServer.Interfaces;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Server.Kestrel.Core;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Torritix.TrustedDevice.Common;
using Torritix.TrustedDevice.Agent.Plugin.IPCCore;
using CoreWCF.Configuration;
using Torritix.TrustedDevice.IPC;

namespace Torritix.TrustedDevice.Agent.Plugin.IPCServer
{
   /// <summary>
   /// Named pipe IPC Server
   /// </summary>
   public class SecurityCenterServiceHost : IServiceHost, IDisposable
   {
      private const int MaxBufferSize = 5 * 1024 * 1024;           //5MB BUFFER
      private readonly IHost NamedPipeHost;                      //The NamedPipeHost serves as the instance of the WCF IPC server->This is the instance that serves the NamedPipeIPCServer
      private bool disposed;                                       //A bool stating that the object hasn't been disposed    
      private readonly ILogHelper _logHelper;

      public event EventHandler Opened;
      public event EventHandler Opening;
      public event EventHandler Closing;
      public event EventHandler Closed;
      public event EventHandler Faulted;

      public SecurityCenterServiceHost(NamedPipeIPCServer server, ILogHelper logHelper)         //Constructor for the SecurityCenterServiceHost.  Handles the NamedPipeIPCServer
      {  
         _logHelper = logHelper;

         _logHelper?.LogInfo("Begin WCF Server setup"); 
         
         var builder = WebApplication.CreateBuilder();

         builder.WebHost.UseNetNamedPipe(options =>
         {
            _logHelper?.LogTrace("Using named pipe configuration");
            options.Listen("net.pipe://localhost/C048C98C-7EBF-4DBD-9046-D6778298BE30", conf =>
            {
               _logHelper?.LogTrace("Configuring named pipe listen options");
               conf.ConnectionBufferSize = MaxBufferSize;
            });
         });

         int kestrelPort = 33533;
         builder.WebHost.UseKestrel(options =>
         {
            // ListenLocalhost binds only loopback addresses, so the HTTP port is not reachable
            // from other machines.
            options.ListenLocalhost(kestrelPort, listenOptions =>
            {
            });
         });

         // These services must be registered before Build, because UseServiceModel depends on
         // them.
         builder.Services.AddServiceModelServices();

         // The lambda's builder is the logging builder, not the web application builder above.
         builder.Services.AddLogging(builder => builder.AddProvider(new LorveniaLoggerProvider(_logHelper)));

         //Add so that the server can be passed between service HOST and service implementation
         builder.Services.AddSingleton(server);

         // The local shadows the field; the event lambdas below capture this local. The field is
         // only set just before Start, so anything reading the field sees either null or the built
         // host.
         WebApplication NamedPipeHost = builder.Build();
      
         NamedPipeHost.UseServiceModel(serviceBuilder =>
         {
            _logHelper?.LogTrace("Configuring service model");
            serviceBuilder.AddService<NamedPipeIPCServer>(options =>        //Overaching options
            {
               options.BaseAddresses.Add(new Uri($"http://localhost:{kestrelPort}/SecurityCenterIpcService"));          //Kestrel port is specified
               foreach (Uri baseAddress in options.BaseAddresses)
               {
                  _logHelper?.LogTrace($"Service host base address to use: {baseAddress}");
               } 
            });

            // In buffered mode the whole message is held in memory, and WCF requires MaxBufferSize
            // to equal MaxReceivedMessageSize. Both are 5 * 1024 * 1024 = 5,242,880 bytes, and
            // larger messages are rejected.
            var binding = new NetNamedPipeBinding(NetNamedPipeSecurityMode.Transport)
            {
               MaxBufferSize = MaxBufferSize,
               MaxReceivedMessageSize = MaxBufferSize,
               TransferMode = TransferMode.Buffered
            };
            serviceBuilder.AddServiceEndpoint<NamedPipeIPCServer, ISecurityCenterIPCService>(   //add the passed named pipe service with the Named Pipe URI
                binding,
                "net.pipe://localhost/C048C98C-7EBF-4DBD-9046-D6778298BE30",
                conf =>
                {
                   _logHelper?.LogTrace($"Configuring named pipe service endpoint. Name is {conf.Name} with id {conf.Id} at address {conf.Address} with binding {conf.Binding} and listen uri {conf.ListenUri} and system endpoint state {conf.IsSystemEndpoint}");
                   // Setup continues without a callback contract; only the warning records that
                   // clients cannot be notified.
                   if (conf.Contract.CallbackContractType == null)
                   {
                      _logHelper?.LogWarning("Callback contract is null, notifications cannot be sent");
                   }
                  
                });

            // Multicast handlers run in the order they were added, so subscribers of Opened are
            // notified before the trace line is written. The same holds for the other four events.
            serviceBuilder.Opened += HostOpened;
            // The logger is resolved from the built host's container on each event, not once
            // during setup.
            serviceBuilder.Opened += (sender, e) => NamedPipeHost.Services.GetRequiredService<ILogger<SecurityCenterServiceHost>>().LogTrace("Host Opened");

            serviceBuilder.Opening += HostOpening;
            serviceBuilder.Opening += (sender, e) => NamedPipeHost.Services.GetRequiredService<ILogger<SecurityCenterServiceHost>>().LogTrace("Host Opening");

            serviceBuilder.Closing += HostClosing;
            serviceBuilder.Closing += (sender, e) => NamedPipeHost.Services.GetRequiredService<ILogger<SecurityCenterServiceHost>>().LogTrace("Host Closing");

            serviceBuilder.Closed += HostClosed;
            serviceBuilder.Closed += (sender, e) => NamedPipeHost.Services.GetRequiredService<ILogger<SecurityCenterServiceHost>>().LogTrace("Host Closed");

            serviceBuilder.Faulted += HostFaulted;
            serviceBuilder.Faulted += (sender, e) => NamedPipeHost.Services.GetRequiredService<ILogger<SecurityCenterServiceHost>>().LogTrace("Host Faulted");
         });

            disposed = false;               //At this point, the object HAS NOT been disposed
            _logHelper?.LogInfo("Starting WCF Server");
            this.NamedPipeHost = NamedPipeHost;

         try
         {
            NamedPipeHost.Start();                          //Start the service.. this will cause a state transition for the NamedPipeHost OPENED event to be triggered
            _logHelper?.LogInfo("WCF Server Started");
         }
         catch (Exception ex)
         {
            _logHelper?.LogException("Failed to start IPC server", ex);
            // Rethrowing makes the constructor fail, so the caller never gets an instance to Close
            // or Dispose.
            throw;
         }

         // The metadata behavior may not be registered. A null result logs "disabled" and an empty
         // url.
         var serviceMetadataBehavior = NamedPipeHost?.Services?.GetService<ServiceMetadataBehavior>();
         var metaDataStatus = serviceMetadataBehavior?.HttpGetEnabled == true ? "enabled" : "disabled";
         var url = serviceMetadataBehavior?.HttpGetUrl;
         _logHelper?.LogDebug($"WCF server service metadata url ({metaDataStatus}): {url}");
      }

      ~SecurityCenterServiceHost() { Dispose(false); }          //destructor.  Calls Dispose

      /// <summary>
      /// The forwarders pass the original sender and args on, so subscribers see the service
      /// builder as the sender, not this host.
      /// </summary>
      private void HostFaulted(object sender, EventArgs e)
      {
         this.Faulted?.Invoke(sender, e);
      }

      private void HostClosed(object sender, EventArgs e)
      {
         this.Closed?.Invoke(sender, e);
      }

      private void HostClosing(object sender, EventArgs e)
      {
         this.Closing?.Invoke(sender, e);
      }

      private void HostOpening(object sender, EventArgs e)
      {
         this.Opening?.Invoke(sender, e);
      }

      private void HostOpened(object sender, EventArgs e)
      {
         this.Opened?.Invoke(sender, e);
      }

      public void Open() { }

      /// <summary>
      /// Stop the process of the WCF server
      /// </summary>
      public void Close() 
      {
         _logHelper?.LogInfo("Waiting on named pipe host stop");
         // Blocks the caller until the host has finished stopping.
         NamedPipeHost?.StopAsync().Wait();
         _logHelper?.LogInfo("Completed named pipe host stop");
      }

      /// <summary>
      /// Add a service endpoint with the service host.
      /// </summary>
      /// <param name="type"></param>
      /// <param name="address"></param>
      public void AddServiceEndpoint(Type type, string address) { }

      /// <summary>
      /// Dispose of entities.
      /// </summary>
      /// <param name="disposing"></param>
      protected virtual void Dispose(bool disposing)          //Dispose method with the parameter disposing.  TRUE causes this code to be executed the first time Dispose is called.  FALSE means the code will never be executed
      {
         // Repeated Dispose calls are no-ops. The finalizer passes false, so it never touches the
         // host, which may already have been finalized.
         if (disposing && !disposed)                              //If we're supposed to be disposing and the object hasn't already been disposed
         {
            this.disposed = true;                                //Mark the object as having been disposed before
            NamedPipeHost?.Dispose();                             //De-reference the host object in the SecurityCenterServiceHost
         }
      }

      public void Dispose()                                        //This is the actual Dispose call
      {
         Dispose(true);                                           //Call Dispose and let it know this is the first time a Dispose has been called
         GC.SuppressFinalize(this);                               //GC to skip calling the finalizer
      }
   }
}
