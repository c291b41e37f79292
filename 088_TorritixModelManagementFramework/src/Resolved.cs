/*
 * Immutable record pairing a value that provides constraint values with a score.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.Middleware;

public record Resolved<T>(T Value, float Score) where T : IProvideConstraintValues;
