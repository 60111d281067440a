using System;

namespace RemotingSingletons
{
    /// <summary>
    /// The object a remote console client calls: one command in, its answer (or error) out.
    /// </summary>
    public class RemoteConsole : MarshalByRefObject
    {
        private readonly Func<string, object> execute;

        public RemoteConsole(Func<string, object> execute)
        {
            this.execute = execute;
        }

        public string Execute(string command)
        {
            try
            {
                object result = execute(command);
                return result == null ? "OK" : result.ToString();
            }
            catch (Exception ex)
            {
                return "Error: " + ex.Message;
            }
        }

        /// <summary>
        /// Lives as long as the program serves it.
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }
    }
}
