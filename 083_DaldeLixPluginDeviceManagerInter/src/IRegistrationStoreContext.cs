namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    /// <summary>
    /// Interface for implementations of Registration Store context.
    /// </summary>
    public interface IRegistrationStoreContext
    {
        /// <summary>
        /// Gets the priority of this registration store context.
        /// </summary>
        int Priority { get; }
    }
}
