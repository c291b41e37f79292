/*
 * Data shapes for health monitoring: HealthMonitorModel maps timestamps to per-log-file counters
 * held in LogfileInfoModel, while LoggerInfoModel separately pairs a logger name with its level as
 * text. Each is a settable holder with an empty constructor, so nothing is filled or validated
 * here.
 */
using System;
using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.HealthMonitoring
{
    public class HealthMonitorModel
    {
        /// <summary>
        /// ctor
        /// </summary>
        public HealthMonitorModel() 
        {
        }

        /// <summary>
        /// OnDestruction
        /// </summary>
        ~HealthMonitorModel() { }
    
        /// <summary>
        /// Null until set. Keys are DateTime values, so one dictionary cannot hold two entries for
        /// the same timestamp.
        /// </summary>
        public IDictionary<DateTime, LogfileInfoModel> LoggerInfo { get; set; }
    }

    public class LogfileInfoModel
    {
        /// <summary>
        /// ctor
        /// </summary>
        public LogfileInfoModel() 
        {
        }

        /// <summary>
        /// OnDestruction
        /// </summary>
        ~LogfileInfoModel() { }

        /// <summary>
        /// All counters start at zero, and nothing here keeps them non-negative.
        /// </summary>
        public int Errors { get; set; }
        public int Warnings { get; set; }
        public int Infos { get; set; }
        public int Debugs { get; set; }
        public int Fatals { get; set; }
    }

    public class LoggerInfoModel
    {
        private string _Name;
        private string _Level;

        /// <summary>
        /// ctor
        /// </summary>
        public LoggerInfoModel() 
        {
        }

        /// <summary>
        /// OnDestruction
        /// </summary>
        ~LoggerInfoModel() { }
    
        public string Name { get => _Name; set => _Name = value; }
        public string Level { get => _Level; set => _Level = value; }
    }
}
