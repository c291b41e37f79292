namespace DaldeLix.Plugin.DeviceManager.Interfaces
{
    /// <summary>
    /// A unique identifier for a given machine.
    /// </summary>
    public interface IUniqueIdentifier
    {
        /// <summary>
        /// Refreshes the identifier.
        /// </summary>
        void Refresh();

        /// <summary>
        /// Obtains a <see cref="string"/> represention of this object.
        /// </summary>
        /// <returns>The string representation of this object.</returns>
        string ToString();
    }
}
