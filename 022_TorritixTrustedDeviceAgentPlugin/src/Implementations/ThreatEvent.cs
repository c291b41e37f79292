namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    using Agent.Plugin.IOA.Interfaces;
    using BiosEventCapture.Records;
    using AttributeEnums = Torritix.SecurityCenter.Agent.Plugin.BiosEventCapture.AttributeEnums;
    using Sel.Interfaces;
    using System;

    /// <summary>
    /// Threat event implementation
    /// </summary>
    /// <seealso cref="IThreatEvent" />
    public class ThreatEvent : IThreatEvent
    {
        /// <summary>
        /// Gets the event's underlying data
        /// </summary>
        /// <value>
        /// The event data.
        /// </value>
        public IEventData EventData { get; }

        /// <summary>
        /// Gets Bios attribute code
        /// </summary>
        /// <value>
        /// The attribute code.
        /// </value>
        public AttributeEnums.BIOSGeneratedEventCode AttributeCode { get; }

        /// <summary>
        /// Gets value to be changed by an Bios event.
        /// </summary>
        public string UpdatedValue { get; }

        /// <summary>
        /// Gets the previous value that was present
        /// </summary>
        /// <value>
        /// The previous value
        /// </value>
        public string PreviousValue { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatEvent" /> class.
        /// </summary>
        /// <param name="eventData">The event data.</param>
        /// <param name="attributeCode">The attribute code.</param>
        /// <param name="updatedValue">The updated value.</param>
        public ThreatEvent(IEventData eventData, AttributeEnums.BIOSGeneratedEventCode attributeCode, string updatedValue)
        {
            this.EventData = eventData;
            this.AttributeCode = attributeCode;
            // The value is lowercased so that MatchesCriterion's case-sensitive comparison works
            // against lowercased criterion values.
            this.UpdatedValue = updatedValue?.ToLowerInvariant();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatEvent" /> class.
        /// </summary>
        /// <param name="eventData">The event data.</param>
        /// <exception cref="System.ArgumentNullException">eventData</exception>
        public ThreatEvent(BiosEventRecord eventData)
        {
            if (eventData == null)
            {
                throw new ArgumentNullException(nameof(eventData));
            }

            this.EventData = eventData;
            this.AttributeCode = eventData.EventCode;
            string ret;
            string prev;
            // Here ret must be non-null; a null updated value throws when lowercased, while prev
            // may be null.
            eventData.GetIoAEventData(out ret, out prev, default(bool));
            this.UpdatedValue = ret.ToLowerInvariant();
            this.PreviousValue = prev?.ToLowerInvariant();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ThreatEvent" /> class.
        /// </summary>
        /// <param name="eventData">The event data.</param>
        /// <exception cref="System.ArgumentException">Not a BiosEventRecord element - eventData</exception>
        public ThreatEvent(IEventData eventData)
        {
            // EventData is assigned before the type check, but a non-BiosEventRecord argument
            // still throws, so no instance is produced.
            this.EventData = eventData;
            if (eventData is BiosEventRecord bios)
            {
                this.AttributeCode = bios.EventCode;
                string ret;
                string prev;
                bios.GetIoAEventData(out ret, out prev, default(bool));
                this.UpdatedValue = ret.ToLowerInvariant();
                this.PreviousValue = prev?.ToLowerInvariant();
            }
            else
            {
                throw new ArgumentException(@"Not a BiosEventRecord element", nameof(eventData));
            }
        }

        /// <summary>
        /// Determines whether the instance [matches criterion] [the specified criterion].
        /// </summary>
        /// <param name="criterion">The criterion.</param>
        /// <returns>
        ///   <c>true</c> if matches; <c>false</c> otherwise
        /// </returns>
        /// <exception cref="System.ArgumentNullException">criterion</exception>
        public bool MatchesCriterion(IThreatCriterion criterion)
        {
            if (criterion == null)
            {
                throw new ArgumentNullException(nameof(criterion));
            }

            // This uses ordinal, case-sensitive equality, so it relies on both sides having been
            // lowercased already.
            return this.AttributeCode == criterion.AttributeCode && this.UpdatedValue == criterion.UpdatedValue;
        }
    }
}
