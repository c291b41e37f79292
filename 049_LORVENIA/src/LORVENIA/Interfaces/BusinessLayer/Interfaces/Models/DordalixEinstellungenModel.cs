/*
 * Holds Dordalix card settings on top of StandardModel: the write type, the validity type with an
 * optional duration, a write retry count and a nullable HasChanges flag.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;
using System;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Models
{
    public class DordalixEinstellungenModel : StandardModel
    {
        public EnumDordalixCardWriteTypes CardWriteType { get; set; }
        public EnumDordalixCardValidityType ValidityType { get; set; }
        public TimeSpan? ValidityDuration { get; set; }
        public int WriteRetryCount { get; set; }
        public bool? HasChanges { get; set; }
    }
}
