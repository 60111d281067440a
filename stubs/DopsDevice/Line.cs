// Stand-in for one MMS6370 / DOPS module (firmware 4, communication version 4) on a serial line.
// This file: the device's end of the line (a pseudo-terminal, or a real serial port).
using System;
using System.IO;
using System.IO.Ports;

namespace DopsDevice
{
    /// <summary>
    /// The device's end of the serial line. A real serial port is opened with SerialPort. On a
    /// pseudo-terminal (the far end of a socat pair) Mono's SerialPort.Open fails, because it sets
    /// the DTR/RTS modem signals with an ioctl that a pty does not have ("Inappropriate ioctl for
    /// device"); there the path is opened as a plain file, which reads and writes the same bytes
    /// (socat puts the pty in raw mode, so the line discipline does not touch them).
    /// </summary>
    public sealed class Line : IDisposable
    {
        private readonly SerialPort port;
        private readonly Stream input;
        private readonly Stream output;
        private readonly object writeLock = new object();

        public string Kind { get; private set; }

        private Line(SerialPort port, Stream input, Stream output, string kind)
        {
            this.port = port;
            this.input = input;
            this.output = output;
            Kind = kind;
        }

        public static Line Open(string path, int baud)
        {
            if (!File.Exists(path))
                throw new IOException(path + " does not exist (start socat first, see README)");
            try
            {
                SerialPort sp = new SerialPort(path, baud, Parity.None, 8, StopBits.One);
                sp.Handshake = Handshake.None;
                sp.ReadTimeout = SerialPort.InfiniteTimeout;
                sp.Open();
                return new Line(sp, sp.BaseStream, sp.BaseStream, "SerialPort");
            }
            catch (Exception ex)
            {
                if (ex is UnauthorizedAccessException) throw;
                // A pseudo-terminal: read and write it as a file, one stream per direction so the
                // reader thread can block while answers are written.
                FileStream rd = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                FileStream wr = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
                return new Line(null, rd, wr, "file (SerialPort: " + ex.Message + ")");
            }
        }

        /// <summary>
        /// Blocks until bytes arrive; 0 when the line is gone.
        /// </summary>
        public int Read(byte[] buffer)
        {
            return input.Read(buffer, 0, buffer.Length);
        }

        public void Write(byte[] data)
        {
            lock (writeLock)
            {
                output.Write(data, 0, data.Length);
                output.Flush();
            }
        }

        public void Dispose()
        {
            try
            {
                if (port != null) port.Close();
                else
                {
                    input.Dispose();
                    output.Dispose();
                }
            }
            catch (Exception) { }
        }
    }
}
