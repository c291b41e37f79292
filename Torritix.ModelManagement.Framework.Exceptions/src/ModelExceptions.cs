namespace Torritix.ModelManagement.Framework.Exceptions;

/// <summary>The input of a job breaks the rules of the model interface.</summary>
public class InvalidInputException(string message) : Exception(message);

/// <summary>A model produced an output that breaks the rules of its interface.</summary>
public class InvalidOutputException(string message) : Exception(message);

/// <summary>A model plug-in class lacks the attributes a model needs (the message names the class).</summary>
public class MisconfiguredModelException(string modelType) : Exception($"The model {modelType} is not configured as a model: it has no ModelAttribute");

/// <summary>A type named as a model interface is not one.</summary>
public class InvalidModelInterfaceException(string message) : Exception(message);

/// <summary>A job reached a model before the model was initialized.</summary>
public class ModelNotInitializedException(string modelName) : Exception($"The model {modelName} is not initialized");

/// <summary>A model's dependency on another model cannot be resolved.</summary>
public class ModelDependencyException(string message) : Exception(message);
