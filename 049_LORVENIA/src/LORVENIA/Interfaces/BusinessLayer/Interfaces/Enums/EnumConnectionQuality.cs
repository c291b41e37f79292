namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumConnectionQuality
    {
        /// <summary>
        /// Unknown is first, so it is the default value 0.
        /// </summary>
        Unknown,
        Disabled,
        NotConnected,
        Low,
        Medium,
        High,
        VeryHigh
    }
}
