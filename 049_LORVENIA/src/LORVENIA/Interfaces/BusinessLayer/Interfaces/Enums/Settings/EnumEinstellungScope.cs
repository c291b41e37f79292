namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums.Settings
{
    public enum EnumEinstellungScope
    {
        /// <summary>
        /// Allgemein is first, so it is the default value 0. The web app and the services name
        /// the same three scopes by the device part that shows them.
        /// </summary>
        Allgemein,
        General = Allgemein,
        ZW,
        Device = ZW,
        ZEManager = ZW,
        scope_global = ZW,
        ZK,
        DeviceController = ZK,
    }
}
