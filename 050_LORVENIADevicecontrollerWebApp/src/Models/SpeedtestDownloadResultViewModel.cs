/*
 * Holds the outcome of one download measurement: completion and success flags, a message, the URL,
 * and nullable duration, size and speed.
 */
using System;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The download measurement of one DataHub.
    /// </summary>
    public class SpeedtestDownloadResultViewModel
    {
        public bool IsSucceeded { get; set; }
        public bool IsCompleted { get; set; }
        public string Message { get; set; }
        public string Url { get; set; }
        public TimeSpan? Duration { get; set; }
        public int? SizeBytes { get; set; }
        /// <summary>
        /// Megabits per second; it stays null while no speed is set.
        /// </summary>
        public double? SpeedMegabitPerSecond { get; set; }
    }
}
