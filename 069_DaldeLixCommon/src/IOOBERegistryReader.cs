namespace DaldeLix.Common
{
    /// <summary>
    /// Used for reading the Windows image state from the registry. Necessary for
    /// UT and to prevent chance of accidental change in behavior due to upstream platform change.
    /// </summary>
    public interface IOOBERegistryReader
    {
        /// <summary>
        /// Reads the RegistryKey HKLM\SYSTEM\Setup and the value at WindowsImageState.
        /// </summary>
        /// <returns>Windows image state or unknown.</returns>
        string ReadWindowsImageState();
    }
}
