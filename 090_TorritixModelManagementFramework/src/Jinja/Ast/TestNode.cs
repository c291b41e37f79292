/*
 * Evaluates a template test such as `value is name(args)`. The test is looked up by name in the
 * environment, the tested value and its arguments are evaluated, and the boolean result is
 * inverted for `is not`.
 */
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;

internal class TestNode : ExpressionNode
{
    public TestNode(ExpressionNode expression, string testName, List<ExpressionNode> arguments, bool isNegated, int line, int column)
        : base(line, column)
    {
        Expression = expression ?? throw new ArgumentNullException(nameof(expression));
        TestName = testName ?? throw new ArgumentNullException(nameof(testName));
        Arguments = arguments ?? new List<ExpressionNode>();
        IsNegated = isNegated;
    }

    public ExpressionNode Expression { get; }
    public string TestName { get; }
    public List<ExpressionNode> Arguments { get; }
    public bool IsNegated { get; }

    public override object Evaluate(RenderContext context)
    {
        var test = context.Environment.GetTest(TestName);
        if (test == null)
        {
            // The lookup happens before any evaluation, so an unknown test fails without
            // evaluating the expression or its arguments.
            throw new Exception($"Unknown test: {TestName}");
        }

        // Evaluate the expression to test
        var value = Expression.Evaluate(context);

        // Evaluate arguments
        var args = new List<object?> { value };
        // The tested value is always the first argument. For `x is name(a, b)` the test receives
        // [x, a, b], evaluated left to right.
        args.AddRange(Arguments.Select(arg => arg.Evaluate(context)));

        // Execute the test
        var result = test.Test(context, args.ToArray());

        // Apply negation if needed
        return IsNegated ? !result : result;
    }
}
