namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    /// <summary>
    /// A unique identifier on ICW.
    /// This is only for identifier generation, not for identifier usage.
    /// </summary>
    public interface IDurableUniqueIdentifier
    {
        /// <summary>
        /// Provide the criteria for the identifier being a <see cref="IUniqueIdentifier"/>.
        /// </summary>
        /// <returns>Identification Critera.</returns>
        string InputCriteria();
    }
}
