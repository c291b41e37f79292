/*
 * Decides whether a raw event at a given position is kept, applying the position, time, severity
 * and component tests in turn.
 */
using Torritix.TrustedDevice.Sel.Common.DataElements;
using Torritix.TrustedDevice.Sel.Interfaces;
using System;
namespace Torritix.TrustedDevice.Agent.Plugin.SecureEventLog
{
    internal class EventListFilter
    {
        internal int Index;
        internal DateTime Earliest = DateTime.MinValue;
        internal UInt16 ComponentId =  0xFFFF;
        internal SeverityLevel Severity = (SeverityLevel)0xFFFFFFFEU;

        internal EventListFilter(UInt16 componentId = 0xFFFF, SeverityLevel severity = (SeverityLevel)0xFFFFFFFEU,
             Int32 index = 0, DateTime earliest = default(DateTime))
        {
            if (earliest != default(DateTime))
            {
                Earliest= earliest;
            }
            ComponentId = componentId;
            Severity = severity;
            Index = index;
        }

        internal bool Include(RawEventData data, int index)
        {
            if (index < Index)
            {
                return false;
            }
            // With the default Earliest of DateTime.MinValue, no timestamp fails this test.
            if(data.Timestamp < Earliest)
            {
                return false;
            }
            // The comparison is unsigned: with Severity 3, an event of severity 5 is dropped and
            // one of 2 is kept.
            if((uint)data.Severity > (uint)Severity)
            {
                return false;
            }
            // A ComponentId of 0xFFFF matches every component, so the filter only narrows by
            // component when another id is set.
            if(ComponentId != 0xFFFF && ComponentId != data.ComponentId)
            {
                return false;
            }
            return true;
        }
    }
}
