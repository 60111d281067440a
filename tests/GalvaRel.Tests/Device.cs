using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace GalvaRel.Tests
{
    /// <summary>
    /// The device stand-in on one end of a socat pseudo-terminal pair; the program opens HostPort.
    /// Lines written to Console move the machine (e.g. "speed 1200").
    /// </summary>
    public sealed class Device : IDisposable
    {
        private readonly Process socat;
        private readonly Process device;
        public readonly string HostPort;
        public readonly string Serial;

        public Device(string serial = "SIM6370-000001")
        {
            string id = Path.Combine(Path.GetTempPath(), "dops-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            HostPort = id + "-host";
            Serial = serial;
            socat = Start("socat", "pty,raw,echo=0,link=" + HostPort + " pty,raw,echo=0,link=" + id + "-dev");
            for (int i = 0; i < 50 && !File.Exists(id + "-dev"); i++) Thread.Sleep(100);
            device = Start("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DopsDevice.exe") + " " + id + "-dev --serial " + serial + " -q");
        }

        public void Console(string line)
        {
            device.StandardInput.WriteLine(line);
            device.StandardInput.Flush();
        }

        /// <summary>
        /// Its output is read and dropped, so it holds no pipe of the test run open.
        /// </summary>
        private static Process Start(string file, string args)
        {
            Process process = Process.Start(new ProcessStartInfo(file, args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            });
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        public void Dispose()
        {
            foreach (Process p in new[] { device, socat })
            {
                try { if (!p.HasExited) p.Kill(); p.WaitForExit(2000); } catch (InvalidOperationException) { }
            }
        }
    }
}
