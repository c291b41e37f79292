using System.Reflection;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a function or method call node
    /// </summary>
    internal class CallNode : ExpressionNode
    {
        /// <summary>
        /// Arguments and keyword arguments default to empty collections, so evaluation never has to
        /// null-check them; only the callee expression is required.
        /// </summary>
        public CallNode(ExpressionNode function,
                       List<ExpressionNode> arguments,
                       Dictionary<string, ExpressionNode> keywordArguments,
                       int line,
                       int column)
            : base(line, column)
        {
            Function = function ?? throw new ArgumentNullException(nameof(function));
            Arguments = arguments ?? new List<ExpressionNode>();
            KeywordArguments = keywordArguments ?? new Dictionary<string, ExpressionNode>();
        }

        public ExpressionNode Function { get; }
        public List<ExpressionNode> Arguments { get; }
        public Dictionary<string, ExpressionNode> KeywordArguments { get; }

        // Evaluate the expression to get a value
        public override object Evaluate(RenderContext context)
        {
            // The callee is evaluated first; for an attribute this may already yield a delegate or
            // callable, and the string and reflection branches below may return before it is used.
            var func = Function.Evaluate(context);

            // If the function isn't found, try to look it up directly
            if (func == null || func is Undefined)
            {
                // If it's an identifier, try to look up by name
                if (Function is IdentifierNode idNode &&
                    context.Environment.Functions.TryGetValue(idNode.Name, out var registeredFunc))
                {
                    // A registered environment function is used only when evaluating the
                    // identifier gave null or Undefined, so a template variable with the same name
                    // takes precedence.
                    func = registeredFunc;
                }
            }

            // Special handling for method calls on objects
            if (Function is AttributeNode attrNode)
            {
                // Evaluate the object the method is being called on
                var obj = attrNode.Object.Evaluate(context);
                var methodName = attrNode.AttributeName;

                // Check for dictionary items method
                if (methodName.Equals("items", StringComparison.OrdinalIgnoreCase))
                {
                    // Evaluate any arguments (though typically .items() has none)
                    var items = Arguments.Select(arg => arg.Evaluate(context)).ToArray();
                    // Arguments are evaluated for their side effects only and then ignored;
                    // items() always works on the receiver alone.
                    return GetItemsFromObject(obj);
                }
                // Special handling for common string methods
                else if (methodName.Equals("startswith", StringComparison.OrdinalIgnoreCase) ||
                    methodName.Equals("endswith", StringComparison.OrdinalIgnoreCase))
                {
                    // A null receiver is treated as the empty string, so startswith and endswith
                    // return false rather than throwing.
                    var strValue = obj?.ToString() ?? "";

                    // Evaluate the argument for the method call
                    var methodArgs = Arguments.Select(arg => arg.Evaluate(context)).ToArray();
                    if (methodArgs.Length > 0 && methodArgs[0] != null)
                    {
                        var prefix = methodArgs[0]!.ToString() ?? "";

                        // Call the string method directly based on name
                        if (methodName.Equals("startswith", StringComparison.OrdinalIgnoreCase))
                        {
                            // StartsWith(string) and EndsWith(string) use culture-sensitive
                            // comparison, not ordinal comparison.
                            return strValue.StartsWith(prefix);
                        }
                        else
                        {
                            return strValue.EndsWith(prefix);
                        }
                    }

                    // A missing or null argument gives false, not an error.
                    return false;
                }
                // Special handling for string whitespace methods
                else if (methodName.Equals("rstrip", StringComparison.OrdinalIgnoreCase) ||
                          methodName.Equals("lstrip", StringComparison.OrdinalIgnoreCase) ||
                          methodName.Equals("strip", StringComparison.OrdinalIgnoreCase))
                {
                    // A null receiver becomes the empty string, so strip variants on null return
                    // "".
                    var strValue = obj?.ToString() ?? "";

                    // Evaluate any arguments
                    var methodArgs = Arguments.Select(arg => arg.Evaluate(context)).ToArray();

                    // Apply the appropriate strip method
                    if (methodArgs.Length == 0)
                    {
                        // Default whitespace stripping
                        if (methodName.Equals("rstrip", StringComparison.OrdinalIgnoreCase))
                            return strValue.TrimEnd();
                        else if (methodName.Equals("lstrip", StringComparison.OrdinalIgnoreCase))
                            return strValue.TrimStart();
                        else
                            return strValue.Trim();
                    }
                    else if (methodArgs.Length > 0 && methodArgs[0] != null)
                    {
                        // Strip specific characters
                        var chars = methodArgs[0]!.ToString() ?? "";

                        // Every character of the argument counts as a separate character to
                        // remove, as in Python: rstrip("ab") on "xxabba" gives "xx".
                        if (methodName.Equals("rstrip", StringComparison.OrdinalIgnoreCase))
                            return strValue.TrimEnd(chars.ToCharArray());
                        else if (methodName.Equals("lstrip", StringComparison.OrdinalIgnoreCase))
                            return strValue.TrimStart(chars.ToCharArray());
                        else
                            return strValue.Trim(chars.ToCharArray());
                    }

                    // Reached only when the first argument is null; the string is returned
                    // unchanged.
                    return strValue;
                }
                // Python methods of strings and dicts that .NET lacks under the same name
                else if (PythonMethods.TryCall(obj, methodName, () => Arguments.Select(arg => arg.Evaluate(context)).ToArray(), out var pythonResult))
                {
                    return pythonResult;
                }
                // For other method calls on objects
                else if (obj != null && !(obj is Undefined))
                {
                    // First, try to check if this is a property or method
                    var value = attrNode.Evaluate(context);
                    // A property that holds a delegate or IGlobalFunction is passed on to the
                    // generic call path below, not invoked through reflection.
                    if (value is Delegate || value is IGlobalFunction)
                    {
                        // It's a real method or callable object, use it
                        func = value;
                    }
                    else
                    {
                        // Try to find and call the method using reflection
                        var methodArgs = Arguments.Select(arg => arg.Evaluate(context)).ToArray();
                        var objType = obj!.GetType();

                        // First, find all methods with matching name (ignoring case)
                        MethodInfo? foundMethod = null;
                        // The name is matched case-insensitively, so a template's split() binds to
                        // .NET's Split(); IsCallableFromTemplate removes reflection-returning
                        // methods and targets.
                        var candidateMethods = objType.GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                            .Where(m => m.Name.Equals(methodName, StringComparison.OrdinalIgnoreCase))
                            .Where(m => IsCallableFromTemplate(m, obj))
                            .ToList();

                        // If there's only one method with this name, use it
                        if (candidateMethods.Count == 0)
                        {
                            // With no candidate, func stays as evaluated and the fallback block
                            // below gets another chance to resolve it.
                            foundMethod = null;
                        }
                        else if (candidateMethods.Count == 1)
                        {
                            foundMethod = candidateMethods[0];
                        }
                        else
                        {
                            // Multiple methods with the same name - resolve overload
                            // Try to find the best match based on argument types
                            // Special case: handle string.Split(string) specifically
                            if (obj is string && methodName.Equals("split", StringComparison.OrdinalIgnoreCase) &&
                            methodArgs.Length == 1 && methodArgs[0] is string)
                            {
                                // See if we can find split(string, StringSplitOptions) overload
                                var splitWithOptionsMethod = candidateMethods
                                    .FirstOrDefault(m =>
                                    {
                                        // This picks Split(string, StringSplitOptions) and passes
                                        // None explicitly, because reflection does not fill in
                                        // optional parameters.
                                        var parameters = m.GetParameters();
                                        return parameters.Length == 2 &&
                                               parameters[0].ParameterType == typeof(string) &&
                                               parameters[1].ParameterType == typeof(StringSplitOptions) &&
                                               parameters[1].HasDefaultValue;
                                    });

                                if (splitWithOptionsMethod != null)
                                {
                                    foundMethod = splitWithOptionsMethod;
                                    // Add default StringSplitOptions.None parameter
                                    methodArgs = new object[] { methodArgs[0], StringSplitOptions.None };
                                }
                            }

                            // If we couldn't find a special case match, continue with normal resolution
                            if (foundMethod == null)
                            {
                                // Try to find exact match by parameter count first
                                var exactParamCountMethods = candidateMethods
                                    .Where(m => m.GetParameters().Length == methodArgs.Length)
                                    .ToList();

                                // With exactly one method of matching arity, it is used without
                                // any type checks; argument conversion then happens in
                                // ConvertArguments.
                                if (exactParamCountMethods.Count == 1)
                                {
                                    foundMethod = exactParamCountMethods[0];
                                }
                                else if (exactParamCountMethods.Count > 1)
                                {
                                    // Multiple methods with same parameter count - resolve by type
                                    foundMethod = FindBestMethodMatch(exactParamCountMethods, methodArgs);
                                }
                                else
                                {
                                    // No methods with exact parameter count
                                    // Check for params methods that can handle the arguments
                                    var paramsMethods = candidateMethods
                                        .Where(m =>
                                        {
                                            var parameters = m.GetParameters();
                                            // A params method qualifies when the arguments cover
                                            // every fixed parameter; zero arguments for the params
                                            // part is allowed.
                                            return parameters.Length > 0 &&
                                                   parameters[parameters.Length - 1].GetCustomAttribute<ParamArrayAttribute>() != null &&
                                                   methodArgs.Length >= parameters.Length - 1;
                                        })
                                        .ToList();

                                    if (paramsMethods.Count > 0)
                                    {
                                        foundMethod = FindBestMethodMatch(paramsMethods, methodArgs);
                                    }
                                }
                            }
                        }

                        // When no overload matches, execution falls through to the
                        // callable-resolution paths below instead of failing here.
                        if (foundMethod != null)
                        {
                            try
                            {
                                // Convert arguments to the expected parameter types with improved handling
                                var parameters = foundMethod.GetParameters();
                                var convertedArgs = ConvertArguments(methodArgs, parameters);

                                // Now invoke with properly typed parameters
                                return foundMethod.Invoke(obj, convertedArgs);
                            }
                            catch (Exception ex)
                            {
                                // Failures are rewrapped with the method name, and the original
                                // exception is kept as InnerException.
                                throw new Exception($"Error calling method '{methodName}': {ex.Message}", ex);
                            }
                        }
                    }
                }

                // This runs when the attribute did not resolve to a callable and reflection found
                // no method or did not return.
                if (func == null || func is Undefined)
                {
                    // If still not found, try to resolve the attribute
                    var value = attrNode.Evaluate(context);

                    // Check if it's a method or callable
                    if (value != null && !(value is Undefined))
                    {
                        // Handle string methods like startswith, endswith, rstrip, lstrip, strip
                        if (methodName.Equals("startswith", StringComparison.OrdinalIgnoreCase))
                        {
                            if (value is string str)
                            {
                                var methodArgs = Arguments.Select(arg => arg.Evaluate(context)).ToArray();
                                if (methodArgs.Length > 0 && methodArgs[0] != null)
                                {
                                    // The null-forgiving ToString() assumes the argument's
                                    // ToString() does not return null.
                                    var prefix = methodArgs[0]!.ToString()!;
                                    return str.StartsWith(prefix);
                                }
                            }
                        }
                        else if (methodName.Equals("endswith", StringComparison.OrdinalIgnoreCase))
                        {
                            if (value is string str)
                            {
                                var methodArgs = Arguments.Select(arg => arg.Evaluate(context)).ToArray();
                                if (methodArgs.Length > 0 && methodArgs[0] != null)
                                {
                                    var suffix = methodArgs[0]!.ToString()!;
                                    return str.EndsWith(suffix);
                                }
                            }
                        }

                        // For other method calls, use the value as a function
                        if (value.GetType().GetMethod(methodName, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase) != null)
                        {
                            // The attribute value becomes the callee only when its own type has a
                            // public method with the same name; it is then dispatched through the
                            // Call lookup further down.
                            func = value;
                        }
                    }
                }
            }

            // Evaluate the arguments
            var args = Arguments.Select(arg => arg.Evaluate(context)).ToArray();

            // Convert keyword arguments to a dictionary
            var kwargs = new Dictionary<string, object>();
            // Keyword values are evaluated in dictionary enumeration order, after all positional
            // arguments.
            foreach (var kvp in KeywordArguments)
            {
                kwargs[kvp.Key] = kvp.Value.Evaluate(context);
            }

            // Call the function
            if (func is IGlobalFunction globalFunc)
            {
                // IGlobalFunction receives the render context plus raw positional and keyword
                // values, with no type conversion.
                return globalFunc.Call(context, args, kwargs);
            }
            else if (func is Delegate delegateFunc)
            {
                try
                {
                    // Some delegates expect a Dictionary<string, object> as the first parameter
                    var parameters = delegateFunc.Method.GetParameters();
                    // A delegate taking a single Dictionary<string, object> is treated as a macro
                    // entry point, and positional arguments are mapped to its parameter names.
                    if (parameters.Length == 1 && parameters[0].ParameterType == typeof(Dictionary<string, object>))
                    {
                        var dict = new Dictionary<string, object>();

                        // Special case: if there's exactly one string argument, map it to the macro's first parameter
                        if (args.Length == 1 && args[0] is string message)
                        {
                            // Try to get function name from the AST
                            if (Function is IdentifierNode funcName &&
                                context is RenderContext rc &&
                                rc._macros.TryGetValue(funcName.Name, out var macroInfo) &&
                                macroInfo.Parameters.Count > 0)
                            {
                                // Use the first parameter name from the macro definition
                                dict[macroInfo.Parameters[0].Item1] = message;
                            }
                        }
                        else
                        {
                            // If we have arguments, map them to parameter names for macros
                            if (Function is IdentifierNode funcIdent && context is RenderContext renderCtx)
                            {
                                // Positional arguments beyond the macro's declared parameters are
                                // silently dropped; missing ones are simply left out of the
                                // dictionary.
                                if (renderCtx._macros.TryGetValue(funcIdent.Name, out var macro))
                                {
                                    for (int i = 0; i < args.Length && i < macro.Parameters.Count; i++)
                                    {
                                        dict[macro.Parameters[i].Item1] = args[i];
                                    }
                                }
                            }
                        }

                        // Add keyword arguments
                        foreach (var kvp in kwargs)
                        {
                            // Keyword arguments are applied last, so they override a positional
                            // argument bound to the same name.
                            dict[kvp.Key] = kvp.Value;
                        }

                        // Call with the dictionary
                        return delegateFunc.DynamicInvoke(dict);
                    }
                    else
                    {
                        // Regular delegate call
                        return delegateFunc.DynamicInvoke(args);
                    }
                }
                catch (Exception ex)
                {
                    // DynamicInvoke wraps callee exceptions in TargetInvocationException, so
                    // ex.Message here may be the generic wrapper text.
                    throw new Exception("Error calling function: " + ex.Message, ex);
                }
            }
            else
            {
                // Check for specific handling for different function types
                if (func != null && !(func is Undefined))
                {
                    // The match is by simple type name, so any type called Joiner or Cycler in any
                    // namespace is rendered with ToString() and never invoked.
                    var funcType = func.GetType();

                    // Handle Joiner, Cycler, and other special objects that need custom invocation
                    if (funcType.Name == "Joiner" || funcType.Name == "Cycler")
                    {
                        // These objects have Call methods that can be invoked directly if needed
                        // In many cases, they can be used directly in string concatenation
                        return func.ToString();
                    }

                    // Try to invoke the Call method on the function object
                    var callMethod = funcType.GetMethod("Call", BindingFlags.Public | BindingFlags.Instance);
                    // Any object with a public Call method is duck-typed and invoked with
                    // (context, args, kwargs); a different signature makes Invoke throw, which is
                    // rewrapped below.
                    if (callMethod != null)
                    {
                        try
                        {
                            return callMethod.Invoke(func, new object[] { context, args, kwargs });
                        }
                        catch (Exception ex)
                        {
                            throw new Exception("Error calling object: " + ex.Message, ex);
                        }
                    }
                }

                // If we still couldn't find the function, it's likely a global function that's not defined
                if (Function is IdentifierNode idNode)
                {
                    // Return an undefined object for missing global functions to avoid hard errors
                    // This is more compatible with Jinja2 behavior
                    return context.Environment.Undefined;
                }

                // Get function name if possible
                string funcName =
                    Function is AttributeNode attrNodeForError ?
                    $"{attrNodeForError.Object}.{attrNodeForError.AttributeName}" :
                    Function.GetType().Name;

                // Only attribute-based or other non-identifier callees reach this; unknown
                // identifiers return Undefined above.
                throw new Exception($"'{funcName}' is not callable");
            }
        }

        /// <summary>
        /// Converts method arguments to appropriate types for invocation
        /// </summary>
        private static object?[] ConvertArguments(object?[] args, ParameterInfo[] parameters)
        {
            // Special handling for params arrays
            if (parameters.Length > 0 && parameters[parameters.Length - 1].IsDefined(typeof(ParamArrayAttribute), false))
            {
                // The result always has exactly parameters.Length slots, and any trailing
                // arguments are collected into the params array.
                var impromptuArgs = new object?[parameters.Length];
                var paramsParam = parameters[parameters.Length - 1];
                var elementType = paramsParam.ParameterType.GetElementType();

                // Convert regular parameters first
                for (int i = 0; i < parameters.Length - 1; i++)
                {
                    // This assumes args covers every fixed parameter, which the params selection
                    // guaranteed; a method chosen only by arity can reach here without that
                    // guarantee.
                    impromptuArgs[i] = ConvertSingleArgument(args[i], parameters[i].ParameterType);
                }

                // Handle params array
                var numParamsArgs = args.Length - (parameters.Length - 1);
                // Example: three parameters with the last being params, and two arguments, gives 2
                // - (3 - 1) = 0, so an empty array of the element type is passed.
                if (numParamsArgs == 0)
                {
                    // Empty array
                    impromptuArgs[parameters.Length - 1] = Array.CreateInstance(elementType!, 0);
                }
                else
                {
                    // Check if there's already an array as the last argument
                    if (numParamsArgs == 1 && args[parameters.Length - 1] is Array existingArray &&
                        paramsParam.ParameterType.IsAssignableFrom(existingArray.GetType()))
                    {
                        // An array passed as the only params argument is forwarded unchanged, not
                        // wrapped as a single element.
                        impromptuArgs[parameters.Length - 1] = existingArray;
                    }
                    else
                    {
                        // Create and populate a new array
                        var paramsArray = Array.CreateInstance(elementType!, numParamsArgs);
                        for (int i = 0; i < numParamsArgs; i++)
                        {
                            var convertedArg = args[parameters.Length - 1 + i];

                            // Special handling for char arrays
                            // If the element type is char, ensure we get individual character values
                            if (elementType == typeof(char) && convertedArg is string strValue)
                            {
                                // If we're converting a string by account of it being a param array
                                // of chars, just use the first character
                                if (strValue.Length == 1)
                                    convertedArg = strValue[0];
                                else
                                {
                                    // If there are multiple characters, convert to char array first
                                    char[] chars = strValue.ToCharArray();
                                    // A multi-character string passed to a char params slot keeps
                                    // only its first character, so "ab" becomes 'a'; an empty
                                    // string becomes null.
                                    if (chars.Length > 1)
                                        convertedArg = chars[0];
                                    else if (chars.Length == 1)
                                        convertedArg = chars[0];
                                    else
                                        convertedArg = null;
                                }
                            }
                            else
                            {
                                // If the conversion fails, the original value comes back, and
                                // SetValue then throws for an incompatible element type.
                                convertedArg = ConvertSingleArgument(convertedArg, elementType!);
                            }

                            // SetValue with null into a char array stores the default '\0'.
                            paramsArray.SetValue(convertedArg, i);
                        }
                        impromptuArgs[parameters.Length - 1] = paramsArray;
                    }
                }

                // This covers the params path only; non-params methods use the positional loop
                // below.
                return impromptuArgs;
            }

            // Regular parameter conversion
            var result = new object?[args.Length];
            for (int i = 0; i < args.Length; i++)
            {
                // Extra arguments beyond the declared parameters are passed through unconverted,
                // so Invoke will reject the count mismatch.
                if (i >= parameters.Length)
                {
                    result[i] = args[i];
                    continue;
                }

                // Missing trailing arguments are not padded with defaults, so a method chosen only
                // because it has defaults still fails at Invoke.
                result[i] = ConvertSingleArgument(args[i], parameters[i].ParameterType);
            }
            return result;
        }

        /// <summary>
        /// Converts a single argument to the target parameter type
        /// </summary>
        private static object? ConvertSingleArgument(object? arg, Type paramType)
        {
            // Null is passed through as is; for a non-nullable value-type parameter, Invoke will
            // throw.
            if (arg == null)
                return null;

            // Skip if already the correct type
            if (paramType.IsAssignableFrom(arg.GetType()))
                return arg;

            // Try direct conversion first
            try
            {
                // Special case for string parameters to support method string formatting
                if (paramType == typeof(string))
                    return arg.ToString();

                // Special case for string to char conversion (important for params methods)
                // This helps with string.Join and other methods that take char params
                if (paramType == typeof(char) && arg is string strVal && strVal.Length == 1)
                    return strVal[0];

                // Special case for handling string methods with char[] parameters
                // For example: string.TrimEnd(char[]) or string.Split(char[])
                if (paramType == typeof(char[]) && arg is string strToChars)
                    return strToChars.ToCharArray();

                // Special case for handling array parameters
                // Many methods expect arrays (like string.Split(string[]))
                if (paramType == typeof(string[]) && arg is string strToArray)
                    return new[] { strToArray };

                // Special case for converting long to int
                if (paramType == typeof(int) && arg is long longVal)
                    return Convert.ToInt32(longVal);

                // Special case for converting double to int
                if (paramType == typeof(int) && arg is double doubleVal)
                    return Convert.ToInt32(doubleVal);

                // Handle numeric types conversions
                if (IsNumericType(paramType))
                {
                    // Convert.ChangeType uses the current culture and throws on overflow, for
                    // example 300 to byte; the catch below then returns the original value.
                    return Convert.ChangeType(arg, paramType);
                }

                // For other types, use general conversion
                return Convert.ChangeType(arg, paramType);
            }
            catch
            {
                // If conversion fails, return the original value and let reflection try
                return arg;
            }
        }

        /// <summary>
        /// Checks if a type is one of .NET's numeric types
        /// </summary>
        private static bool IsNumericType(Type type)
        {
            return type == typeof(byte) ||
                   type == typeof(sbyte) ||
                   type == typeof(short) ||
                   type == typeof(ushort) ||
                   type == typeof(int) ||
                   type == typeof(uint) ||
                   type == typeof(long) ||
                   type == typeof(ulong) ||
                   type == typeof(float) ||
                   type == typeof(double) ||
                   type == typeof(decimal);
        }

        /// <summary>
        /// Gets items from an object as if it were a dictionary.
        /// Handles both actual dictionaries and constructs key-value pairs from objects with properties.
        /// </summary>
        private static IEnumerable<object> GetItemsFromObject(object? obj)
        {
            // Null or Undefined gives an empty sequence, so a for-loop over .items() renders
            // nothing.
            if (obj == null || obj is Undefined)
                return new List<object>();

            // Case 1: Object is a Python-style dictionary (most common case for our mock objects)
            if (obj is IDictionary<string, object> dictStringObj)
            {
                var results = new List<object>();
                foreach (var kvp in dictStringObj)
                {
                    // The generic string-keyed dictionary is checked first so its values keep
                    // their original types without DictionaryEntry boxing.
                    results.Add(new Filters.KeyValuePair(kvp.Key, kvp.Value));
                }
                return results;
            }

            // Case 2: Object is a .NET dictionary
            if (obj is System.Collections.IDictionary dict)
            {
                var results = new List<object>();
                foreach (System.Collections.DictionaryEntry entry in dict)
                {
                    // Non-string keys are stringified; a null key becomes "".
                    results.Add(new Filters.KeyValuePair(entry.Key?.ToString() ?? "", entry.Value!));
                }
                return results;
            }

            // Case 3: For objects with properties, create key-value pairs from public properties
            var type = obj.GetType();
            // Any other object exposes its public readable properties, including indexers, so
            // GetValue on an indexed property throws because no index is supplied.
            var props = type.GetProperties();

            var items = new List<object>();
            foreach (var prop in props)
            {
                if (prop.CanRead)
                {
                    items.Add(new Filters.KeyValuePair(prop.Name, prop.GetValue(obj)!));
                }
            }

            return items;
        }

        /// <summary>
        /// Finds the best method match from a list of candidate methods based on argument types
        /// </summary>
        private static MethodInfo? FindBestMethodMatch(List<MethodInfo> methods, object?[] args)
        {
            // Rank methods by closest match to provided arguments
            var rankedMethods = new List<(MethodInfo Method, int Score)>();

            foreach (var method in methods)
            {
                var parameters = method.GetParameters();
                // Scores: exact type 10, assignable 5, numeric conversion 2, string parameter 1,
                // null into a reference type 1, and each params element 3; methods with any
                // incompatible argument are dropped.
                int score = 0;
                bool canConvert = true;

                // Check each parameter
                for (int i = 0; i < parameters.Length; i++)
                {
                    var paramType = parameters[i].ParameterType;

                    // Handle params array
                    if (i == parameters.Length - 1 &&
                        parameters[i].GetCustomAttribute<ParamArrayAttribute>() != null)
                    {
                        var elementType = paramType.GetElementType();
                        if (elementType != null)
                        {
                            // Check if remaining args can be converted to this type
                            for (int j = i; j < args.Length; j++)
                            {
                                if (args[j] == null)
                                {
                                    if (!elementType.IsValueType || Nullable.GetUnderlyingType(elementType) != null)
                                        score += 1; // Small score for nullable compatibility
                                }
                                else if (elementType.IsAssignableFrom(args[j]!.GetType()))
                                {
                                    score += 3; // Good score for params array match
                                }
                                else
                                {
                                    canConvert = false;
                                    break;
                                }
                            }
                        }
                        // The params parameter is always last, so scoring stops here.
                        break;
                    }

                    // Not enough arguments
                    if (i >= args.Length)
                    {
                        // If parameter has default value, it's still compatible
                        if (parameters[i].HasDefaultValue)
                            continue;

                        canConvert = false;
                        break;
                    }

                    var arg = args[i];

                    // Null is compatible with any reference type or nullable value type
                    if (arg == null)
                    {
                        if (!paramType.IsValueType || Nullable.GetUnderlyingType(paramType) != null)
                            score += 1; // Small score for null compatibility
                        else
                        {
                            canConvert = false;
                            break;
                        }
                        continue;
                    }

                    // Direct type match gets highest score
                    if (paramType == arg.GetType())
                    {
                        // Example: the arguments ("a", 1L) score 10+10 against (string, long) but
                        // 10+2 against (string, int), so the first overload wins.
                        score += 10;
                    }
                    // Type is assignable (inheritance/interface)
                    else if (paramType.IsAssignableFrom(arg.GetType()))
                    {
                        score += 5;
                    }
                    // There's a conversion between them (we'll assume it might work)
                    else if (IsNumericConversion(arg.GetType(), paramType))
                    {
                        score += 2;
                    }
                    // String parameter is compatible but low priority
                    else if (paramType == typeof(string))
                    {
                        // Any argument fits a string parameter because ConvertSingleArgument calls
                        // ToString() on it.
                        score += 1;
                    }
                    else
                    {
                        canConvert = false;
                        break;
                    }
                }

                if (canConvert)
                {
                    // Ties keep their input order, because OrderByDescending is a stable sort.
                    rankedMethods.Add((method, score));
                }
            }

            // Return highest scoring method
            return rankedMethods.OrderByDescending(m => m.Score).FirstOrDefault().Method;
        }

        /// <summary>
        /// Determines whether a method may be invoked on a value from within a template.
        /// Reflection objects and methods exposing type metadata are not reachable.
        /// </summary>
        private static bool IsCallableFromTemplate(MethodInfo method, object target)
        {
            // Reflection objects used as receivers are refused outright, so no method on them can
            // be reached from templates.
            if (target is MemberInfo || target is Assembly || target is Module)
                return false;

            // GetType() is blocked by name and declaring type, which keeps template code from
            // getting a Type and reaching reflection.
            if (method.DeclaringType == typeof(object) && method.Name == nameof(object.GetType))
                return false;

            var returnType = method.ReturnType;
            // Any method whose return type is a MemberInfo, Assembly or Module is excluded,
            // whatever its name.
            return !(typeof(MemberInfo).IsAssignableFrom(returnType) ||
                     typeof(Assembly).IsAssignableFrom(returnType) ||
                     typeof(Module).IsAssignableFrom(returnType));
        }

        private static bool IsNumericConversion(Type from, Type to)
        {
            // List of numeric types that can generally be converted among themselves
            var numericTypes = new[] {
                typeof(byte), typeof(sbyte), typeof(short), typeof(ushort),
                typeof(int), typeof(uint), typeof(long), typeof(ulong),
                typeof(float), typeof(double), typeof(decimal)
            };

            // Check if both types are numeric and convertible
            return numericTypes.Contains(from) && numericTypes.Contains(to);
        }
    }
}
