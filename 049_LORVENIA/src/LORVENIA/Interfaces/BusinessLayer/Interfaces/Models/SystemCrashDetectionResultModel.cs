namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model for crash detection result at system boot</summary>
    public class SystemCrashDetectionResultModel
    {

        /// <summary>Get/Set whether the shutdown is systemreport is enabled by ini parameters</summary>
        public bool SendSystemreport { get; set;    } = true;

        /// <summary>True if an invalid shutdown is detected</summary>
        public bool IsShutdownDetected { get; set; }

        /// <summary>Description with error information</summary>
        public string Description { get; set; }
    }
}
