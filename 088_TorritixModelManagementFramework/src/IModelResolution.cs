/*
 * Matches constraints against a list of candidate choices, in a required and an optional form,
 * each returning a list of Resolved results.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.Middleware
{
    public interface IModelResolution
    {
        /// <summary>
        /// T must provide constraint values so each choice can be checked, and the caller-supplied
        /// comparer decides when two choices count as the same, so T needs no equality of its own.
        /// </summary>
        Task<List<Resolved<T>>> ResolveRequiredConstraintsAsync<T>(IEnumerable<IConstraint> constraints,
                                                                    List<T> choices,
                                                                    IEqualityComparer<T> comparer,
                                                                    CancellationToken ct) where T : IProvideConstraintValues;

        Task<List<Resolved<T>>> ResolveOptionalConstraintsAsync<T>(IEnumerable<IConstraint> constraints,
                                                                    List<T> choices,
                                                                    IEqualityComparer<T> comparer,
                                                                    CancellationToken ct) where T : IProvideConstraintValues;

    }
}
