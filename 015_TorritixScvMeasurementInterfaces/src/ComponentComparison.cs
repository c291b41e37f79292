using System;
using System.Collections.Generic;
using System.Linq;

namespace Torritix.Scv.Measurement.Interfaces
{
    /// <summary>
    /// A class for comparing components that are measured their expected values.
    /// </summary>
    public class ComponentComparison
    {
        /// <summary>
        /// This indicates whether components match
        /// </summary>
        public bool AreEqual => Unexpected.IsEmpty() && Missing.IsEmpty();

        /// <summary>
        /// These components do not match what is expected
        /// </summary>
        public MeasuredComponents Unexpected { get; } = null;

        /// <summary>
        /// These components were not found
        /// </summary>
        public MeasuredComponents Missing { get; } = null;

        /// <summary>
        /// These components match what is expected
        /// </summary>
        public MeasuredComponents Matching { get; } = null;

        /// <summary>
        /// The core comparison operation when actual, equals expected
        /// the items are added to matching
        /// when actual has unmatched <typeparamref name="T"/> those are added to unexpected
        /// when expected has unmatched <typeparamref name="T"/> those are added to missing
        /// </summary>
        /// <typeparam name="T">A type extending <see cref="HardwareComponent"/></typeparam>
        /// <param name="expected">The components we expect to find in the SCV</param>
        /// <param name="unexpected">Unexpected components, removed from actual</param>
        /// <param name="missing">Missing components, not present in actual</param>
        /// <param name="matching">Components found equal in both expected and actual</param>
        private static void CompareHardware<T>(IList<T> expected, IList<T> unexpected, IList<T> missing, IList<T> matching)
        {
            // Lazily evaluated, so each Remove from unexpected runs during the loop below. An
            // expected item counts as matched only if an equal item was still left in unexpected,
            // so two expected copies need two actual copies.
            var matchedItems = expected.Where(expectedItem => unexpected.Remove(expectedItem));

            // Removal from missing is one copy per match. Duplicates in expected therefore leave
            // one entry in missing for every actual copy that was absent.
            foreach (var matchedItem in matchedItems)
            {
                matching.Add(matchedItem);
                //we need to remove matches because of multiple matching values
                missing.Remove(matchedItem);
            }
        }

        /// <summary>
        /// Null, empty, whitespace-only, "unknown" in any casing, or a run of '0' characters counts
        /// as having no real value. Whitespace trims to an empty string, and All is true on empty.
        /// </summary>
        private static bool IsIgnorableData(string data)
        {
            static bool IsZeroChar(char value) => value == '0';

            var trimmed = data?.Trim();
            // This tests the untrimmed data, so null short-circuits before trimmed is used. A
            // string of only spaces falls through to All on the empty trimmed string.
            return string.IsNullOrEmpty(data) ||
                trimmed.Equals("unknown", StringComparison.OrdinalIgnoreCase) ||
                trimmed.All(IsZeroChar);
        }

        /// <summary>
        /// Remove what we expect might be ignorable measurements because no real reference can/should be build. Note that items might be added back later
        /// into Unexpected during comparison.
        /// </summary>
        /// <param name="measured">Measured hardware</param>
        private static void RemoveIgnorableMeasurements(MeasuredComponents measured)
        {
            // A null argument is a no-op, so callers may pass either side of a comparison without
            // checking it.
            if (measured != null)
            {
                // The loops iterate over these snapshots because removing from a list while
                // enumerating that same list would throw.
                var ignorableMemory = new List<HardwareComponent>(measured.Memory);
                var ignorableLom = new List<HardwareComponent>(measured.LOM);

                // A memory module is dropped only when serial, revision and manufacturer are all
                // placeholders. One real value is enough to keep it.
                foreach (var hardware in ignorableMemory.Where(memoryModule => IsIgnorableData(memoryModule.Serial)
                    && IsIgnorableData(memoryModule.Revision)
                    && IsIgnorableData(memoryModule.Manufacturer)))
                {
                    measured.Memory.Remove(hardware);
                }

                // A LOM entry is judged on its serial alone.
                foreach (var lom in ignorableLom.Where(lom => IsIgnorableData(lom.Serial)))
                {
                    measured.LOM.Remove(lom);
                }
            }
        }

        /// <summary>
        /// Create an instance supporting comparison of measured and expected components and identifying differences
        /// </summary>
        /// <param name="actual">Measured components</param>
        /// <param name="expected">Expected components</param>
        public ComponentComparison(MeasuredComponents actual, MeasuredComponents expected)
        {
            // These are copies of the lists, so the inputs are never modified. CompareHardware
            // then removes matches from these copies.
            Unexpected = new MeasuredComponents(actual);
            Missing = new MeasuredComponents(expected);
            Matching = new MeasuredComponents();

            // Placeholder entries are dropped from both sides before matching, so an all-zero
            // memory module can be neither unexpected nor missing.
            RemoveIgnorableMeasurements(Unexpected);
            RemoveIgnorableMeasurements(Missing);

            // With either side null, the lists are not compared. Everything that survived
            // filtering stays in Unexpected or Missing.
            if ((actual != null) && (expected != null))
            {
                // Iteration uses the unfiltered expected list, so an ignorable expected item can
                // still match an actual one. When it does, it is moved into Matching.
                CompareHardware(expected.Motherboard, Unexpected.Motherboard, Missing.Motherboard, Matching.Motherboard);
                CompareHardware(expected.CPU, Unexpected.CPU, Missing.CPU, Matching.CPU);
                CompareHardware(expected.Memory, Unexpected.Memory, Missing.Memory, Matching.Memory);
                CompareHardware(expected.Storage, Unexpected.Storage, Missing.Storage, Matching.Storage);
                CompareHardware(expected.LOM, Unexpected.LOM, Missing.LOM, Matching.LOM);
                CompareHardware(expected.System, Unexpected.System, Missing.System, Matching.System);
            }

            // Special case TPM Certs. TPM holder and TPM target certs only exist in one place, so they are not contained
            // in the HardwareComponent lists. These cert ref certs are directly compared and links taken care of.
            if (((Unexpected.TpmTarget == null) && (Missing.TpmTarget == null)) ||
                ((Unexpected.TpmTarget != null) && Unexpected.TpmTarget.Equals(Missing.TpmTarget)))
            {
                // Both Unexpected and Missing are the same cert or they are both null
                Matching.TpmTarget = Missing.TpmTarget;
                // After a match or a double null, both sides are cleared so the cert drops out of
                // AreEqual. When they differ, both remain, one as unexpected and one as missing.
                Unexpected.TpmTarget = null;
                Missing.TpmTarget = null;
            }

            // This is the same rule as for the target cert. Equals is only called on a non-null
            // Unexpected value, so a null Unexpected with a non-null Missing falls through as a
            // mismatch.
            if (((Unexpected.TpmHolder == null) && (Missing.TpmHolder == null)) ||
                ((Unexpected.TpmHolder != null) && Unexpected.TpmHolder.Equals(Missing.TpmHolder)))
            {
                // Both Unexpected and Missing are the same cert or they are both null
                Matching.TpmHolder = Missing.TpmHolder;
                Unexpected.TpmHolder = null;
                Missing.TpmHolder = null;
            }
        }
    }
}
