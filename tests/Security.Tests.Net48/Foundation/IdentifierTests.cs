/*
 * Checks the typed identifiers: two identifiers built from the same GUID text are equal with equal
 * hash codes even when the letter case differs, an identifier of another type or null is not
 * equal, a JSON round trip gives back an equal value, and Guid.Empty text (ArgumentException) and
 * non-GUID text (FormatException) are refused with different exceptions.
 */
using System;
using Newtonsoft.Json;
using Torritix.GalveVex.Sdk.Common.Identifiers;

namespace Security.Tests.Net48.Foundation
{
    public class IdentifierTests
    {
        [Fact]
        public void TypedIdentifiersCompareByValueAndType()
        {
            var alert = AlertId.New();
            // Upper-casing the text shows that equality follows the GUID value, not its spelling.
            var same = new AlertId(alert.ToString().ToUpperInvariant());

            Assert.True(alert == same);
            Assert.Equal(alert.GetHashCode(), same.GetHashCode());
            Assert.False(alert.Equals(new BundleId(alert.ToString())));
            Assert.False(alert.Equals(null));
        }

        [Fact]
        public void IdentifierSurvivesJsonAndRefusesEmptyOrMalformedValues()
        {
            var alert = AlertId.New();
            var back = JsonConvert.DeserializeObject<AlertId>(JsonConvert.SerializeObject(alert));
            Assert.Equal(alert, back);

            Assert.Throws<ArgumentException>(() => new AlertId(Guid.Empty.ToString()));
            Assert.Throws<FormatException>(() => new AlertId("not-a-guid"));
        }
    }
}
