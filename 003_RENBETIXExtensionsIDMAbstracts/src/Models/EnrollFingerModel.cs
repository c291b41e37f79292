/*
 * Carries a fingerprint enrollment record: a version, an event time with offset, a person token
 * and a fingerprint string.
 */
using System;

namespace RENBETIX.Extensions.IDM.Abstracts.Models
{
    public class EnrollFingerModel
    {
        public int Version { get; set; }

        public DateTimeOffset EreignisZeitDTO { get; set; }
        public string PersonToken { get; set; }
        public string Fingerprint { get; set; }
    }
}
