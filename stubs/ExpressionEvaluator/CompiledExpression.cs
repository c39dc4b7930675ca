// Stand-in for the ExpressionEvaluator library (TypeRegistry, CompiledExpression) that no registry serves: only
// the members this program calls. It is an adapter: the evaluation itself is done by the served package
// CodingSeb.ExpressionEvaluator. Script parameters are written @name; a parameter that is a string dictionary
// also gives each entry as @key; string values that read as numbers are bound as doubles.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace ExpressionEvaluator
{
    /// <summary>The namespaces whose types a script may name.</summary>
    public class TypeRegistry
    {
        internal readonly List<string> Namespaces = new List<string>();

        /// <summary>Registers the default set (System, System.Linq, System.Text, …).</summary>
        public void RegisterDefaultTypes()
        {
            Namespaces.AddRange(new CodingSeb.ExpressionEvaluator.ExpressionEvaluator().Namespaces);
        }
    }

    /// <summary>An expression turned into a delegate whose arguments are bound to the named parameters.</summary>
    public class CompiledExpression
    {
        // A string literal (kept as it is) or the @ in front of a name (dropped).
        private static readonly Regex ParameterMark = new Regex("\"(?:[^\"\\\\]|\\\\.)*\"|@(?=[\\p{L}_])");

        private readonly string expression;
        private string[] names;

        public CompiledExpression(string expression)
        {
            this.expression = ParameterMark.Replace(expression, m => m.Value == "@" ? "" : m.Value);
        }

        public TypeRegistry TypeRegistry { get; set; }

        public TDelegate Compile<TDelegate>(params string[] parameterNames) where TDelegate : Delegate
        {
            names = parameterNames.Select(n => n.TrimStart('@')).ToArray();
            var invoke = typeof(TDelegate).GetMethod("Invoke");
            var parameters = invoke.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
            var args = Expression.NewArrayInit(typeof(object), parameters.Select(p => Expression.Convert(p, typeof(object))));
            var body = Expression.Convert(Expression.Call(Expression.Constant(this), nameof(Evaluate), null, args), invoke.ReturnType);
            return Expression.Lambda<TDelegate>(body, parameters).Compile();
        }

        private object Evaluate(object[] args)
        {
            var evaluator = new CodingSeb.ExpressionEvaluator.ExpressionEvaluator();
            if (TypeRegistry != null)
            {
                evaluator.Namespaces = new List<string>(TypeRegistry.Namespaces);
            }
            for (int i = 0; i < names.Length && i < args.Length; i++)
            {
                if (args[i] is IEnumerable<KeyValuePair<string, string>> entries)
                {
                    foreach (var entry in entries)
                    {
                        evaluator.Variables[entry.Key] = Value(entry.Value);
                    }
                }
                evaluator.Variables[names[i]] = args[i] is string text ? Value(text) : args[i];
            }
            return evaluator.Evaluate(expression);
        }

        private static object Value(string text)
        {
            return double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double number) ? (object)number : text;
        }
    }
}
