namespace Torritix.TrustedDevice.Sel.Interfaces;

/// <summary>
///   Interface for any data being passed through IOCTL to the driver that needs to be serializable
/// </summary>
public interface IDriverInterfaceObject
{
    /// <summary>
    ///   Gets the object data as byte array.
    /// </summary>
    byte[] GetBytes();

    /// <summary>
    ///   Gets the actual length of the object's data.
    /// </summary>
    int GetBytesLength();
}
