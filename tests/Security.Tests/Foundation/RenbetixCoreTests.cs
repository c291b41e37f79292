/*
 * Checks three helpers of the core business layer: model validation whose rules come from a
 * separate metadata class, the MD5 text hash, and zip extraction. Each test builds its own inputs,
 * so no fixture or shared state is involved.
 */
using System.ComponentModel.DataAnnotations;
using System.IO.Compression;
using RENBETIX.Core.BusinessLayer;
using RENBETIX.Core.BusinessLayer.Validation;

namespace Security.Tests.Foundation
{
    public class RenbetixCoreTests
    {
        /// <summary>
        /// Carries the rules that are enforced on Person. Each ErrorMessage text is what the thrown
        /// exception carries, as the assertions below check.
        /// </summary>
        public class PersonMetadata
        {
            [RequiredRENBETIX(ErrorMessage = "name required")]
            public string Name { get; set; }

            [Range(1, 10, ErrorMessage = "level out of range")]
            public int Level { get; set; }
        }

        /// <summary>
        /// Points validation at PersonMetadata. Person itself carries no attributes, yet its Name
        /// and Level rules are still enforced.
        /// </summary>
        [MetadataTypeRENBETIX(typeof(PersonMetadata))]
        public class Person
        {
            public string Name { get; set; }
            public int Level { get; set; }
            public string NotInMetadata { get; set; }
        }

        /// <summary>
        /// Builds a fresh validator on every call. Its required check counts a property as missing
        /// when its string value is null or empty, and the cast to string means this callback only
        /// suits string properties.
        /// </summary>
        private static BusinessLayerValidation Validation() =>
            new BusinessLayerValidation { OnIsRequiredRENBETIX = (pi, attr, model) => string.IsNullOrEmpty((string)pi.GetValue(model)) };

        [Fact]
        public void ValidModelPassesAndRulesFromTheMetadataClassAreEnforced()
        {
            Validation().ValidateModel(new Person { Name = "Anna", Level = 3 });

            // Leaving Name null trips the required rule, and the exception message is that
            // attribute's ErrorMessage.
            var missing = Assert.Throws<BusinessLayerException>(() => Validation().ValidateModel(new Person { Level = 3 }));
            Assert.Equal("name required", missing.Message);

            // Level 11 lies just outside the inclusive range 1 to 10.
            var range = Assert.Throws<BusinessLayerException>(() => Validation().ValidateModel(new Person { Name = "Anna", Level = 11 }));
            Assert.Equal("level out of range", range.Message);
        }

        [Fact]
        public void Md5HashIsLowercaseHexAndBlankInputIsRefused()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", HashHelper.CreateMD5Hash("abc"));
            // Input made only of whitespace counts as blank and is refused with
            // ArgumentNullException instead of being hashed.
            Assert.Throws<ArgumentNullException>(() => HashHelper.CreateMD5Hash(" "));
        }

        [Fact]
        public void ZipIsExtractedAndAMissingArchiveIsReported()
        {
            var dir = Directory.CreateTempSubdirectory().FullName;
            var zip = Path.Combine(dir, "a.zip");
            using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
            using (var writer = new StreamWriter(archive.CreateEntry("f/x.txt").Open()))
            {
                writer.Write("hello");
            }

            ZipHelper.ExtractZipFileToDirectory(zip, Path.Combine(dir, "out"));

            Assert.Equal("hello", File.ReadAllText(Path.Combine(dir, "out", "f", "x.txt")));
            // A missing archive surfaces as FileNotFoundException even though the target folder
            // exists.
            Assert.Throws<FileNotFoundException>(() => ZipHelper.ExtractZipFileToDirectory(Path.Combine(dir, "none.zip"), dir));
        }
    }
}
