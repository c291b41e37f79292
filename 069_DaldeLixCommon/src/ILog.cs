namespace DaldeLix.Common
{
    using System;

    /// <summary>
    /// Log object interface. Defines all logging methods.
    /// </summary>
    public interface ILog
    {
        #region Properties

        /// <summary>
        /// <see cref="SubSystem"/></summary>
        string SubSystem { get; }

        /// <summary>
        /// DEPRECATED: This property is part of a deprecated LORVENIA logging system.
        /// </summary>
        [Obsolete("This property is part of a deprecated LORVENIA logging system.")]
        string SubSystemTruncated { get; }

        /// <summary>
        /// DEPRECATED: This property is part of a deprecated LORVENIA logging system.
        /// </summary>
        [Obsolete("This property is part of a deprecated LORVENIA logging system.")]
        LogMsgType Verbosity { get; set; }

        /// <summary>
        /// Returns the 'highest' active verbosity setting of the logging subsystem.
        /// Messages written with verbosities higher than this available will never be written.
        /// </summary>
        LogMsgType HighestVerbosity { get; }

        #endregion

        #region Functions

        /// <summary>
        /// DEPRECATED: This method is part of a deprecated LORVENIA logging system.
        /// </summary>
        [Obsolete("This method is part of a deprecated LORVENIA logging system.")]
        void WriteLogHeader();

        /// <summary>
        /// Writes an entry into the log specific to the log type passed.
        /// </summary>
        /// <param name="msgType">The type of log entry.</param>
        /// <param name="msg">The message to be written.</param>
        void Write(LogMsgType msgType, string msg);

        /// <summary>
        /// Write an exception into the log file.
        /// </summary>
        /// <param name="msgType">The message type.</param>
        /// <param name="exception">The exception to write.</param>
        /// <param name="msg">The message.</param>
        void Write(LogMsgType msgType, Exception exception, string msg = null);

        /// <summary>
        /// Writes an entry into the log specific to the log type passed.
        /// This one takes an object array of args in case the message has items
        /// that need to be formatted into the debug string such as "{0}".  In 
        /// this case the value of arg[0] would be formatted into the message.
        /// </summary>
        /// <param name="msgType">The type of log entry.</param>
        /// <param name="format">The message format to be written.</param>
        /// <param name="args">The message arguments.</param>
        void Write(LogMsgType msgType, string format, params object[] args);
        #endregion

        #region Dump Functions

        /// <summary>
        /// Write to log file for Dump category.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        void Dump(string msg);

        /// <summary>
        /// Write exception message to log file for Dump category.
        /// If the message is provided, that message will be logged instead of exception.Message.
        /// </summary>
        /// <param name="ex">The exception to log.</param>
        /// <param name="msg">The message to log or null to log exception message.</param>
        void Dump(Exception ex, string msg = null);

        /// <summary>
        /// Write formatted message to log file for Dump category.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">The message arguments.</param>
        void Dump(string format, params object[] args);
        #endregion

        #region Verbose Functions

        /// <summary>
        /// Write to log file for Verbose category.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        void Verbose(string msg);

        /// <summary>
        /// Write exception message to log file for Verbose category.
        /// If the message is provided, that message will be logged instead of exception.Message.
        /// </summary>
        /// <param name="ex">The exception to log.</param>
        /// <param name="msg">The message to log or null to log exception message.</param>
        void Verbose(Exception ex, string msg = null);

        /// <summary>
        /// Write formatted message to log file for Verbose category.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">The message arguments.</param>
        void Verbose(string format, params object[] args);
        #endregion

        #region Info Functions
        /// <summary>
        /// Write to log file for Info category.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        void Info(string msg);
        /// <summary>
        /// Write exception message to log file for Info category.
        /// </summary>
        /// <param name="ex">The exception to log.</param>
        void Info(Exception ex, string msg = null);

        /// <summary>
        /// Write formatted message to log file for Info category.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">The message arguments.</param>
        void Info(string format, params object[] args);
        #endregion

        #region Warning Functions
        /// <summary>
        /// Write to log file for Warning category.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        void Warning(string msg);

        /// <summary>
        /// Write exception message to log file for Warning category.
        /// </summary>
        /// <param name="ex">The exception to log.</param>
        void Warning(Exception ex, string msg = null);

        /// <summary>
        /// Write formatted message to log file for Warning category.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">The message arguments.</param>
        void Warning(string format, params object[] args);
        #endregion

        #region Error Functions

        /// <summary>
        /// Write to log file for Error category.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        /// <returns>Returns false.</returns>
        bool Error(string msg);

        /// <summary>
        /// Write exception message to log file for Error category.
        /// </summary>
        /// <param name="ex">The exception to log.</param>
        void Error(Exception ex, string msg = null);

        /// <summary>
        /// Write formatted message to log file for Warning category.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">The message arguments.</param>
        /// <returns>Returns false.</returns>
        bool Error(string format, params object[] args);
        #endregion

        #region Fatal Functions
        /// <summary>
        /// Write to log file for Fatal category.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        void Fatal(string msg);

        /// <summary>
        /// Write exception message to log file for Fatal category.
        /// </summary>
        /// <param name="ex">The exception to log.</param>
        void Fatal(Exception ex, string msg = null);

        /// <summary>
        /// Write formatted message to log file for Fatal category.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">The message arguments.</param>
        void Fatal(string format, params object[] args);
        #endregion

        #region Trace Functions
        /// <summary>
        /// Write to log file for Trace category.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        void Trace(string msg);

        /// <summary>
        /// Write exception message to log file for Trace category.
        /// </summary>
        /// <param name="ex">The exception to log.</param>
        void Trace(Exception ex, string msg = null);

        /// <summary>
        /// Write formatted message to log file for Trace category.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">The message arguments.</param>
        void Trace(string format, params object[] args);
        #endregion

        #region Debug Functions
        /// <summary>
        /// Write to log file for Debug category.
        /// </summary>
        /// <param name="msg">The message to log.</param>
        void Debug(string msg);

        /// <summary>
        /// Write exception message to log file for Debug category.
        /// </summary>
        /// <param name="ex">The exception to log.</param>
        void Debug(Exception ex, string msg = null);

        /// <summary>
        /// Write formatted message to log file for Debug category.
        /// </summary>
        /// <param name="format">The message format.</param>
        /// <param name="args">The message arguments.</param>
        void Debug(string format, params object[] args);
        #endregion
    }
}
