/*
 * Declares system image queries: run the patches, list patches and certificates, read the patch
 * level, and ask whether a given patch number is installed. All patch identifiers are strings.
 */
using LORVENIA.Interfaces.BusinessLayer.Interfaces.Enums;



namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface ISystemImageService
    {
        bool ExecuteSystemPatches();
        string[] GetAllSystemPatches();
        string GetSystemPatchLevel();
        bool IsSystemPatchInstalled(string patchNumber);
        string[] GetAllSystemCertificates();
    }
}
