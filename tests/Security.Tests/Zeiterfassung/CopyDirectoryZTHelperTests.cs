/*
 * Copies one display file into a folder path that does not exist yet and checks that the helper
 * reports one copied file and leaves it at the named destination.
 */
using LORVENIA.Zeiterfassungscontroller.Service.Helpers;

namespace Security.Tests.Zeiterfassung
{
    /// <summary>The copy of the terminal's display, font, sound and icon files into its working folders.</summary>
    public class CopyDirectoryZTHelperTests
    {
        [Fact]
        public void CopyDirectory_FillsTheDestinationAsNamed()
        {
            var dir = Directory.CreateTempSubdirectory("zt-copy").FullName;
            var source = Directory.CreateDirectory(Path.Combine(dir, "source")).FullName;
            File.WriteAllText(Path.Combine(source, "main480.qml"), "Item {}");
            // Both "Home" and "_working" are missing here, so the file can only appear if the copy
            // builds the whole folder path.
            var destination = Path.Combine(dir, "Home", "_working", "qml");

            // The returned count matches the single file written into the source.
            Assert.Equal(1, CopyDirectoryZTHelper.CopyDirectory(source, destination, false));

            Assert.True(File.Exists(Path.Combine(destination, "main480.qml")));
        }
    }
}
