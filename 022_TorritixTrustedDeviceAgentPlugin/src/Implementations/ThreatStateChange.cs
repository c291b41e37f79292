using Torritix.TrustedDevice.Common.Enums;
using Torritix.TrustedDevice.Sel.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torritix.TrustedDevice.Agent.Plugin.IOA.Implementations
{
    public class ThreatStateChange : Interfaces.IThreatStateChange, IEquatable<ThreatStateChange>
    {
        public ThreatStateChange(string attackType, string chainIdentifier, ThreatState prevState, ThreatState currState, IEnumerable<IEventData> events)
        {
            AttackType = attackType;
            ChainIdentifier = chainIdentifier;
            PreviousState = prevState;
            CurrentState = currState;
            // The events are copied into a list once, so the counts and lookups in Equals don't
            // re-run a lazy source. A null sequence throws here.
            Events = events.ToList();
        }
        /// <summary>
        /// Attack type.
        /// </summary>
        public string AttackType { get; set; }

        /// <summary>
        /// Chain identifier for unified storyline
        /// </summary>
        public string ChainIdentifier { get; }

        /// <summary>
        /// Previous threat state
        /// </summary>
        public ThreatState PreviousState { get; }

        /// <summary>
        /// Current threat state.
        /// </summary>
        public ThreatState CurrentState { get; }

        /// <summary>
        /// Threat state changed event.
        /// </summary>
        public IEnumerable<IEventData> Events { get; }

        /// <summary>
        /// Equality check.
        /// </summary>
        /// <param name="other">Other threat state event.</param>
        /// <returns>Returns true if objects are equal otherwise false.</returns>
        public bool Equals(ThreatStateChange other)
        {
            // The object casts force a reference check, so no == overload is used.
            if ((object)this == (object)other)
            {
                return true;
            }
            if (other == null)
            {
                return false;
            }
            // With the counts equal, the one-way containment loop below compares the events as a
            // set and ignores their order.
            if (Events.Count() != other.Events.Count())
            {
                return false;
            }
            foreach (IEventData evt in Events)
            {
                if (!other.Events.Contains(evt))
                {
                    return false;
                }
            }
            return (AttackType == other.AttackType) && (ChainIdentifier == other.ChainIdentifier) && (PreviousState == other.PreviousState) && (CurrentState == other.CurrentState);
        }

        /// <summary>
        /// Equality check.
        /// </summary>
        /// <param name="obj">Object to be compared with.</param>
        /// <returns>True if equal otherwise false.</returns>
        public override bool Equals(object obj)
        {
            // Anything that is not a ThreatStateChange becomes null and so compares unequal.
            return Equals(obj as ThreatStateChange);
        }

        /// <summary>
        /// Get hash code
        /// </summary>
        public override int GetHashCode()
        {
            int hashCode = 0;
            hashCode = hashCode ^ AttackType.GetHashCode();
            hashCode = hashCode ^ ChainIdentifier.GetHashCode();
            hashCode = hashCode ^ PreviousState.GetHashCode();
            hashCode = hashCode ^ CurrentState.GetHashCode();
            if (Events != null && Events.Any())
            {
                // Distinct keeps a repeated event from cancelling itself out, since x ^ x is 0.
                // XOR also ignores order, which matches the order-free event comparison in Equals.
                foreach (IEventData evt in Events.Distinct())
                {
                    hashCode = hashCode ^ (evt == null ? 0 : evt.GetHashCode());
                }
            }
            return hashCode;
        }
    }
}
