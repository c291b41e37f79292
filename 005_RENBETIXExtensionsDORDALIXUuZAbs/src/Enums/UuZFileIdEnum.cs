/*
 * Numbers the six card file segments, from the authorization segment as 0 to the event segment as
 * 5.
 */
namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums
{
    public enum UuZFileIdEnum
    {
        AuthorizationSegment = 0,
        FeedbackSegment = 1,
        ProjectSegment = 2,
        RfidSegment = 3,
        BlacklistSegment = 4,
        EventSegment = 5,
    }
}
