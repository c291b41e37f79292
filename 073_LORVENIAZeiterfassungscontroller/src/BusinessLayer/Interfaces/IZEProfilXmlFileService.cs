namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;

/// <summary>
/// Interface for zeprofil xml file service
/// </summary>
public interface IZEProfilXmlFileService
{
    /// <summary>
    /// Reads zeprofile.xml and returns file content.
    /// </summary>
    /// <returns>ZEProfilXml file content.</returns>
    byte[] ReadFile();

    /// <summary>
    /// Writes the zeprofile.xml file.
    /// </summary>
    /// <param name="fileContent">ZeProfilXml contnt.</param>
    void WriteFile(byte[] fileContent);

    /// <summary>
    /// Deletes a file.
    /// </summary>
    void DeleteFile();

    /// <summary>
    /// Reads zeprofile.xml factory default file and returns file content.
    /// </summary>
    /// <returns>ZEProfilXml file content.</returns>
    byte[] ReadFactoryDefaultFile();

    /// <summary>
    /// Reads a boolean valie, whetger the file is XML exists.
    /// </summary>
    /// <returns></returns>
    bool ExistsFile();
}
