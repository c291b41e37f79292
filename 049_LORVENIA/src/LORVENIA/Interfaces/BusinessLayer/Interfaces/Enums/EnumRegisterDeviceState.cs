namespace LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums
{
    public enum EnumRegisterDeviceState
    {
        /// <summary>
        /// Local is first, so it is the default value 0: the device is not registered.
        /// </summary>
        Local,
        NotRegistered = Local,
        None = Local,
        No = Local,
        NotVerified = Local,
        /// <summary>
        /// Registered at the identity management (TLS registration).
        /// </summary>
        IDM,
        Registered = IDM,
        TLS = IDM,
        RegisterDeviceStateRegisteredInIdm = IDM,
        IdmUriEntered = IDM,
        ApiKeyValidated = IDM,
        Ok = IDM,
        /// <summary>
        /// Registered directly at a TService data hub.
        /// </summary>
        TService,
        RegisteredForTService = TService,
        Direct = TService,
        DirectDataHubSecretEntered = TService,
        Verified = TService,
        Secondary = TService,
        RegisterDevice = TService,
        Service = TService,
    }
}
