namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    using System;

    /// <summary>
    /// A set of validations performed on the device.
    /// </summary>
    [Flags]
    public enum DeviceValidations
    {
        None = 0,

        /// <summary>
        /// The Service Tag for this device is found in Torritix OE.
        /// </summary>
        ServiceTagFound = 0b00000001,

        /// <summary>
        /// The EK Public Key exists for this device in Torritix OE.
        /// </summary>
        EkPublicKeyMatch = 0b00000010,

        /// <summary>
        /// The ActivateCredential blob was correctly decrypted by the TPM.
        /// </summary>
        TpmActivateCredential = 0b00000100,

        /// <summary>
        /// The TPM Manufacturer matches the one stored for this device in Torritix OE.
        /// </summary>
        TpmVendorMatch = 0b00001000,

        /// <summary>
        /// The EK ECC certificate matches the one stored for this device in Torritix OE.
        /// </summary>
        EkEccCertMatch = 0b00010000,

        /// <summary>
        /// The EK RSA certificate matches the one stored for this device in Torritix OE.
        /// </summary>
        EkRsaCertMatch = 0b00100000,

        /// <summary>
        /// This is the Device's initial registration.
        /// </summary>
        InitialRegistration = 0b01000000,

        /// <summary>
        /// The EK on this Device matches a previous registration in Torritix OE.
        /// </summary>
        EkMatchesPreviousRegistration = 0b10000000,

        /// <summary>
        /// Device EK RSA certificate missing.
        /// </summary>
        EkRsaCertMissing = 0b00000001_00000000,

        Certificate_TenantId = 0b00000010_00000000,

        Certificate_RSA = 0b00000100_00000000,

        /// <summary>
        /// The agent's installer, the global policy, the device manager and the event processor of this device
        /// are known to the server (the secured component verification needs all four).
        /// </summary>
        AppInstallerVerified = 0b00001000_00000000,
        GlobalPolicyInstalled = 0b00010000_00000000,
        DeviceManagerInstalled = 0b00100000_00000000,
        EventProcessorInstalled = 0b01000000_00000000,
    }
}
