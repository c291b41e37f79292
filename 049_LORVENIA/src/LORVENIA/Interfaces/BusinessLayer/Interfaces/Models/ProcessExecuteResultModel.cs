using RENBETIX.Extensions.ClientCore.Abstracts;
using System.Collections.Generic;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    /// <summary>Model class for the result of a process execution</summary>
    public class ProcessExecuteResultModel
    {
        /// <summary>Process do timeout</summary>
        public bool TimedOut { get; set; }

        /// <summary>Exit code</summary>
        public int ExitCode { get; set; } = -100;

        /// <summary>Outputs</summary>
        public List<string> Outputs { get; } = new List<string>();

        /// <summary>Errors</summary>
        public List<string> Errors { get; } = new List<string>();
    }
}
