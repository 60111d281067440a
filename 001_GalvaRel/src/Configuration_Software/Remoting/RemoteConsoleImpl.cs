using System;
using System.Collections;
using System.Configuration;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using RemotingSingletons;

namespace Configuration_Software.Remoting
{
    /// <summary>
    /// The remote console of "-Remote": a .NET Remoting singleton on a TCP channel on this
    /// machine (port from the app setting RemoteConsolePort) that runs "!Name:p1,p2;" commands
    /// through the console interpreter. Calls come in on the channel's threads; each command runs
    /// on the thread that started the console, the UI thread, since commands change the UI.
    /// </summary>
    public class RemoteConsoleImpl
    {
        public const string ObjectUri = "RemoteConsole";
        private TcpChannel channel;
        private RemoteConsole console;

        public void Start()
        {
            ConsoleInterpreter interpreter = new ConsoleInterpreter();
            Functions functions = new Functions();
            interpreter.AddFunktion("DisconnectAll", functions.DisconnectAll);
            interpreter.AddFunktion<string>("ListDevices", functions.ListDevices);
            interpreter.AddFunktion<string>("Connect", functions.Connect);
            interpreter.AddFunktion<string, string>("ReceiveAndSaveConfig", functions.ReceiveAndSaveConfig);
            interpreter.AddFunktion<string, string>("OpenAndSendConfig", functions.OpenAndSendConfig);
            interpreter.AddFunktion<string, byte>("ResetConfig", functions.ResetConfig);
            interpreter.AddFunktion<string, string, string>("GetValue", functions.GetValue);

            int port = int.Parse(ConfigurationManager.AppSettings["RemoteConsolePort"] ?? "8701");
            IDictionary properties = new Hashtable { { "port", port }, { "bindTo", "127.0.0.1" }, { "name", ObjectUri } };
            channel = new TcpChannel(properties, null, null);
            ChannelServices.RegisterChannel(channel, false);
            SynchronizationContext ui = SynchronizationContext.Current;
            console = new RemoteConsole(command =>
            {
                if (ui == null) return interpreter.ExecCmd(command);
                object result = null;
                Exception error = null;
                ui.Send(_ =>
                {
                    try { result = interpreter.ExecCmd(command); }
                    catch (Exception ex) { error = ex; }
                }, null);
                if (error != null) throw error;
                return result;
            });
            RemotingServices.Marshal(console, ObjectUri);
        }

        public void Stop()
        {
            if (console != null) RemotingServices.Disconnect(console);
            if (channel != null) ChannelServices.UnregisterChannel(channel);
            console = null;
            channel = null;
        }
    }
}
