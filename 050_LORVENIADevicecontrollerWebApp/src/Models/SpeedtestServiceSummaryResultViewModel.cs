using System.Collections.Generic;

namespace LORVENIA.Devicecontroller.WebApp.Models
{
    /// <summary>
    /// The state of a running or finished speed test, polled by the page (Speedtest/GetResult).
    /// </summary>
    public class SpeedtestServiceSummaryResultViewModel : StandardViewModel
    {
        public bool IsCompleted { get; set; }
        public bool IsCancellationRequested { get; set; }
        public string Message { get; set; }
        public List<SpeedtestServiceResultViewModel> SpeedtestResults { get; set; } = new List<SpeedtestServiceResultViewModel>();
    }
}
