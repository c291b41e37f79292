namespace DaldeLix.Common
{
    using System.ServiceProcess;

    /// <summary>
    /// Windows-only settings for running the agent as a service.
    /// </summary>
    public interface IAgentConfigWindows : IAgentConfig
    {
        /// <summary>
        /// Start attribute, <seealso cref="ServiceStartMode"/>
        /// </summary>
        ServiceStartMode? StartMode { get; set; }
       
        /// <summary>
        /// True to delay the automatic startup of this service.
        /// </summary>
        bool DelayedStart { get; set; }

        /// <summary>
        /// Failure recovery action.
        /// </summary>
        FailureAction? FailureRecoveryAction { get; set; }

        /// <summary>
        /// Number of seconds to wait for the UserProcess to exit on its own prior to killing.
        /// </summary>
        int NumberSecondsToWaitForUserProcessExit { get; set; }

        /// <summary>
        /// The log file scheme to use for user process.
        /// </summary>
        LogFile.RolloverScheme UserProcessLogFileScheme { get; }

        /// <summary>
        /// String array representing the Windows Binding Order and Priority.
        /// Values specified here are yet to be defined in the code base.
        /// NIC         - Wired NIC driver
        /// WRLS        - Wireless driver
        /// CVPN        - Cisco VPN driver
        /// JPVPN       - Juniper VPN driver
        /// Mobile      - Mobile broadband driver for LTE/WWAN
        /// PANGPS      - Palo Alto VPN driver
        /// </summary>
        string[] BindingHashCollection { get; set; }

        /// <summary>
        /// OOBE Action to perform if OOBE has not completed
        /// </summary>
        OOBEAction OobeAction { get; set; }
        /// <summary>
        /// Action to take during quiet period
        /// </summary>
        QuietPeriodAction QuietPeriodAction { get; set; }
        /// <summary>
        /// Specifies length of OOBE quiet period in minutes
        /// </summary>
        int OobeQuietPeriodDurationInMinutes { get; set; }

        /// <summary>
        /// Sizes of the agent/user process channel: buffer, buffer pool and largest message, in bytes.
        /// </summary>
        int BufferSize { get; set; }
        int BufferPoolSize { get; set; }
        int ReceivedMessageSize { get; set; }

        /// <summary>
        /// The binding of the agent/user process channel, and whether a failure to create it falls back to the
        /// default binding.
        /// </summary>
        Services.BindingTypeRequested DesiredBindingTypeRequested { get; set; }
        bool OnBindingErrorFallbackToDefault { get; set; }
    }
}
