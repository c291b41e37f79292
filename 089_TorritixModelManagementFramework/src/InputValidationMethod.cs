/*
 * InputValidationMethod checks one input value and asynchronously returns a ValidationResult.
 */
using Torritix.ModelManagement.Framework.Interfaces;

namespace Torritix.ModelManagement.Framework.PluginUtilities;

public delegate ValueTask<ValidationResult> InputValidationMethod<in T>(T value) where T : IInput;
