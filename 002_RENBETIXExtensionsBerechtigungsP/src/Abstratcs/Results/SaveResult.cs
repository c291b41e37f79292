/*
 * Result of a save: the document bytes, which are null when saving failed, plus validation
 * messages.
 */
using System.Collections.Generic;

namespace RENBETIX.Extensions.BerechtigungsProfil.Abstratcs.Results
{
    public class SaveResult
    {
        public SaveResult(byte[]  dokument, IEnumerable<ValidationMessage> messages)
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
