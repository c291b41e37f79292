/*
 * Keeps one profile file, named zeprofil.xml, in the configured data directory and lets callers
 * read it as bytes, overwrite it, delete it or test whether it exists, with a separate read-only
 * path to a factory-default copy in a FactoryDefault subfolder. A static lock is shared by every
 * instance, so these operations on the profile file never interleave within one process.
 */
using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;
using LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Interfaces;
using log4net;
using System;
using System.IO;
using System.Reflection;

namespace LORVENIA.Zeiterfassungscontroller.Service.BusinessLayer.Services
{
  public class ZEProfilXmlFileService : IZEProfilXmlFileService
  {


    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);

    private readonly string _DataDirectoryPath;
    private readonly string _filePath;
    private readonly string _fileName = "zeprofil.xml";
    /// <summary>
    /// Static rather than per instance, so two service objects built from the same configuration
    /// still exclude each other.
    /// </summary>
    private static readonly object _FileLock = new object();

    public ZEProfilXmlFileService(IModelConfiguration configuration)
    {
      if (configuration == null)
      {
        throw new ArgumentNullException(nameof(configuration));
      }
      _DataDirectoryPath = configuration.DataDirPath;
      // The path is fixed once here; changing DataDirPath on the configuration later has no effect
      // on this instance.
      _filePath = Path.Combine(_DataDirectoryPath, _fileName);
    }


    
      /// <summary>
      /// Die Methode löscht die xml-Datei auf dem Gerät, sofern diese besteht.
      /// </summary>
    public void DeleteFile()
    {
      try
      {
        // The existence check and the delete share one lock, so another caller of this class
        // cannot remove the file between them.
        lock (_FileLock)
        {
          if (!File.Exists(_filePath))
          {
            return;
          }
          File.Delete(_filePath);
        }
      }
      catch (Exception ex)
      {
        // Failures are logged and swallowed, so callers cannot tell a failed delete from a
        // successful one.
        _logger.LORVENIAFatal("ZEProfilXmlFileService.DeleteFile", ex);
      }
    }

    
      /// <summary>
      /// Die Methode liest die xml-Datei vom Gerät.
      /// </summary>
      /// <returns>Existiert die Datei nicht, wird null zurückgegeben.</returns>
    public byte[] ReadFile()
    {
      lock (_FileLock)
      {
        // A missing file yields null rather than an exception; because the check and the read
        // share the lock, this class cannot delete the file in between.
        if (!File.Exists(_filePath))
        {
          return null;
        }
        return File.ReadAllBytes(_filePath);
      }
    }


    
      /// <summary>
      /// Die Methode überschreibt oder erstellt die xml-Datei auf dem Gerät. 
      /// </summary>
      /// <param name="fileContent">FileContent</param>
    public void WriteFile(byte[] fileContent)
    {
      if (fileContent == null)
      {
        throw new ArgumentNullException(nameof(fileContent));
      }

      lock (_FileLock)
      {
        // WriteAllBytes creates the file or truncates an existing one; an empty array leaves a
        // zero-length file that ExistsFile still reports as present.
        File.WriteAllBytes(_filePath, fileContent);
      }
    }

    public byte[] ReadFactoryDefaultFile()
    {
      // Not locked and not checked for existence, so a missing default file surfaces as an
      // exception from File.ReadAllBytes.
      return File.ReadAllBytes(Path.Combine(_DataDirectoryPath, "FactoryDefault", _fileName));
    }

    public bool ExistsFile()
    {
      lock (_FileLock)
      {
        return File.Exists(_filePath);
      }
    }
  }
}
