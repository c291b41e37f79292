/*
 * Key-based storage that IControlledFile.FileOpen receives: byte-array values are addressed by a
 * file path and a value name, keys are created, opened, closed and deleted, and directories are
 * checked, enumerated and deleted.
 */
namespace Torritix.TrustedDevice.Sel.Interfaces;

using System.Collections.Generic;
using Microsoft.Win32;

public interface IRegistryAccessor
{
    byte[] GetValue(string filePath, string valueName);

    void SetValue(string filePath, string valueName, byte[] data);

    void DeleteKey(string filePath);

    bool KeyExists(string filePath);

    void CreateKey(string filePath);

    void OpenKey(string filePath);

    void CloseKey(string filePath);

    bool DirectoryExists(string directoryName);

    void DeleteDirectoryKey(string directoryName);

    IEnumerable<string> EnumerateSubKeyNames(string directoryName);
}
