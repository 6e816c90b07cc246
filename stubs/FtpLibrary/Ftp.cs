// Stand-in for the outside FTP library's client, with only the members the samples call.
// The FTP protocol itself is handed to the FluentFTP package.
using System;
using ComponentPro.Diagnostics;
using FluentFTP;

namespace ComponentPro.Net
{
    /// <summary>
    /// Handles the ListItemReceived event of <see cref="Ftp"/>.
    /// </summary>
    public delegate void FtpListItemReceivedEventHandler(object sender, FtpListItemReceivedEventArgs e);

    /// <summary>
    /// Carries one entry of a listing as it arrives.
    /// </summary>
    public class FtpListItemReceivedEventArgs : EventArgs
    {
        private readonly FtpFileInfo _file;

        /// <summary>
        /// Creates the event data for one entry.
        /// </summary>
        public FtpListItemReceivedEventArgs(FtpFileInfo file)
        {
            _file = file;
        }

        /// <summary>
        /// The entry received.
        /// </summary>
        public FtpFileInfo File
        {
            get { return _file; }
        }
    }

    /// <summary>
    /// An FTP session: connect, log in, change folder, list it and disconnect.
    /// </summary>
    public class Ftp
    {
        private string _host;
        private int _port;
        private FtpClient _client;

        /// <summary>
        /// Raised for each entry of a listing before ListDirectory returns.
        /// </summary>
        public event FtpListItemReceivedEventHandler ListItemReceived;

        /// <summary>
        /// Sets the server to connect to. FluentFTP logs in as part of connecting, so the
        /// connection itself is opened by Authenticate.
        /// </summary>
        public void Connect(string host, int port)
        {
            _host = host;
            _port = port;
        }

        /// <summary>
        /// Opens the session and logs in; a refused connection or a failed login throws.
        /// </summary>
        public void Authenticate(string userName, string password)
        {
            _client = new FtpClient(_host, userName, password ?? string.Empty, _port);
            _client.LegacyLogger = delegate (FtpTraceLevel level, string message)
            {
                XTrace.WriteLine(message);
            };
            _client.Connect();
        }

        /// <summary>
        /// Changes the remote folder; a missing folder throws.
        /// </summary>
        public void SetCurrentDirectory(string path)
        {
            _client.SetWorkingDirectory(path);
        }

        /// <summary>
        /// Lists the current remote folder from the server's LIST reply, raising
        /// ListItemReceived for each entry.
        /// </summary>
        public FtpFileInfoCollection ListDirectory()
        {
            FtpFileInfoCollection list = new FtpFileInfoCollection();
            foreach (FtpListItem item in _client.GetListing(string.Empty, FtpListOption.ForceList))
            {
                FtpFileInfo file = new FtpFileInfo(item);
                list.Add(file);
                if (ListItemReceived != null)
                {
                    ListItemReceived(this, new FtpListItemReceivedEventArgs(file));
                }
            }
            return list;
        }

        /// <summary>
        /// Ends the session; does nothing when none is open.
        /// </summary>
        public void Disconnect()
        {
            if (_client != null)
            {
                _client.Dispose();
                _client = null;
            }
        }
    }
}
