namespace DaldeLix.UX.WPF
{
  using System;
  using System.Diagnostics;
  using global::DaldeLix.Common;

  /// <summary>
  /// Builds loggers over one logging system; the owning type passed to each logger decides which
  /// manifest entry applies.
  /// </summary>
  internal sealed class FormLogCreator : IFormLogCreator, ILogFactory
  {
    private readonly ILoggingSystem _LoggingSystem;

    public FormLogCreator(ILoggingSystem loggingSystem)
    {
      Microsoft.Requires.NotNull(loggingSystem, nameof(loggingSystem));
      _LoggingSystem = loggingSystem;
    }

    /// <summary>
    /// Create an ILog object according to the subsystem. No manifest entry will be found.
    /// </summary>
    /// <param name="subSystem">sub system name.</param>
    [Obsolete("Use ILogFactory.CreateLogger")]
    public ILog Create(string subSystem)
    {
      Microsoft.Requires.NotNullOrEmpty(subSystem, " subSystem value cannot be empty or null.");
      ILog iLogger = null;
      try
      {
        // Frame 1 is the method that called Create, so its declaring type becomes the logger's
        // owner.
        var declaringType = new StackFrame(1).GetMethod().DeclaringType;
        iLogger = new Logger(_LoggingSystem, subSystem, declaringType); // new logger instance created.
      }
      catch (Exception ex)
      {
        // Only reached when the stack walk or the constructor throws; a logger with no owning type
        // is built so the caller still gets one.
        iLogger ??= new Logger(_LoggingSystem, subSystem, null);
        iLogger.Error(ex, "Failed to create manifest file");
      }

      return iLogger;
    }

    /// <summary>
    /// Create an ILog object according to the subsystem.
    /// Load the manifest to try to apply its settings to the logger. If that fails, do not apply the manifest settings.
    /// </summary>
    /// <param name="subSystem">sub system name.</param>
    /// <param name="manfiestType">the type of the derived manifest being used.</param>
    [Obsolete("Use ILogFactory.CreateLogger")]
    public ILog Create(string subSystem, Type manfiestType)
    {
      Microsoft.Requires.NotNullOrEmpty(subSystem, " subSystem value cannot be empty or null.");
      // The type is required non-null here, so the stack-frame fallback below takes effect only if
      // Requires lets a null through.
      Microsoft.Requires.NotNull(manfiestType, nameof(manfiestType));
      ILog iLogger = null;
      try
      {
        // If a derived manifest type wasn't sent in, fallback to the caller's type.
        manfiestType ??= new StackFrame(1).GetMethod().DeclaringType;
        iLogger = new Logger(_LoggingSystem, subSystem, manfiestType); // new logger instance created.
      }
      catch (Exception ex)
      {
        iLogger ??= new Logger(_LoggingSystem, subSystem, null);
        iLogger.Error(ex, "Failed to create manifest file");
      }

      return iLogger;
    }

    /// <summary>
    /// Creates ILog with the given name.
    /// </summary>
    /// <param name="subSystemName">Name of the logger.</param>
    /// <param name="owningType">The owning type for the iLogger</param>
    ///<returns>ILog</returns>
    public ILog CreateLogger(string subSystemName, Type owningType)
    {
      // A null owning type is allowed here and is replaced by the calling method's declaring type.
      Microsoft.Requires.NotNullOrEmpty(subSystemName, " subSystemName value cannot be empty or null.");
      ILog iLogger = null;
      try
      {
        // Used as a fallback if one wasn't explicitly sent.
        owningType ??= new StackFrame(1).GetMethod().DeclaringType;
      }
      catch (Exception)
      {
        // When the caller's type cannot be found, a logger without an owner is built and the
        // warning goes through it.
        iLogger = new Logger(_LoggingSystem, subSystemName, null);
        iLogger.Warning("Could not retrieve type for logger \"" + subSystemName + "\". No matching manifest entry will exist.");
      }

      // Skipped when the catch above already built the ownerless logger.
      iLogger ??= new Logger(_LoggingSystem, subSystemName, owningType);

      return iLogger;
    }
  }
}
