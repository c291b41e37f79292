namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumIconCollectionTypes
    {
        /// <summary>
        /// Common is first, so it is the default value 0.
        /// </summary>
        Common,
        ZTKaro,
        ZTKaroTouch,
        ZTMobileApp,
        ZTWebApp,
        Custom
    }
}
