/*
 * Abstract base for event records. It holds when the event happened, the person and identmedium
 * tokens, the port event type, the card serial number, the DataHub token and URL, and a deletion
 * flag with an optional deletion time.
 */
using System;
using LORVENIA.Interfaces.HardwareLayer.Interfaces.Enums;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    public abstract class EventModel : StandardModel
    {
        public DateTimeOffset EventTime { get; set; }
        public string? PersonToken { get; set; }
        public string? IdentmediumToken { get; set; }
        public EnumPortEreignisTyp? EreignisType { get; set; }
        public string? CardSerialNumber { get; set; }
        public DateTimeOffset? DeletedTime { get; set; }
        public string? DataHubToken { get; set; }
        public string? DataHubUrl { get; set; }
        public bool IsDeleted { get; set; }
    }
}
