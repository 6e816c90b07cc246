using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Versioning;
using System.Threading;

[assembly: SupportedOSPlatform("linux")]

namespace FtpSamples.Tests
{
    /// <summary>
    /// A pyftpdlib server on a free 127.0.0.1 port, serving a folder with a 1536-byte file, a
    /// subfolder and a symlink to the file, for user "user" with password "pass".
    /// </summary>
    public class FtpServerFixture : IDisposable
    {
        private readonly string _root = Directory.CreateTempSubdirectory("ftplist").FullName;
        private readonly Process _server;

        /// <summary>
        /// Makes the folder and starts the server, waiting until it accepts connections.
        /// </summary>
        public FtpServerFixture()
        {
            string file = Path.Combine(_root, "file.bin");
            File.WriteAllBytes(file, new byte[1536]);
            File.SetUnixFileMode(file, UnixFileMode.UserRead | UnixFileMode.UserWrite | UnixFileMode.GroupRead | UnixFileMode.OtherRead);
            Directory.CreateDirectory(Path.Combine(_root, "sub"));
            File.CreateSymbolicLink(Path.Combine(_root, "link"), "file.bin");

            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            Port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _server = Process.Start("/usr/bin/python3", new[] { "-m", "pyftpdlib", "-i", "127.0.0.1", "-p", Port.ToString(), "-d", _root, "-u", "user", "-P", "pass" });
            for (int tries = 0; ; tries++)
            {
                try
                {
                    new TcpClient("127.0.0.1", Port).Dispose();
                    return;
                }
                catch (SocketException) when (tries < 100)
                {
                    Thread.Sleep(100);
                }
            }
        }

        /// <summary>
        /// The server's port.
        /// </summary>
        public int Port { get; }

        /// <summary>
        /// Stops the server and removes the folder.
        /// </summary>
        public void Dispose()
        {
            _server.Kill();
            _server.WaitForExit();
            Directory.Delete(_root, true);
        }
    }
}
