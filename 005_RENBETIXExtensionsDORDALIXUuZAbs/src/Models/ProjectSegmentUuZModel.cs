/*
 * Obsolete project segment for one door, holding its id, groups, project code, couple period,
 * locking unit time, serial bytes and holiday dates.
 */
using System;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models
{
    [Obsolete]
    public class ProjectSegmentUuZModel
    {
        public int DoorId { get; set; }

        public int[] DoorGroups { get; set; }

        public int ProjectCode { get; set; }

        public int CouplePeriod { get; set; }

        public DateTime? DateTimeOfLockingUnit { get; set; }

        public byte[] Serno { get; set; }

        public DateTime[] Holidays { get; set; }
    }
}
