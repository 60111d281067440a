using System;
using System.Threading.Tasks;
using Configuration_Software.Remoting;
using RemotingSingletons;
using Xunit;

namespace GalvaRel.Tests
{
    /// <summary>
    /// The remote console of "-Remote", called as a client on this machine calls it.
    /// </summary>
    [Collection("Program")]
    public class RemoteConsoleTests : IClassFixture<RemoteConsoleTests.Server>
    {
        /// <summary>
        /// One console for all tests, as the program starts one: the client keeps its connection
        /// to the port open between calls.
        /// </summary>
        public class Server : IDisposable
        {
            private RemoteConsoleImpl remote;

            /// <summary>
            /// Started from a test, on the UI thread that runs the commands.
            /// </summary>
            public void Start()
            {
                if (remote != null) return;
                remote = new RemoteConsoleImpl();
                remote.Start();
            }

            public void Dispose()
            {
                if (remote != null) remote.Stop();
            }
        }

        private readonly RemoteConsole client;
        private readonly ProgramFixture program;

        public RemoteConsoleTests(ProgramFixture program, Server server)
        {
            this.program = program;
            server.Start();
            client = (RemoteConsole)Activator.GetObject(typeof(RemoteConsole), "tcp://127.0.0.1:8701/" + RemoteConsoleImpl.ObjectUri);
        }

        /// <summary>
        /// Sends one command from another thread while this one, the UI thread, runs it.
        /// </summary>
        public string Send(string command)
        {
            Task<string> call = Task.Run(() => client.Execute(command));
            while (!call.Wait(20)) Ui.Pump(20);
            return call.Result;
        }

        [Fact]
        public void ListsItsCommandsAndEchoes()
        {
            Assert.Equal("ListAllCmds,Echo,DisconnectAll,ListDevices,Connect,ReceiveAndSaveConfig,OpenAndSendConfig,ResetConfig,GetValue", Send("!ListAllCmds;"));
            Assert.Equal("hello", Send("!Echo: hello ;"));
        }

        [Fact]
        public void ListsConnectsAndDisconnectsTheMonitorOnline()
        {
            OnlineMonitorFixture monitor = OnlineMonitorFixture.Get(program);
            string serial = monitor.Key.SerialNo;
            Assert.Contains(serial, Send("!ListDevices;"));
            Assert.Equal("OK", Send("!DisconnectAll;"));
            Assert.NotNull(OnlineMonitorFixture.Wait(() => monitor.Key.Online ? null : "", 10));
            Assert.Equal("OK", Send("!Connect:" + serial + ";"));
            Assert.NotNull(OnlineMonitorFixture.Wait(() => monitor.Key.Online ? "" : null, 15));
            Assert.True(int.Parse(Send("!GetValue:" + serial + ",StatusData.Drehzahl;")) > 0);
        }

        [Fact]
        public void ReceivesSavesSendsAndResetsTheConfiguration()
        {
            OnlineMonitorFixture monitor = OnlineMonitorFixture.Get(program);
            string serial = monitor.Key.SerialNo;
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), System.IO.Path.GetRandomFileName() + ".mcfg");
            // an edit that was not sent: the file holds what the module reports
            Plugin_DOPS_300.Core.Module module = (Plugin_DOPS_300.Core.Module)monitor.Key.Module;
            Assert.True(monitor.NoReadQueued(10));
            ushort trip = module.realData.ConfigGen.Gw_Trip;
            module.configData.ConfigGen.Gw_Trip = (ushort)(trip - 50);
            Assert.Equal("OK", Send("!ReceiveAndSaveConfig:" + serial + "," + file + ";"));
            Assert.Contains("<Gw_Trip>" + trip + "</Gw_Trip>", System.IO.File.ReadAllText(file));
            // The read that ReceiveAndSaveConfig queued would overwrite the configuration that ResetConfig loads.
            Assert.True(monitor.NoReadQueued(10));
            Assert.Contains("Backplane", Send("!ResetConfig:" + serial + ",12;"));
            Assert.Equal("OK", Send("!ResetConfig:" + serial + ",14;"));
            Assert.Equal("OK", Send("!OpenAndSendConfig:" + serial + "," + file + ";"));
            Assert.NotNull(OnlineMonitorFixture.Wait(() => Send("!GetValue:" + serial + ",ConfigData.BackplaneCode;") == "14" ? "" : null, 15));
        }

        [Fact]
        public void UnknownCommandSerialNumberOrParameterCountGiveTheirError()
        {
            Assert.Equal("Error: Function unknown", Send("!Restart;"));
            Assert.Equal("Error: Serial number not found", Send("!Connect:99999999;"));
            Assert.Equal("Error: wrong amount of parameters", Send("!GetValue:99999999;"));
        }
    }
}
