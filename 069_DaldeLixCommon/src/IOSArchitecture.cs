namespace DaldeLix.Common
{
    using System.Runtime.InteropServices;

    /// <summary>
    /// Used for converting Operating System Architecture into a known abstraction. Necessary for
    /// UT and to prevent chance of accidental change in behavior due to upstream platform change.
    /// </summary>
    public interface IOSArchitecture
    {
        /// <summary>
        /// Method for getting a converted OS Architecture to a previous arch.Architecture value.
        /// </summary>
        /// <returns>Enumeration directly from the System.Runtime.InteropServices.Architecture.</returns>
        Architecture GetOSArchitecture();
    }
}
