/*
 * Represents a plugin environment as a record; each nested subtype fixes the Name it passes to the
 * base constructor.
 */
namespace Torritix.ModelManagement.Framework.PluginUtilities
{
    public abstract record PluginEnvironment(string Name)
    {
        public record Prod : PluginEnvironment
        {
            /// <summary>
            /// Records compare by type and members, so any two Prod instances are equal, and a Prod
            /// never equals a Test.
            /// </summary>
            public Prod()
                : base("Prod")
            {
            }
        }

        public record Test : PluginEnvironment
        {
            public Test()
                : base("Test")
            {
            }
        }
    }
}
