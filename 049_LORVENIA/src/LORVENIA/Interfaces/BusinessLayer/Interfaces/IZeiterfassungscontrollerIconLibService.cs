/*
 * Declares handling of one icon library file: get, delete, write from an upload stream, and copy
 * its images to the working directory.
 */
namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    public interface IZeiterfassungscontrollerIconLibService
    {
        FileInfo GetFile();
        void DeleteFile();
        Task<string> WriteFile(Stream uploadStream, string uploadFilename);
        void CopyImagesToWorkingDirectory();
    }
}
