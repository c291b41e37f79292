using LORVENIA.Interfaces.BusinessLayer.Interfaces.Models;

namespace LORVENIA.Interfaces.BusinessLayer.Interfaces
{
    /// <summary>
    /// Manages custom CA certificates kept in the device directory.
    /// </summary>
    public interface ICustomCACertificatesService
    {
        /// <summary>
        /// Returns all available customized CACertificates in the device directory
        /// </summary>
        CustomCACertificateModel[] GetAll();

        /// <summary>
        /// UploadFile to device directory
        /// </summary>
        /// <param name="uploadFileModel"></param>
        void UploadFile(CustomCACertificateFileModel uploadFileModel);

        /// <summary>
        /// Downloads the CACertificate
        /// </summary>
        /// <param name="filename"></param>
        /// <returns><see cref="CustomCACertificateFileModel"/></returns>
        CustomCACertificateFileModel DownloadFile(string filename);

        /// <summary>
        /// Deletes the CACertificate
        /// </summary>
        /// <param name="filename"></param>
        void DeleteFile(string filename);

        /// <summary>
        /// Funktion um ein FactoryReset zu machen. In der Funktion muss alles behandelt werden was für ein FactoryReset notwendig ist.
        /// </summary>
        /// <returns></returns>
        bool FactoryReset();


        /// <summary>
        /// Updates the known certificates manager with all available customized certificates. 
        /// </summary>
        bool StartUpdate();
    }
}
