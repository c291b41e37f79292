using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>
    /// Result of the speedtest service summary.
    /// </summary>
	public class SpeedtestServiceSummaryResultModel
	{

        /// <summary>Gets true if the process is completed.</summary>
        public bool IsCompleted { get; set; }

        /// <summary>Gets true if the process is canceled.</summary>
        public bool IsCancellationRequested { get; set; }

        /// <summary> Gets the result message of the speedtest.</summary>
        public string Message { get; set; }

        /// <summary>Gets or sets the speedtest results of all services.</summary>
        public List<SpeedtestServiceResultModel> SpeedtestResults { get; set; }
    }
}
