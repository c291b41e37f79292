/*
 * Marks an interface with native library details: the library name, the entry point, the class
 * name, and the integer return value treated as success. That value is zero unless the caller
 * supplies another one.
 */
namespace Torritix.ModelManagement.Framework.NativeLibraryGenerator;

[AttributeUsage(AttributeTargets.Interface)]
internal class GeneratedLibraryAttribute : Attribute
{
    public GeneratedLibraryAttribute(string libraryName, string entryPoint, string className, int successValue = 0)
    {
        LibraryName = libraryName;
        EntryPoint = entryPoint;
        ClassName = className;
        SuccessValue = successValue;
    }

    public string LibraryName { get; private set; }
    public string EntryPoint { get; private set; }
    public string ClassName { get; private set; }
    public int SuccessValue {get; private set; }
}
