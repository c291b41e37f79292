/*
 * Successor of AuthorizationSegmentUuZModel with the same members, except that ValidyEnd is a
 * DateTimeOffset, so the end time carries its UTC offset.
 */
using System;

using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models
{
    public class AuthorizationSegmentUuZModelV2
    {
        public int DoorElements { get; set; }

        public int[] DoorIds { get; set; }

        public int[] DoorGroups { get; set; }



        public int KeyGeneration { get; set; }

        public string KeyID { get; set; }

        public int ProjectCode { get; set; }



        /// <summary>
        /// The _1 and _2 groups are two independent sets of the same shape, each a day mask with
        /// from and to time strings.
        /// </summary>
        public EnumDayMask DayMask_1 { get; set; }

        public string ZeitVon_1 { get; set; }

        public string ZeitBis_1 { get; set; }



        public EnumDayMask DayMask_2 { get; set; }

        public string ZeitVon_2 { get; set; }

        public string ZeitBis_2 { get; set; }



        public DateTimeOffset ValidyEnd { get; set; }

        public bool AlwaysValid { get; set; }


        public EnumUserCardFunctionality Functionality { get; set; }

    }
}
