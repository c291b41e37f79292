/*
 * Applies a prefix operator to one evaluated operand. `+` and `-` produce a double, and `not`
 * produces a bool from Jinja-style truthiness.
 */
using Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Runtime;
using System;
using System.Collections;

namespace Torritix.ModelManagement.Framework.PromptTemplating.Jinja.Ast;

internal class UnaryOpNode : ExpressionNode
{
    public UnaryOpNode(string op, ExpressionNode operand, int line, int column)
        : base(line, column)
    {
        Operator = op ?? throw new ArgumentNullException(nameof(op));
        Operand = operand ?? throw new ArgumentNullException(nameof(operand));
    }

    public string Operator { get; }
    public ExpressionNode Operand { get; }

    public override object? Evaluate(RenderContext context)
    {
        var operand = Operand.Evaluate(context);

        // The operator is lowercased, so `NOT` matches `not`. Any other operator throws
        // NotSupportedException, but only after the operand has already been evaluated.
        object? result = Operator.ToLower() switch
        {
            "+" => ToNumber(operand),
            "-" => -ToNumber(operand),
            "not" => !IsTruthy(operand),
            _ => throw new NotSupportedException($"Unsupported unary operator: {Operator}")
        };
        context.Environment.Configuration.Log?.Debug($"[UnaryOpNode] Operator: '{Operator}', Value: '{operand}' (Type: {operand?.GetType().Name}), Result: '{result}' (Type: {result.GetType().Name})");

        return result;
    }

    private static double ToNumber(object? value)
    {
        if (value == null) return 0;
        if (value is double d) return d;
        if (value is int i) return i;
        if (value is bool b) return b ? 1 : 0;
        if (value is string s && string.IsNullOrEmpty(s)) return 0;

        // Other values go through their string form, parsed with the current culture. `-"3"`
        // yields -3, and text that fails to parse counts as 0.
        if (double.TryParse(value.ToString(), out double result))
            return result;

        return 0;
    }

    private static bool IsTruthy(object? value)
    {
        if (value == null) return false;
        if (value is bool b) return b;
        if (value is string s) return !string.IsNullOrEmpty(s);
        // A non-string enumerable, including a list or dictionary, is true as soon as it yields
        // one item, so an empty collection is false.
        if (value is IEnumerable e && value is not string)
        {
            foreach (var item in e)
                return true;
            return false;
        }
        if (value is double d) return d != 0;
        if (value is int i) return i != 0;
        // Any other type, including numeric types other than int and double, counts as true.
        return true;
    }
}
