namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumRegisterDeviceState
    {
        /// <summary>
        /// Local is first, so it is the default value 0.
        /// </summary>
        Local,
        IDM,
        TService
    }
}
