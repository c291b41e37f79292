/*
 * Holds fixed limits for door, key, project and group identifiers, key generations, couple
 * periods, holiday list length and validity end dates, plus hex-string identifiers for the
 * application and the segment headers. Every limit is a get-only static property that returns a
 * literal or an initialised value, so its reads never change. The three identifier strings at the
 * end are plain public static fields, so any code can reassign them at run time. The class itself
 * checks no value against these bounds.
 */
using System;

namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Globales
{
    public static class GlobalUuZConsts
    {
        public static int MaxCountDoorIds
        {
            get
            {
                return 16;
            }
        }

        public static int DoorIdMinValue
        {
            get
            {
                return 0;
            }
        }

        public static int DoorIdMaxValue
        {
            get
            {
                return 16383;
            }
        }

        public static int KeyIdMinValue
        {
            get
            {
                return 0;
            }
        }

        public static int KeyIdMaxValue
        {
            get
            {
                return 16383;
            }
        }

        public static int KeyGenerationMinValue
        {
            get
            {
                return 0;
            }
        }

        public static int KeyGenerationMaxValue
        {
            get
            {
                return 255;
            }
        }

        public static int ProjectCodeMinValue
        {
            get
            {
                return 0;
            }
        }

        public static int ProjectCodeMaxValue
        {
            get
            {
                return 16383;
            }
        }

        public static int MaxCountGoupIds
        {
            get
            {
                return 256;
            }
        }

        public static int GroupIdMinValue
        {
            get
            {
                return 0;
            }
        }

        public static int GroupIdMaxValue
        {
            get
            {
                return 254;
            }
        }

        /// <summary>
        /// The couple period range starts at 1, so a period of 0 falls below it.
        /// </summary>
        public static int CouplePeriodMinValue
        {
            get
            {
                return 1;
            }
        }

        public static int CouplePeriodMaxValue
        {
            get
            {
                return 15;
            }
        }

        public static int HolidaysListMaxLength
        {
            get
            {
                return 16;
            }
        }

        /// <summary>
        /// A minimum length of 0 allows an empty holiday list.
        /// </summary>
        public static int HolidaysListMinLength
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Both validity bounds are built from UTC DateTime values, so their offset is zero, and
        /// each one is created once when the type is initialised.
        /// </summary>
        public static DateTimeOffset ValidityEndMinvalue
        {
            get;
        } = new DateTimeOffset(new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc));

        public static DateTimeOffset ValidityEndMaxvalue
        {
            get;
        } = new DateTimeOffset(new DateTime(2106, 1, 1, 0, 0, 0, DateTimeKind.Utc));


        /// <summary>
        /// These identifiers are kept as hex strings, while the obsolete MifareDesfireUuZConsts
        /// holds byte-array fields with the same names.
        /// </summary>
        public static string ApplicationId = "7317F5";
        public static string AuthSegmentHeader = "841C";
        public static string ProjectSegmentHeader = "A26A";

    }
}
