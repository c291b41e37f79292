/*
 * Wraps a system image repository for patch and certificate queries, and turns most repository
 * failures into a logged fatal entry plus a fallback value (false, null or an empty string)
 * instead of an exception. IsSystemPatchInstalled builds on GetAllSystemPatches, so a repository
 * failure there shows up as "not installed" rather than as an error. GetAllSystemCertificates
 * reads the certificate names and the certificate root directory from the repository and strips
 * that root from each name.
 */
using System;
using System.Reflection;

using RENBETIX.Core.BusinessLayer;

using LORVENIA.Base.Service.Extensions;
using LORVENIA.Base.Service.Globals;
using LORVENIA.Base.Service.PersistenceLayer.Interfaces;
using LORVENIA.Base.Service.Resources;
using LORVENIA.Interfaces.BusinessLayer.Interfaces;

using log4net;

using System.IO;
using System.Linq;

namespace LORVENIA.Base.Service.BusinessLayer.Services;

public class SystemImageService : ISystemImageService
{	
    private static readonly ILog _logger = LogManager.GetLogger(Assembly.GetEntryAssembly(), GlobalConst.LoggerNameService);
    private readonly ISystemImageRepository _SystemImageInformationRepository;

    public SystemImageService(ISystemImageRepository systemImageInformationRepository)
    {
        // A null repository is rejected here, so no other method needs to check it.
        _SystemImageInformationRepository = systemImageInformationRepository ?? throw new ArgumentNullException(nameof(systemImageInformationRepository));
    }

    /// <inheritdoc />
    public bool ExecuteSystemPatches()
    {
        try
        {
            _logger.LORVENIATraceFormat("ExecuteSystemPatches ...");

            return _SystemImageInformationRepository.ExecuteSystemPatches();
            
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal(nameof(ExecuteSystemPatches), ex);
        }
        
        // Reached only when the repository threw, so a caller cannot tell a failure from a
        // repository that ran and returned false.
        return false;
    }

    /// <inheritdoc />
    public string[] GetAllSystemPatches()
    {
        try
        {
            return _SystemImageInformationRepository.GetAllSystemPatches();
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"{nameof(SystemImageService)} {nameof(GetAllSystemPatches)}", ex);
        }
        // Null signals failure, and IsSystemPatchInstalled treats it the same as an empty list.
        return null;
    }

    /// <inheritdoc />
    public string GetSystemPatchLevel()
    {
        try
        {
            return _SystemImageInformationRepository.GetSystemPatchLevel();
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"{nameof(SystemImageService)} {nameof(GetSystemPatchLevel)}", ex);
        }
        
        // An empty string, not null, is the fallback for the patch level.
        return string.Empty;
    }

    /// <inheritdoc />
    public bool IsSystemPatchInstalled(string patchNumber)
    {
        // Empty and whitespace-only input also throw ArgumentNullException, not only null.
        if (string.IsNullOrWhiteSpace(patchNumber))
        {
            throw new ArgumentNullException(nameof(patchNumber));
        }

        _logger.LORVENIADebug("SystemImageService.IsSystemPatchInstalled SystemPatch '{0}' ...", patchNumber);

        // Goes through GetAllSystemPatches rather than the repository, so a repository exception
        // is already logged and arrives here as null.
        var allPatches = GetAllSystemPatches();

        if (allPatches is null || allPatches.Length is 0)
        {
            _logger.LORVENIADebug($"{nameof(SystemImageService)}.{nameof(IsSystemPatchInstalled)} SystemPatches null or empty");

            return false;
        }

        // Prefix match, case-insensitive: asking for "123" matches an entry "123-foo", but the
        // prefix must end at a boundary, so "12" does not match "123-foo".
        var patch = allPatches.FirstOrDefault(p => p is not null
            && p.StartsWith(patchNumber, StringComparison.OrdinalIgnoreCase)
            && (p.Length == patchNumber.Length || !char.IsLetterOrDigit(p[patchNumber.Length])));

        // A matched entry starts with a non-blank patchNumber, so it can never be blank. The
        // result is therefore true exactly when a match was found, and "123" against "123a" finds
        // none because 'a' is a letter.
        var result = !string.IsNullOrWhiteSpace(patch);

        _logger.LORVENIADebug("SystemImageService.IsSystemPatchInstalled SystemPatch '{0}' installed '{1}'", patchNumber, result.ToString());

        return result;
    }

    /// <summary>
    /// Names come back relative to the certificate root. For example, with root "/certs" and
    /// separator '/', the name "/certs/ca1" becomes "ca1". A null name list from the repository, or
    /// any exception, yields null.
    /// </summary>
    public string[] GetAllSystemCertificates()
    {
        try
        {
            string[] allCerts = _SystemImageInformationRepository.GetAllSystemCertificateNames();

            if (allCerts is null)
            {
                return null;
            }

            // Typed as IEnumerable so the Select can be applied only when needed. The projection
            // runs lazily at ToArray, which is still inside the try.
            System.Collections.Generic.IEnumerable<string> directories = allCerts;

            string certRootDirectoryPath = _SystemImageInformationRepository.GetSystemCertificatesRootDirectory();

            // Without a root path the names are returned unchanged. With one, Replace removes
            // every occurrence of the root plus separator, not only the leading one.
            if (!string.IsNullOrWhiteSpace(certRootDirectoryPath))
            {
                directories = directories.Select(s => s.Replace($"{certRootDirectoryPath}{Path.DirectorySeparatorChar}", string.Empty));
            }

            var directoryNames = directories.ToArray();

            _logger.LORVENIADebug($"{nameof(SystemImageService)}.{nameof(GetAllSystemCertificates)} '{{0}}' directories found", directoryNames?.Length.ToString());

            return directoryNames;
        }
        catch (Exception ex)
        {
            _logger.LORVENIAFatal($"{nameof(SystemImageService)} GetSystemCertificatesHistory", ex);
        }
        return null;
    }
}
