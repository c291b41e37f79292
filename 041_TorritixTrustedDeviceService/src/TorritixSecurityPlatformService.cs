using System;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.Versioning;
using DaldeLix.Agent;
using DaldeLix.Common;
using Torritix.Client.TrustedDevice.Service.Utility;
using Torritix.TrustedDevice.Common.Interfaces;

namespace Torritix.TrustedDevice.Service
{
    #region AgentService

    /// <summary>
    ///     TrustedDevice Agent Service
    /// </summary>
    public class TorritixSecurityPlatformService : AgentService
    {

        private readonly IPathIntegrityImplementation _pathIntegrityImplementation;
        
        #region Construction & Initialization

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="lorveniaAgentConfig">AgentConfig</param>
        /// <exception cref="ArgumentNullException">argument is null</exception>
        public TorritixSecurityPlatformService(AgentConfig lorveniaAgentConfig, IPathIntegrityImplementation pathIntegrityImplementation)
            : base(lorveniaAgentConfig)
        {
            // Checked before InitializeComponent, so a missing dependency fails construction
            // before the service name is set.
            _pathIntegrityImplementation = pathIntegrityImplementation ?? throw new ArgumentNullException(nameof(pathIntegrityImplementation));
            InitializeComponent();

            // Prior to instantiating the eventing service we want to suppress "Lorvenia Agent" log entries from being added in Event Log.
            // This is achieved by disabling the AutoLog boolean flag.
            AutoLog = false;
        }

        /// <summary>
        ///     Validates Path Integrity of current executed Installer
        /// </summary>
        public bool ValidateInstallerPathsIntegrity()
        {
            var location = Assembly.GetExecutingAssembly().Location;
            // The installer path is the folder holding the running assembly, not the process
            // working directory.
            var installerPath = _pathIntegrityImplementation.GetPathDirectoryName(location);
            return _pathIntegrityImplementation.ValidateCorrectInstallerPathIntegrity(installerPath);
        }

        public bool ValidatePathsIntegrity()
        { 
            // Stays true when the list is empty, or when every path was either created or passed
            // validation.
            var result = true;
            foreach (var toplPath in _pathIntegrityImplementation.TopLevelPathList)
            {
                if (!_pathIntegrityImplementation.PathExists(toplPath))
                {
                    // A directory created here is not validated afterwards and never sets the
                    // result to false.
                    _pathIntegrityImplementation.CreateDirectoryWithDesiredAcls(toplPath);
                }
                else
                {
                    // An existing path that fails validation ends the loop, so entries after it in
                    // the list are neither checked nor created.
                    if (!_pathIntegrityImplementation.ValidateCorrectPathIntegrity(toplPath, false))
                    {
                        result = false;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        ///     Examines unexpected paths
        /// </summary>
        public void ExamineUnexpectedPaths()
        {
            _pathIntegrityImplementation.CheckUnexpectedPath(_pathIntegrityImplementation.TopLevelPathList);
        }

        /// <inheritdoc/>
        protected override void OnStart(string[] args)
        {
            // The base start runs first, so the recovery action is set only if it returns without
            // throwing.
            base.OnStart(args);

            // Program is running as service
            NativeMethods.SetServiceRecoveryAction(null);
        }

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True to release both managed and unmanaged resources; False to release only unmanaged resources</param>
        protected override void Dispose(bool disposing)
        {
            // Managed resources are released only when disposing is true, not on the finalizer
            // path.
            if (disposing && (components != null)) 
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        ///     Initializes the LORVENIA component
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            // Specify Identity of the Agent Service
            ServiceName = "TorritixTrustedDevice";
        }

        #endregion

        #region Members

        // Required Designer variable.
        private IContainer components;

        #endregion
    }
    #endregion
}
