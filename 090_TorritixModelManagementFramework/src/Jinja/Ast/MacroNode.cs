using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a macro definition block
    /// </summary>
    internal class MacroNode : BlockNode
    {
        /// <summary>
        /// Initializes a new instance of the MacroNode class
        /// </summary>
        /// <param name="name">The macro name</param>
        /// <param name="parameters">The macro parameters with default values</param>
        /// <param name="body">The macro body statements</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public MacroNode(string name, List<(string Name, ExpressionNode DefaultValue)> parameters, List<AstNode> body, int line, int column)
            : base(line, column)
        {
            // The arguments are stored without null checks, so a null name, parameter list or body
            // only fails when it is registered or executed.
            Name = name;
            Parameters = parameters;
            Body = body;
        }

        /// <summary>
        /// Gets the macro name
        /// </summary>
        public string Name { get; }

        /// <summary>
        /// Gets the macro parameters with their default values
        /// </summary>
        public List<(string Name, ExpressionNode DefaultValue)> Parameters { get; }

        /// <summary>
        /// Gets the macro body statements
        /// </summary>
        public List<AstNode> Body { get; }

        /// <summary>
        /// Renders the macro definition (registers it in the context)
        /// </summary>
        /// <param name="context">The render context</param>
        public override void Render(RenderContext context)
        {
            // Register the macro in the context
            context.RegisterMacro(Name, this);
        }
        
        /// <summary>
        /// Evaluates the macro definition by registering it
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>Always returns null</returns>
        public override object Evaluate(RenderContext context)
        {
            // Register the macro; definitions produce no value
            Render(context);
            return null;
        }

        /// <summary>
        /// Executes the macro with the given arguments
        /// </summary>
        /// <param name="parentContext">The parent render context</param>
        /// <param name="arguments">The evaluated arguments</param>
        /// <returns>The macro output</returns>
        public string Execute(RenderContext parentContext, Dictionary<string, object> arguments)
        {
            // Create a new context that inherits from the parent
            var macroContext = new RenderContext(parentContext.Environment);

            // Copy variables from parent context
            foreach (var kvp in parentContext.Variables)
            {
                // The macro gets a flat copy of the parent's variables, so a set inside the macro
                // does not change the caller's variables.
                macroContext.Variables[kvp.Key] = kvp.Value;
            }

            // Set macro parameters
            foreach (var (paramName, defaultValue) in Parameters)
            {
                // Explicitly passed arguments take priority over defaults. Argument names that
                // match no parameter are ignored.
                if (arguments.TryGetValue(paramName, out var argValue))
                {
                    macroContext.Variables[paramName] = argValue;
                }
                else if (defaultValue != null)
                {
                    // Defaults are evaluated in the caller's context, not the macro's, so one
                    // default cannot refer to an earlier parameter.
                    macroContext.Variables[paramName] = defaultValue.Evaluate(parentContext);
                }
                else
                {
                    // A missing parameter with no default becomes null, which is falsy, instead of
                    // undefined.
                    macroContext.Variables[paramName] = null;
                }
            }

            // Render the macro body
            var output = new StringBuilder();
            // Output goes to a private buffer, so the macro returns text rather than writing into
            // the caller's output.
            macroContext.Output = output;

            // Render macro body without whitespace control initially
            WhitespaceControlHelper.RenderNodesWithWhitespaceControl(Body, macroContext, false, false);

            return output.ToString();
        }
    }
}
