using System;
using System.Collections.Generic;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents a set assignment node in the AST
    /// </summary>
    internal class SetNode : BlockNode
    {
        /// <summary>
        /// Initializes a new instance of the SetNode class
        /// </summary>
        /// <param name="target">The assignment target (can be identifier, attribute, or index expression)</param>
        /// <param name="value">The value expression</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public SetNode(ExpressionNode target, ExpressionNode value, int line, int column)
            : base(line, column)
        {
            // Nulls are not checked here, so a null target or value only fails when Render runs.
            Target = target;
            Value = value;
        }

        /// <summary>
        /// Gets the assignment target
        /// </summary>
        public ExpressionNode Target { get; }

        /// <summary>
        /// Gets the value expression
        /// </summary>
        public ExpressionNode Value { get; }

        /// <summary>
        /// Creates a SetNode for variable assignment (convenience constructor)
        /// </summary>
        /// <param name="variableName">The variable name</param>
        /// <param name="value">The value expression</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public SetNode(string variableName, ExpressionNode value, int line, int column)
            : this(new IdentifierNode(variableName, line, column), value, line, column)
        {
        }

        /// <summary>
        /// Renders the assignment node
        /// </summary>
        /// <param name="context">The render context</param>
        public override void Render(RenderContext context)
        {
            // The value is evaluated before the target, so the right-hand side sees the state as
            // it was before the assignment.
            var value = Value.Evaluate(context);

            // An identifier target is set in the current scope, which for a loop body is the loop
            // scope popped at the end.
            if (Target is IdentifierNode identifier)
            {
                context.SetVariable(identifier.Name, value);
            }
            else if (Target is AttributeNode attribute)
            {
                var obj = attribute.Object.Evaluate(context);
                // An ExpandoObject is checked first and written through its dictionary view, so
                // new members can be added.
                if (obj is System.Dynamic.ExpandoObject expando)
                {
                    var dict = (IDictionary<string, object>)expando;
                    dict[attribute.AttributeName] = value;
                }
                else if (obj is System.Collections.Generic.IDictionary<string, object> dictionary)
                {
                    // Dictionary targets accept any key, which creates the entry if it is missing.
                    dictionary[attribute.AttributeName] = value;
                }
                else
                {
                    // Try reflection for object properties
                    var type = obj?.GetType();
                    if (type != null)
                    {
                        // Unlike reads in IndexNode, this lookup is case-sensitive and does not
                        // apply the renamer.
                        var prop = type.GetProperty(attribute.AttributeName);
                        if (prop != null && prop.CanWrite)
                        {
                            prop.SetValue(obj, value);
                        }
                        else
                        {
                            throw new Exception($"Cannot set attribute '{attribute.AttributeName}' on object of type {type.Name}");
                        }
                    }
                    else
                    {
                        throw new Exception($"Cannot set attribute on null object");
                    }
                }
            }
            else
            {
                // Index targets such as a[0] are not assignable and end up here.
                throw new Exception("Invalid assignment target: " + Target.GetType().Name);
            }
        }

        /// <summary>
        /// Evaluates the assignment by performing it
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>Always returns null</returns>
        public override object Evaluate(RenderContext context)
        {
            // Perform the assignment; it produces no value
            Render(context);
            return null;
        }
    }
}
