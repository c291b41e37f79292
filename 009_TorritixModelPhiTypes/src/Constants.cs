/*
 * Shared constant values for the Phi model types: a vocabulary size, plus model-group name and
 * alias strings used as constraint identifiers.
 */
namespace Torritix.Model.Phi.Types
{
    public static class Constants
    {
        public const int PhiVocabularySize = 32064;

        public const string Phi35ModelGroupNameConstraintId = "phi3.5";

        public const string Phi4ModelGroupNameConstraintId = "NPU-Phi-4-mini-instruct";

        /// <summary>
        /// Four fixed alias strings, exposed through a read-only list interface.
        /// </summary>
        public static readonly IReadOnlyList<string> Phi4ModelAliasConstraintIds =
        [
            "phi-4-mini",
            "phi4",
            "phi-4-mini-instruct-3.8b",
            "phi",
        ];
    }
}
