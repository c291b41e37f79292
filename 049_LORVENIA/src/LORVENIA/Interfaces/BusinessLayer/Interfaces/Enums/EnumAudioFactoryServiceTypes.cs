namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumAudioFactoryServiceTypes
    {
        /// <summary>
        /// Only one value, so it is the default.
        /// </summary>
        Azure,
        Mary,
    }
}
