using System.Text.RegularExpressions;

namespace LORVENIA.Base.Service.Helpers;

/// <summary>
/// Names of the firmware archives and of the installed firmware directories, e.g.
/// "netcoreapp_V6.1.2.tar" and "netcoreapp_V6.1.2".
/// </summary>
public static class FirmwareHelper
{
    private const string _FirmwareName = "netcoreapp_V";

    private static readonly Regex _DirectoryNameRegex = new(@"^netcoreapp_V\d+(\.\d+){1,3}$", RegexOptions.IgnoreCase);

    private static readonly Regex _FileNameRegex = new(@"^netcoreapp_V\d+(\.\d+){1,3}\.[A-Za-z0-9]+$", RegexOptions.IgnoreCase);

    /// <summary>
    /// The prefix every firmware archive and directory starts with.
    /// </summary>
    public static string GetFirmwareName() => _FirmwareName;

    /// <summary>
    /// True for a directory name made of the prefix and a version.
    /// </summary>
    public static bool CheckFirmwareDirectoryname(string name) => !string.IsNullOrWhiteSpace(name) && _DirectoryNameRegex.IsMatch(name);

    /// <summary>
    /// True for a file name made of the prefix, a version and one extension.
    /// </summary>
    public static bool CheckFirmwareFilename(string name) => !string.IsNullOrWhiteSpace(name) && _FileNameRegex.IsMatch(name);
}
