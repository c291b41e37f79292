namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    /// <summary>
    /// Base for a response in the <see cref="RegistrationResponse"/> that informs if device registration was successful or not.
    /// </summary>
    public interface IRegistrationResponse
    {
        /// <summary>
        /// Gets the server URL.
        /// </summary>
        string Server { get; }
    }
}
