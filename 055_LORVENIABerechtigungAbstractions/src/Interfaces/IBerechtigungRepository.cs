/*
 * Contract for loading, saving, change-dating and factory-default reading of a byte-array file.
 */
namespace LORVENIA.Berechtigung.Abstractions.Interfaces {
    public interface IBerechtigungRepository {
        byte[] LoadFile();
        void SaveFile(byte[] fileContent);
        DateTime GetLastChange();
        byte[] ReadFactoryDefaultFile();
    }
}
