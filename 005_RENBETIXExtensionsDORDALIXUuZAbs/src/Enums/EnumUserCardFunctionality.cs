namespace RENBETIX.Extensions.DORDALIX.UuZ.Abstracts.Enums
{
    public enum EnumUserCardFunctionality
    {
        UserKey = 0,
        Toggle = 1,
        BatterieChange = 2,
        Dissassembly = 3,
        ServiceKey = 4,
        Whitelist = 5,
        // The write types of the device's card-writing settings.
        Booking = 6,
        MagicBits = 7,
    }
}
