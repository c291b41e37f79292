namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumAudioFactoryServiceTypes
    {
        /// <summary>
        /// Only one value, so it is the default.
        /// </summary>
        Azure,
        // The name the audio file service asks for; the factory builds the one speech service.
        Mary = Azure,
    }
}
