using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Melvolin.Framework.Core.Modular.Sensor.Utils
{
    /// <summary>
    /// 文本协议解析: 表达式中的 ${key} 是数据项, 其余部分是正则
    /// </summary>
    public static class AsciiProtocolUtils
    {
        private static readonly Regex KeyRegex = new Regex(@"\$\{(\w+)\}");

        /// <summary>
        /// Fills keys and pattern from keyPattern: "\+UART=${UART}" gives keys ["UART"] and the
        /// regex "\+UART=(?&lt;UART&gt;[^,;\s]+)"
        /// </summary>
        public static void GetAsciiKeyPatternKeyAndPattern(AsciiKeyPattern asciiKeyPattern)
        {
            string source = asciiKeyPattern.keyPattern ?? "";
            asciiKeyPattern.keys = KeyRegex.Matches(source).Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
            asciiKeyPattern.pattern = KeyRegex.Replace(source, m => $"(?<{m.Groups[1].Value}>[^,;\\s]+)");
        }

        /// <summary>
        /// Every key/value pair the patterns find in one line of text
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> ResolvesAsciiByAsciiKeyPatterns(string text, List<AsciiKeyPattern> asciiKeyPatterns)
        {
            foreach (AsciiKeyPattern asciiKeyPattern in asciiKeyPatterns)
            {
                if (string.IsNullOrEmpty(asciiKeyPattern.pattern)) continue;
                Match match = Regex.Match(text, asciiKeyPattern.pattern);
                if (!match.Success) continue;
                foreach (string key in asciiKeyPattern.keys)
                {
                    yield return new KeyValuePair<string, string>(key, match.Groups[key].Value);
                }
            }
        }
    }
}
