namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumDisplayBrightness
    {
        /// <summary>
        /// Off is first, so it is the default value 0.
        /// </summary>
        Off,
        Low,
        Medium,
        High,
    }
}
