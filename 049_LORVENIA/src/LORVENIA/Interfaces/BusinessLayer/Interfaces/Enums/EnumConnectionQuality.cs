namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumConnectionQuality
    {
        /// <summary>
        /// Unknown is first, so it is the default value 0. The other names that the services
        /// report stand for the same values.
        /// </summary>
        Unknown,
        Disabled,
        NoSignal = Disabled,
        NotConnected,
        Down = NotConnected,
        Low,
        Medium,
        High,
        Good = High,
        VeryHigh,
        Excellent = VeryHigh,
    }
}
