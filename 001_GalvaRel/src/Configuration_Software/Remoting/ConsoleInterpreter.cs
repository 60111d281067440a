/*
 * Runs text commands of the form "!Name:arg1,arg2;" against delegates registered by name. Every
 * AddFunktion overload passes through one check that admits only numeric, string and void types
 * before appending to the shared list, and the constructor registers ListAllCmds and Echo. ExecCmd
 * takes the name from the regex and finds the matching entry. It then converts up to five text
 * arguments to the delegate's parameter types and calls it through reflection, returning its
 * result, or null for void.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Globalization;
using System.ComponentModel.Composition;

namespace Configuration_Software.Remoting
{
    [Export(typeof(IConsoleInterpreter))]
    public class ConsoleInterpreter : IConsoleInterpreter
    {
        #region * private methods *
        /// <summary>
        /// Types a command may take or return. Void lets Action delegates pass the return check,
        /// while bool, char or decimal parameters are rejected.
        /// </summary>
        Type[] allowedTypes = new Type[] { typeof(sbyte), typeof(byte), typeof(short), typeof(ushort), typeof(uint), typeof(int), typeof(long), typeof(ulong), typeof(float), typeof(double), typeof(void), typeof(string) };

        /// <summary>
        /// Matches "!", a name up to the first colon, then optionally a colon with up to five
        /// comma-separated arguments, and a closing ";". It is not anchored, so the first such span
        /// in the text is used. For example, "!Echo: hi ;" gives CmdName "Echo" and P1 " hi ".
        /// </summary>
        Regex regEx = new Regex(@"!(?<CmdName>[^:]*)(:(?<P1>[^,]*)(,(?<P2>[^,]*))?(,(?<P3>[^,]*))?(,(?<P4>[^,]*))?(,(?<P5>[^,]*))?)?;", RegexOptions.Compiled);

        /// <summary>
        /// Names are not checked for duplicates and lookup is exact and case-sensitive, so a
        /// command always resolves to the earliest entry with that name.
        /// </summary>
        List<Tuple<string, Delegate>> functionList = new List<Tuple<string, Delegate>>();

        public ConsoleInterpreter()
        {
            AddFunktion<string>("ListAllCmds", ListAllCmdsMethod);
            AddFunktion<string, string>("Echo", EchoMethod);
        }

        public object ExecCmd(string cmdNameWithParameter_Combi)
        {
            string cmdName = GetCmdName(cmdNameWithParameter_Combi);

            // Null means the text did not match the command pattern at all; this is reported as a
            // null result rather than an error.
            if (cmdName == null)
            {
                return null;
            }

            Tuple<string, Delegate> deleg = functionList.FirstOrDefault(c => c.Item1.Equals(cmdName));

            if (deleg == null)
            {
                throw new Exception("Function unknown");
            }

            try
            {
                Type[] paramTypes = deleg.Item2.Method.GetParameters().Select(x => x.ParameterType).ToArray();
                // Only the first paramTypes.Length of the five slots are filled, so dropping nulls
                // trims the unused tail to the count DynamicInvoke expects.
                object[] paramValues = GetParameter(cmdNameWithParameter_Combi, paramTypes).Where(x => x != null).ToArray();

                return deleg.Item2.DynamicInvoke(paramValues);
            }
            catch (TargetInvocationException tiE)
            {
                // Exceptions raised inside the command arrive wrapped, and the inner one is
                // rethrown unwrapped. The exception is one whose message starts with the German
                // cross-thread-operation text, which is swallowed and yields null.
                if (tiE.InnerException != null && tiE.InnerException.Message != "")
                {
                    if (tiE.InnerException.Message.StartsWith("Ungültiger threadübergreifender Vorgang"))
                    {
                        return null;
                    }
                    else
                    {
                        throw tiE.InnerException;
                    }
                }
                throw tiE;
            }
            catch (Exception E)
            {
                throw new Exception(E.Message);
            }
        }

        /// <summary>
        /// Strings are trimmed of spaces and then double quotes, so ' "a b" ' becomes a b. Other
        /// types go through Convert.ChangeType with the invariant culture, so "1.5" parses with a
        /// dot as the decimal separator and "300" for a byte throws an overflow.
        /// </summary>
        private object[] GetParameter(string cmdNameWithParameter_Combi, Type[] types)
        {
            Match m = regEx.Match(cmdNameWithParameter_Combi);

            string[] paramStringValues = new string[5];
            if (m.Success)
            {
                paramStringValues[0] = (m.Groups["P1"].Success ? m.Groups["P1"].Value : null);
                paramStringValues[1] = (m.Groups["P2"].Success ? m.Groups["P2"].Value : null);
                paramStringValues[2] = (m.Groups["P3"].Success ? m.Groups["P3"].Value : null);
                paramStringValues[3] = (m.Groups["P4"].Success ? m.Groups["P4"].Value : null);
                paramStringValues[4] = (m.Groups["P5"].Success ? m.Groups["P5"].Value : null);
            }
            else
            {
                return null;
            }

            // An empty argument still counts: "!Echo:;" supplies one empty string, while "!Echo;"
            // supplies none and fails here.
            if (types.Length != paramStringValues.Where(x => x != null).Count())
            {
                throw new ArgumentException("wrong amount of parameters");
            }

            object[] retValue = new object[paramStringValues.Length];

            for (int i = 0; i < types.Length; i++)
            {
                if (types[i] == typeof(string))
                {
                    retValue[i] = paramStringValues[i].Trim(' ').Trim('"');
                }
                else
                {
                    retValue[i] = Convert.ChangeType(paramStringValues[i], types[i], CultureInfo.InvariantCulture);
                }
            }

            return retValue;
        }

        private string GetCmdName(string cmdNameWithParameter_Combi)
        {
            Match m = regEx.Match(cmdNameWithParameter_Combi);

            if (m.Success && m.Groups["CmdName"].Success)
            {
                return m.Groups["CmdName"].Value;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Reads the list at call time, so commands added later are included in registration order;
        /// with only the built-ins it returns "ListAllCmds,Echo".
        /// </summary>
        private string ListAllCmdsMethod()
        {
            return String.Join(",", functionList.Select(x => x.Item1).ToArray());
        }

        private static string EchoMethod(string input)
        {
            return input;
        }

        /// <summary>
        /// Validation runs before the add, so a rejected delegate leaves the list unchanged. For a
        /// Func the last type argument is the return type, so Func&lt;T1,T2,T3,T4,T5&gt; takes four
        /// parameters.
        /// </summary>
        private void CheckFunctionAndAddItToFunctionList(string cmdName, Delegate function)
        {
            if(function == null)
            {
                throw new ArgumentNullException("function is null");
            }

            if (function.Method.GetParameters().Any(x => !allowedTypes.Contains(x.ParameterType)))
            {
                throw new ArgumentException("Method contains non atomic parameters");
            }

            if (function.Method.ReturnType != null && !allowedTypes.Contains(function.Method.ReturnType))
            {
                throw new ArgumentException("Method return non atomic type");
            }

            functionList.Add(new Tuple<string,Delegate>(cmdName, function));
        }
        #endregion

        #region * IConsoleInterpreter implementation *

        public void AddFunktion<T1, T2, T3, T4, T5>(string cmdName, Action<T1, T2, T3, T4, T5> function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }

        public void AddFunktion<T1, T2, T3, T4, T5>(string cmdName, Func<T1, T2, T3, T4, T5> function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }

        public void AddFunktion<T1, T2, T3, T4>(string cmdName, Action<T1, T2, T3, T4> function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }

        public void AddFunktion<T1, T2, T3, T4>(string cmdName, Func<T1, T2, T3, T4> function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }

        public void AddFunktion<T1, T2, T3>(string cmdName, Action<T1, T2, T3> function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }

        public void AddFunktion<T1, T2, T3>(string cmdName, Func<T1, T2, T3> function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }

        public void AddFunktion<T1, T2>(string cmdName, Action<T1, T2> function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }

        public void AddFunktion<T1, T2>(string cmdName, Func<T1, T2> function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }

        public void AddFunktion<T>(string cmdName, Action<T> function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }

        public void AddFunktion<T>(string cmdName, Func<T> function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }

        public void AddFunktion(string cmdName, Action function)
        {
            CheckFunctionAndAddItToFunctionList(cmdName, function);
        }
        #endregion
    }
}
