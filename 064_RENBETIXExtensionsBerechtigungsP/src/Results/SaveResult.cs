/*
 * Pairs the saved document bytes with the validation messages from saving; only code in the same
 * assembly can create it.
 */
using System.Collections.Generic;

namespace RENBETIX.Extensions.BerechtigungsProfil.Results
{
    public class SaveResult
    {
        internal SaveResult(byte[] dokument, IEnumerable<ValidationMessage> messages)
        {
            Dokument = dokument;
            Messages = messages;
        }

        public byte[] Dokument { get; private set; }
        /// <summary>
        /// An empty array still counts as success; only null means failure.
        /// </summary>
        public bool IsSuccess => Dokument != null;
        public IEnumerable<ValidationMessage> Messages { get; private set; }
    }
}
