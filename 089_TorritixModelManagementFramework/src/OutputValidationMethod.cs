/*
 * OutputValidationMethod checks one output value and asynchronously returns a ValidationResult.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public delegate ValueTask<ValidationResult> OutputValidationMethod<in T>(T value) where T : IOutput;
