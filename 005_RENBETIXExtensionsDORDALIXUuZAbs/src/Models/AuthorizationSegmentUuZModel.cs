/*
 * Obsolete authorization segment holding door ids and groups, key and project data, two day-mask
 * time windows, a validity end and the card functionality.
 */
using System;

using RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Models
{
    [Obsolete]
    public class AuthorizationSegmentUuZModel
    {
        public int DoorElements { get; set; }

        public int[] DoorIds { get; set; }

        public int[] DoorGroups { get; set; }



        public int KeyGeneration { get; set; }

        public string KeyID { get; set; }

        public int ProjectCode { get; set; }



        /// <summary>
        /// Day masks combine flags, so a window for Monday and Friday holds 1 | 16 = 17, and its
        /// times are kept as strings.
        /// </summary>
        public EnumDayMask DayMask_1 { get; set; }

        public string ZeitVon_1 { get; set; }

        public string ZeitBis_1 { get; set; }



        public EnumDayMask DayMask_2 { get; set; }

        public string ZeitVon_2 { get; set; }

        public string ZeitBis_2 { get; set; }



        public DateTime ValidyEnd { get; set; }

        public bool AlwaysValid { get; set; }


        public EnumUserCardFunctionality Functionality { get; set; }

    }
}
