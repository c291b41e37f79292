/*
 * Same members as ProjectSegmentUuZModel, but the locking unit time and the holidays are
 * DateTimeOffset values that keep their offset.
 */
using System;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models
{
    public class ProjectSegmentUuZModelV2
    {
        public int DoorId { get; set; }

        public int[] DoorGroups { get; set; }

        public int ProjectCode { get; set; }

        public int CouplePeriod { get; set; }

        public DateTimeOffset? DateTimeOfLockingUnit { get; set; }

        public byte[] Serno { get; set; }

        public DateTimeOffset[] Holidays { get; set; }
    }
}
