using System;
using System.Collections.Generic;
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast
{
    /// <summary>
    /// Represents an if conditional node in the AST
    /// </summary>
    internal class IfBlockNode : BlockNode
    {
        /// <summary>
        /// Initializes a new instance of the IfBlockNode class
        /// </summary>
        /// <param name="condition">The condition expression</param>
        /// <param name="body">The main if body</param>
        /// <param name="elifBranches">The elif branches</param>
        /// <param name="elseBody">The else body</param>
        /// <param name="line">The line number</param>
        /// <param name="column">The column number</param>
        public IfBlockNode(ExpressionNode condition, List<AstNode> body, List<(ExpressionNode Condition, List<AstNode> Body)> elifBranches, List<AstNode> elseBody, int line, int column)
            : base(line, column)
        {
            // The condition and the main body are required. A null elif list becomes an empty one,
            // and a null else body renders nothing.
            Condition = condition ?? throw new ArgumentNullException(nameof(condition));
            Body = body ?? throw new ArgumentNullException(nameof(body));
            ElifBranches = elifBranches ?? new List<(ExpressionNode, List<AstNode>)>();
            ElseBody = elseBody;
        }

        /// <summary>
        /// Gets the condition expression
        /// </summary>
        public ExpressionNode Condition { get; }

        /// <summary>
        /// Gets the main if body
        /// </summary>
        public List<AstNode> Body { get; }

        /// <summary>
        /// Gets the elif branches
        /// </summary>
        public List<(ExpressionNode Condition, List<AstNode> Body)> ElifBranches { get; }

        /// <summary>
        /// Gets the else body
        /// </summary>
        public List<AstNode> ElseBody { get; }

        /// <summary>
        /// Renders the if node
        /// </summary>
        /// <param name="context">The render context</param>
        public override void Render(RenderContext context)
        {
            // Handle trim_blocks - trim whitespace after tag end unconditionally (transfer to next text section)
            if (TrimRight)
            {
                // Unlike ForBlockNode, this node has no TrimLeft handling and no EndTrimLeft trim
                // after the body.
                context.SetTrimNextWhitespace();
            }

            // Evaluate the main condition
            if (IsTruthy(Condition.Evaluate(context)))
            {
                // Render main body with whitespace control - the last node gets TrimRight transferred, first node gets EndTrimLeft transferred
                WhitespaceControlHelper.RenderNodesWithWhitespaceControl(Body, context, TrimRight, EndTrimLeft);
            }
            else
            {
                // Check elif conditions
                bool elifExecuted = false;
                // Elif conditions are evaluated in order and stop at the first truthy one, so
                // later conditions are never evaluated.
                foreach (var elifBranch in ElifBranches)
                {
                    var elifCondition = elifBranch.Condition;
                    var elifBody = elifBranch.Body;

                    // Each elif body receives the same whitespace flags as the main body.
                    if (IsTruthy(elifCondition.Evaluate(context)))
                    {
                        // Render elif body with whitespace control - the last node gets TrimRight transferred, first node gets EndTrimLeft transferred
                        WhitespaceControlHelper.RenderNodesWithWhitespaceControl(elifBody, context, TrimRight, EndTrimLeft);
                        elifExecuted = true;
                        break;
                    }
                }

                // If no elif was executed, render else body
                if (!elifExecuted && ElseBody != null)
                {
                    // Render else body with whitespace control - the last node gets TrimRight transferred, first node gets EndTrimLeft transferred
                    WhitespaceControlHelper.RenderNodesWithWhitespaceControl(ElseBody, context, TrimRight, EndTrimLeft);
                }
            }

            // Handle EndTrimRight - trim whitespace after the end tag
            // This applies regardless of which condition branch was executed
            if (EndTrimRight)
            {
                context.SetTrimNextWhitespace();
            }
        }

        /// <summary>
        /// Evaluates the if block (not applicable as it doesn't return a value)
        /// </summary>
        /// <param name="context">The render context</param>
        /// <returns>Always returns null</returns>
        public override object Evaluate(RenderContext context)
        {
            // If blocks don't return values themselves
            Render(context);
            return null;
        }

        /// <summary>
        /// Determines if a value is truthy
        /// </summary>
        /// <param name="value">The value to test</param>
        /// <returns>True if truthy</returns>
        private static bool IsTruthy(object value)
        {
            // These truthiness rules match ForBlockNode.IsTruthy, and the two copies must change
            // together to stay consistent.
            if (value == null || value is Runtime.Undefined)
                return false;
            if (value is bool b)
                return b;
            if (value is string str)
                return !string.IsNullOrEmpty(str);
            if (value is System.Collections.IEnumerable enumerable && !(value is string))
            {
                foreach (var _ in enumerable)
                    return true;
                return false;
            }
            if (value is double d)
                return d != 0;
            if (value is int i)
                return i != 0;
            return true;
        }
    }
}
