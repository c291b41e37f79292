/*
 * Records the last firmware update run: when it ran, whether it succeeded, flags for a pending or
 * sent final message, and the version expected afterwards.
 */
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models.FirmwareUpdate
{
    public class FirmwareUpdateStateModel : StandardModel
    {
        public DateTimeOffset LastExecute { get; set; }
        public bool Success { get; set; }
        public bool FinalMessagePending { get; set; }
        public bool FinalMessageSent { get; set; }
        public string ExpectedVersion { get; set; }
    }
}
