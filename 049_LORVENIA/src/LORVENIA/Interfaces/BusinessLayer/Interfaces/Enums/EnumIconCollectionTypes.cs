namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumIconCollectionTypes
    {
        /// <summary>
        /// Common is first, so it is the default value 0. The collection is stored as text, so a
        /// second name of a value comes right after it and the first name is the one written.
        /// </summary>
        Common,
        ZTKaro,
        FontAwesome = ZTKaro,
        ZTKaroTouch,
        FeatherIcon = ZTKaroTouch,
        ZTMobileApp,
        ZTWebApp,
        Custom,
        HardwarePlatformKeypadII,
        HardwarePlatformKeypadIII,
        HardwarePlatformBicII,
        HardwarePlatformBicIII,
    }
}
