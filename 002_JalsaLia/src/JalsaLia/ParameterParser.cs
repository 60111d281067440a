using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace JalsaLia
{
    /// <summary>
    /// The command line: flags such as "-NO_SPLASH" and flags with a value such as "-USER name".
    /// AliasDic maps another spelling of a flag to its name. Flags are matched without regard to case.
    /// </summary>
    public static class ParameterParser
    {
        public static Dictionary<string, string> AliasDic { get; } = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        private static readonly Dictionary<string, string> parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void Parse(string[] args)
        {
            parameters.Clear();
            for (int i = 0; i < args.Length; i++)
            {
                if (!args[i].StartsWith("-")) continue;
                string name = AliasDic.ContainsKey(args[i]) ? AliasDic[args[i]] : args[i];
                bool hasValue = i + 1 < args.Length && !args[i + 1].StartsWith("-");
                parameters[name] = hasValue ? args[++i] : null;
            }
        }

        public static bool FlagEnabled(string flag)
        {
            return parameters.ContainsKey(flag);
        }

        /// <summary>
        /// The value given after the flag, converted to T; default(T) if the flag or its value is missing.
        /// </summary>
        public static T GetParam<T>(string flag)
        {
            string value;
            if (!parameters.TryGetValue(flag, out value) || value == null) return default(T);
            return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.InvariantCulture, value);
        }
    }
}
