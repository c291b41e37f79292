/*
 * Declares reading and managing configured log files. It reads information for one day or for a
 * from-to range, reads one log's content by key and date, and lists configured logs and
 * containers. It also clears containers one at a time or all together, cleans up files, and gets
 * or sets the log level per key. Setup takes an IConfigurationSection.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Linq;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring
{
    public interface ILogfileInfoReaderService
    {
        /// <summary>
        /// A single date yields a LogfileInfoModel, while the from-to overload below yields a
        /// HealthMonitorModel instead.
        /// </summary>
        LogfileInfoModel Read(DateTime date);

        HealthMonitorModel Read(DateTime from, DateTime to);

        string ReadLogfileContent(string logFileKey, DateTime date);

        ConfiguredLogfileModel[] GetConfiguredLogfiles();

        void ClearLogfileContainer(string logFileKey);

        void ClearAllLogfileContainers();

        void CleanUpLogFiles();

        void Setup(IConfigurationSection configSection);

		void SetLogLevel(EnumLogLevel logLevel, string logFileKey);

        EnumLogLevel GetLogLevel(string logFileKey);

        /// <summary>
        /// Unlike SetLogLevel, this returns a bool, so the factory reset reports whether it
        /// succeeded.
        /// </summary>
        bool SetAllLogLevelToFactoryDefault();

		IEnumerable<string> GetLogFilesContainers();

		IEnumerable<LORVENIA.Interfaces.BusinessLayer.HealthMonitoring.LogFilesElement> GetAllLogFileElement();

	}
}
