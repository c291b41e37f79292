using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.ServiceProcess;
using System.Xml.Serialization;
using System.Runtime.Versioning;

namespace DaldeLix.Common;

/// <summary>
/// Serialized with the root element name "Config". The class is marked Windows-only because it uses
/// ServiceStartMode from System.ServiceProcess.
/// </summary>
[XmlRoot("Config")]
[SupportedOSPlatform("windows")]
public class AgentConfigWindows : AgentConfig, IAgentConfigWindows
{
    /// <summary>
    /// The default binding hash trust list.
    /// </summary>
    [XmlIgnore]
    public static ReadOnlyCollection<string> DefaultBindingHashCollection { get; set; } =
        new(new[] { "7a33dac2903264abe7976bfc15a8b7240dbc9858d3a08b7fe3aeec2fc4081bc7" }.ToList());

    /// <summary>
    /// Defines the default log file rollover strategy to be used for process logging.
    /// </summary>
    [XmlIgnore]
    public const LogFile.RolloverScheme DefaultUserProcessLogFileScheme = LogFile.RolloverScheme.OverwriteOldest;

    /// <summary>
    /// Kept as a const so the property initializer below and other callers share one default value.
    /// </summary>
    [XmlIgnore]
    public const int DefaultNumberSecondsToWaitForUserProcessExit = 10;

    /// <summary>
    /// Has no XmlElement attribute, but as a public read/write array it is still serialized. Every
    /// constructor fills it with a copy of the defaults first.
    /// </summary>
    public virtual string[] BindingHashCollection { get; set; }

    /// <summary>
    /// Gets or sets the start mode.
    /// </summary>
    /// <value>
    /// Default is <see cref="ServiceStartMode.Automatic"/>
    /// </value>
    /// <seealso cref="https://docs.microsoft.com/en-us/dotnet/api/system.serviceprocess.servicecontroller.starttype"/>
    [XmlElement]
    public virtual ServiceStartMode? StartMode { get; set; }

    /// <summary>
    /// XmlSerializer's ShouldSerialize{Property} convention: the StartMode element is written only
    /// when a value is set.
    /// </summary>
    public virtual bool ShouldSerializeStartMode() => this.StartMode.HasValue;
    /// <summary>
    /// Gets or sets the recovery command actions.
    /// </summary>
    /// <value>
    /// Default is <see cref="FailureAction.None"/>
    /// </value>
    [XmlElement]
    public virtual FailureAction? FailureRecoveryAction { get; set; }

    /// <summary>
    /// Gets or sets a value indicating whether the service start is delayed.
    /// </summary>
    /// <value>
    ///   <c>true</c> if the service start is delayed, otherwise <c>false</c>.
    /// </value>
    /// <remarks>
    /// This configuration is applicable only when the service start type is set to <see cref="ServiceStartMode.Automatic"/>.
    /// </remarks>
    [XmlElement]
    public virtual bool DelayedStart { get; set; }

    /// <summary>
    /// Gets or sets the way the application responds when a user is in OOBE period or has chosen to exit OOBE period early.
    /// </summary>
    /// <value>
    /// Default is <see cref="OOBEAction.CompleteWork"/>. Policy will not specify it but Agent can via CLI/EFVM (Future EFVM Release)
    /// </value>
    /// <seealso cref="Common.OOBEAction"/>
    [XmlElement]
    public virtual OOBEAction OobeAction { get; set; }

    /// <summary>
    /// Gets or sets the Default OOBE Quiet Period Duration in minutes
    /// <value>
    /// Default is <see cref="60 minutes"/> for now
    /// </value>
    /// </summary>
    [XmlElement]
    public int OobeQuietPeriodDurationInMinutes { get; set; } = 60;

    /// <summary>
    /// Gets or sets how the agent determines if the end user is in the middle of a critical
    /// action so the agent must wait to run its own task(s) until the end user is finished.
    /// </summary>
    /// <remarks>
    /// Policy will not specify it but Agent can via CLI/EFVM
    /// </remarks>    
    [XmlElement]
    public QuietPeriodAction QuietPeriodAction { get; set; }

    /// <summary>
    /// Gets or sets the scheme that must be used for the user process log file rollover.
    /// </summary>
    /// <remarks>
    /// The service only honours this setting when it launches a process in a session for the first time.
    /// Subsequent log files created for the same process in the same user session will use the
    /// <see cref="LogFile.RolloverScheme.FailIfExists"/> scheme to avoid log file creation failures
    /// due to the single log file creation limitation per session.
    /// </remarks>
    /// <value>
    /// Default is <see cref="LogFile.RolloverScheme.OverwriteOldest"/>
    /// </value>
    public virtual LogFile.RolloverScheme UserProcessLogFileScheme { get; set; }

    public virtual int NumberSecondsToWaitForUserProcessExit { get; set; } = DefaultNumberSecondsToWaitForUserProcessExit;

    /// <summary>
    /// Same convention as ShouldSerializeStartMode: FailureRecoveryAction is omitted from the XML
    /// while it is null.
    /// </summary>
    public virtual bool ShouldSerializeFailureRecoveryAction() => FailureRecoveryAction.HasValue;

    /// <summary>
    /// The three size defaults are 65536 bytes (64 KiB) each.
    /// </summary>
    public virtual int BufferSize { get; set; } = 65536;

    public virtual int BufferPoolSize { get; set; } = 65536;

    public virtual int ReceivedMessageSize { get; set; } = 65536;

    public virtual Services.BindingTypeRequested DesiredBindingTypeRequested { get; set; } = Services.BindingTypeRequested.NamedPipe;

    /// <summary>
    /// When true, a binding error on the requested binding type falls back to the default rather
    /// than failing.
    /// </summary>
    public virtual bool OnBindingErrorFallbackToDefault { get; set; } = true;

    public AgentConfigWindows(string? companyName, Guid agentUniqueGuid, Guid userProcessMutexGuid)
        : base(companyName, agentUniqueGuid, userProcessMutexGuid)
    {
        // Copies the defaults into a new array, so that changing this instance's array never
        // alters the shared DefaultBindingHashCollection.
        BindingHashCollection = new string[DefaultBindingHashCollection.Count];
        DefaultBindingHashCollection.CopyTo(BindingHashCollection, 0);
    }
    
    /// <summary>
    /// Delegates with a null companyName, so the binding hash defaults are copied in one place.
    /// </summary>
    public AgentConfigWindows(Guid agentUniqueGuid, Guid userProcessMutexGuid) 
        : this(null, agentUniqueGuid, userProcessMutexGuid)
    {
        // Nothing to do here
    }

    /// <summary>
    /// XML Serialization constructor
    /// </summary>
    protected AgentConfigWindows()
    {
        // XmlSerializer calls this constructor before it reads properties, so the defaults stay in
        // place unless the XML supplies BindingHashCollection.
        BindingHashCollection = new string[DefaultBindingHashCollection.Count];
        DefaultBindingHashCollection.CopyTo(BindingHashCollection, 0);
    }
}
