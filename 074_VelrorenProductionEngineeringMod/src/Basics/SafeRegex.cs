/*
 * Wraps Regex calls so every pattern runs with a 5-second match timeout. A match that exceeds it
 * throws RegexMatchTimeoutException instead of running on.
 */
using System;
using System.Text.RegularExpressions;

namespace Velroren.Production.Engineering.Model.Infrastructure.Basics
{
    public static class SafeRegex
    {
        private static readonly TimeSpan defaultTimeOut = TimeSpan.FromSeconds(5);
        private const RegexOptions defaultRegexOptions = RegexOptions.None;

        public static Regex Create(string pattern, RegexOptions options = defaultRegexOptions)
        {
            // The timeout stays on the returned Regex and applies to every later match made with
            // it.
            return new Regex(pattern, options, defaultTimeOut);
        }

        public static string Replace(string input, string pattern, string replacement,
            RegexOptions options = defaultRegexOptions)
        {
            return Regex.Replace(input, pattern, replacement, options, defaultTimeOut);
        }

        public static Match Match(string input, string pattern, RegexOptions options = defaultRegexOptions)
        {
            return Regex.Match(input, pattern, options, defaultTimeOut);
        }
    }
}
