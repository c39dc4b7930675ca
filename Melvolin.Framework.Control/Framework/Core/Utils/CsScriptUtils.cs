using ExpressionEvaluator;
using System;
using System.Collections.Generic;
using Melvolin.Framework.Core.Utils;
using System.Linq.Expressions;

namespace Melvolin.Framework.Core.Utils
{
    /// <summary>
    /// C#脚本工具类
    /// 
    /// 使用例子：<br></br>
    /// 1.var eval = CsScriptUtils.Eval("1+@a+@b", new Dictionary<string, string>() { { "a", "1" }, { "b", "1" } }); // "3"<br></br>
    /// 2.var eval2 = CsScriptUtils.Eval("\"hi\"+@a+@b", new Dictionary<string, string>() { { "a", "你好" }, { "b", "世界" } }); // "hi你好世界"<br></br>
    /// 3.var eval3 = CsScriptUtils.Eval("((0.1*100)+@v1)*2 + 10", new Dictionary<string, string>() { { "v1", "12" } });
    /// 4.var eval4 = CsScriptUtils.Eval("@v1", new Dictionary<string, string>() { { "v1", "12" } });
    /// </summary>
    public static class CsScriptUtils
    {
        /// <summary>
        /// Shared by every script. Default types are registered once in the static constructor.
        /// </summary>
        public static TypeRegistry types = new TypeRegistry();
        public static Dictionary<string, Func<Dictionary<string, string>, string>> funcDic = new Dictionary<string, Func<Dictionary<string, string>, string>>();

        static CsScriptUtils()
        {
            types.RegisterDefaultTypes();
        }

        /// <summary>
        /// 带参数执行
        /// </summary>
        /// <param name="csScript">脚本内容</param>
        /// <param name="param">参数</param>
        /// <returns></returns>
        public static string Eval(string csScript, Dictionary<string, string> param)
        {
            // The cache is keyed by the exact script text, so scripts that differ only in spacing
            // compile separately. A compile that throws stores nothing, so it is tried again on
            // the next call.
            if (!funcDic.ContainsKey(csScript))
            {
                Compile(csScript);
            }
            return funcDic[csScript](param);
        }
        /// <summary>
        /// 添加脚本到缓存
        /// </summary>
        /// <param name="csScript">脚本内容</param>
        private static void Compile(string csScript)
        {
            // The script is wrapped in parentheses before "" is appended, so the whole expression
            // is converted to a string and not just its last operand.
            var expression = new CompiledExpression("(" + csScript + ")+\"\"") // Add "" to convert to a string
            {
                TypeRegistry = types
            };
            // Inside the script, the parameter dictionary is bound to the name @res.
            funcDic[csScript] = expression.Compile<Func<Dictionary<string, string>, string>>("@res");
        }

        /// <summary>
        /// 简单执行
        /// </summary>
        /// <param name="value"></param>
        /// <param name="script"></param>
        /// <returns></returns>
        public static string SimpleEval(string value, string script)
        {
            // This path is not cached, so it compiles on every call. The input value is bound to
            // the name @VAL.
            var expression =
              new CompiledExpression("(" + script + ")+\"\"") // Add "" to convert to a string
              {
                  TypeRegistry = types
              }.Compile<Func<string, string>>("@VAL");
            return expression.Invoke(value);
        }
    }
}
