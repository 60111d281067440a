/*
 * Contract for registering named commands as Action or Func delegates with up to five parameters
 * and running them from command text. The Func overloads count the return type among their type
 * arguments, so they take one parameter fewer than the Action overloads with the same arity.
 */
using System;

namespace Configuration_Software.Remoting
{
    public interface IConsoleInterpreter
    {
        void AddFunktion(string cmdName, Action function);
        void AddFunktion<T>(string cmdName, Action<T> function);
        void AddFunktion<T1, T2>(string cmdName, Action<T1, T2> function);
        void AddFunktion<T1, T2, T3>(string cmdName, Action<T1, T2, T3> function);
        void AddFunktion<T1, T2, T3, T4>(string cmdName, Action<T1, T2, T3, T4> function);
        void AddFunktion<T1, T2, T3, T4, T5>(string cmdName, Action<T1, T2, T3, T4, T5> function);
        void AddFunktion<T1, T2, T3, T4, T5>(string cmdName, Func<T1, T2, T3, T4, T5> function);
        void AddFunktion<T1, T2, T3, T4>(string cmdName, Func<T1, T2, T3, T4> function);
        void AddFunktion<T1, T2, T3>(string cmdName, Func<T1, T2, T3> function);
        void AddFunktion<T1, T2>(string cmdName, Func<T1, T2> function);
        void AddFunktion<T>(string cmdName, Func<T> function);

        /// <summary>
        /// Takes the full command text, name and arguments together, and returns the command's
        /// result.
        /// </summary>
        object ExecCmd(string cmdNameWithParameter_Combi);      
    }
}
