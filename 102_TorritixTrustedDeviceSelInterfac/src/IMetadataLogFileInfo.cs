/*
 * Gives read-only access to one log file's name and its initial and current hash bytes.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces;

public interface IMetadataLogFileInfo 
{
    string FileInfoFilename { get; }

    byte[] CurrentHash { get; }
    byte[] InitialHash { get; }
}
