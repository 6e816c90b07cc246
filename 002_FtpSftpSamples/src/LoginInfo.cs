/*
 * Holds the connection, proxy, security and transfer settings for the FTP/SFTP samples in one
 * mutable object, and moves them to and from a property store through Util. SaveConfig writes each
 * setting under a fixed key. The static LoadConfig builds a new instance by reading the same keys
 * back, with a default for any key that returns nothing stored. Flags come back by comparing the
 * stored value's text with "True", and enum settings travel as integers cast in both directions.
 * Callers set or edit the properties and call SaveConfig, and a later run calls LoadConfig to get
 * them back.
 */
using System;


using System.Text;

using ComponentPro.Net;

using ComponentPro.IO;



namespace FtpSftpSamples

{
    /// <summary>
    /// Plain state with no validation: any property accepts any value, including null strings or a
    /// negative port, so range checks belong to the callers.
    /// </summary>
    public class LoginInfo

    {

        /// <summary>
        /// LoadConfig turns this on when nothing has been stored.
        /// </summary>
        private bool _ftp;

        private string _server;

        /// <summary>
        /// LoadConfig defaults this to 21 when the store has no value.
        /// </summary>
        private int _port;

        private string _username;

        private string _password;

        /// <summary>
        /// LoadConfig defaults this to "/".
        /// </summary>
        private string _remoteDir;

        /// <summary>
        /// LoadConfig defaults this to the application's base directory.
        /// </summary>
        private string _localDir;

        private bool _pasvMode;

        private bool _utf8Encoding;

        private string _searchPattern;

        /// <summary>
        /// Held as an enum but persisted as a single flag, so any mode other than Recursive is
        /// saved as false and reloads as TopFolder.
        /// </summary>
        private RecursionMode _recursive;

        /// <summary>
        /// Exposed and persisted under the name CreateEmptyDir, not under this field's name.
        /// </summary>
        private bool _uploadEmptyDir;

        private string _proxyServer;

        /// <summary>
        /// LoadConfig defaults this to 1080.
        /// </summary>
        private int _proxyPort;

        private string _proxyUser;

        private string _proxyPassword;

        private string _proxyDomain;

        /// <summary>
        /// Saved as its integer value and cast back on load, so the numeric values of the enum
        /// members are what the stored setting depends on.
        /// </summary>
        private FtpProxyType _proxyType;

        private FtpProxyHttpConnectAuthMethod _proxyMethod;

        private SecurityMode _securityMode;

        private bool _tls;

        private bool _ssl;

        /// <summary>
        /// Kept as a raw int and persisted unchanged. LoadConfig defaults it to 0.
        /// </summary>
        private int _suites;

        private string _certificate;

        /// <summary>
        /// Exposed as ClearCommandChannel and stored under the key "CCC". It is off by default.
        /// </summary>
        private bool _ccc;



        public bool Ftp

        {

            get

            {

                return _ftp;

            }

            set

            {

                _ftp = value;

            }

        }



        public string FtpServer

        {

            get

            {

                return _server;

            }

            set

            {

                _server = value;

            }

        }



        public int FtpPort

        {

            get

            {

                return _port;

            }

            set

            {

                _port = value;

            }

        }



        public string UserName

        {

            get

            {

                return _username;

            }

            set

            {

                _username = value;

            }

        }



        public string Password

        {

            get

            {

                return _password;

            }

            set

            {

                _password = value;

            }

        }



        public string RemoteDir

        {

            get

            {

                return _remoteDir;

            }

            set

            {

                _remoteDir = value;

            }

        }



        public string LocalDir

        {

            get

            {

                return _localDir;

            }

            set

            {

                _localDir = value;

            }

        }



        public bool PasvMode

        {

            get

            {

                return _pasvMode;

            }

            set

            {

                _pasvMode = value;

            }

        }



        public bool Utf8Encoding

        {

            get

            {

                return _utf8Encoding;

            }

            set

            {

                _utf8Encoding = value;

            }

        }



        public string SearchPattern

        {

            get

            {

                return _searchPattern;

            }

            set

            {

                _searchPattern = value;

            }

        }



        public RecursionMode Recursive

        {

            get

            {

                return _recursive;

            }

            set

            {

                _recursive = value;

            }

        }



        /// <summary>
        /// The property name differs from its backing field, _uploadEmptyDir. The save key follows
        /// the property name.
        /// </summary>
        public bool CreateEmptyDir

        {

            get

            {

                return _uploadEmptyDir;

            }

            set

            {

                _uploadEmptyDir = value;

            }

        }



        public string ProxyServer

        {

            get

            {

                return _proxyServer;

            }

            set

            {

                _proxyServer = value;

            }

        }



        public int ProxyPort

        {

            get

            {

                return _proxyPort;

            }

            set

            {

                _proxyPort = value;

            }

        }



        public string ProxyUser

        {

            get

            {

                return _proxyUser;

            }

            set

            {

                _proxyUser = value;

            }

        }



        public string ProxyPassword

        {

            get

            {

                return _proxyPassword;

            }

            set

            {

                _proxyPassword = value;

            }

        }



        public string ProxyDomain

        {

            get

            {

                return _proxyDomain;

            }

            set

            {

                _proxyDomain = value;

            }

        }



        public FtpProxyType ProxyType

        {

            get

            {

                return _proxyType;

            }

            set

            {

                _proxyType = value;

            }

        }



        public FtpProxyHttpConnectAuthMethod ProxyMethod

        {

            get

            {

                return _proxyMethod;

            }

            set

            {

                _proxyMethod = value;

            }

        }



        public SecurityMode SecurityMode

        {

            get

            {

                return _securityMode;

            }

            set

            {

                _securityMode = value;

            }

        }



        public bool Tls

        {

            get

            {

                return _tls;

            }

            set

            {

                _tls = value;

            }

        }



        public bool Ssl

        {

            get

            {

                return _ssl;

            }

            set

            {

                _ssl = value;

            }

        }



        public int Suites

        {

            get

            {

                return _suites;

            }

            set

            {

                _suites = value;

            }

        }



        public string Certificate

        {

            get

            {

                return _certificate;

            }

            set

            {

                _certificate = value;

            }

        }



        public bool ClearCommandChannel

        {

            get

            {

                return _ccc;

            }

            set

            {

                _ccc = value;

            }

        }



        /// <summary>
        /// Each key string here must match the one LoadConfig reads, or the setting silently falls
        /// back to its default. Several keys differ from the property names, for example
        /// "PASVMode", "Encoding", "Security", "TLS", "SSL" and "CCC".
        /// </summary>
        public void SaveConfig()

        {

            Util.SaveProperty("Ftp", Ftp);

            Util.SaveProperty("FtpServer", FtpServer);

            Util.SaveProperty("FtpPort", FtpPort);

            Util.SaveProperty("UserName", UserName);

            Util.SaveProperty("Password", Password);

            Util.SaveProperty("RemoteDir", RemoteDir);

            Util.SaveProperty("LocalDir", LocalDir);

            Util.SaveProperty("PASVMode", PasvMode);

            // The key is "Encoding", but the value written is the UTF-8 flag, not an encoding
            // name.
            Util.SaveProperty("Encoding", Utf8Encoding);

            Util.SaveProperty("ProxyServer", ProxyServer);

            Util.SaveProperty("ProxyPort", ProxyPort);

            Util.SaveProperty("ProxyUser", ProxyUser);

            Util.SaveProperty("ProxyPassword", ProxyPassword);

            Util.SaveProperty("ProxyDomain", ProxyDomain);

            // Both proxy enums are written as ints, matching the GetIntProperty reads in
            // LoadConfig.
            Util.SaveProperty("ProxyType", (int)ProxyType);

            Util.SaveProperty("ProxyMethod", (int)ProxyMethod);

            Util.SaveProperty("Certificate", Certificate);

            Util.SaveProperty("Security", (int)SecurityMode);

            Util.SaveProperty("TLS", Tls);

            Util.SaveProperty("SSL", Ssl);

            Util.SaveProperty("Suites", Suites);

            Util.SaveProperty("CCC", ClearCommandChannel);

            // These last lines pass the backing fields directly, which holds the same values the
            // properties return.
            Util.SaveProperty("SearchPattern", _searchPattern);

            // Recursive is stored as a flag, the form LoadConfig reads back.
            Util.SaveProperty("Recursive", _recursive == RecursionMode.Recursive);

            Util.SaveProperty("CreateEmptyDir", _uploadEmptyDir);

        }



        /// <summary>
        /// Returns a new instance on every call, so edits to one loaded copy do not affect another.
        /// Every property is assigned, so nothing keeps its C# default.
        /// </summary>
        public static LoginInfo LoadConfig()

        {

            LoginInfo info = new LoginInfo();

            // A flag saved as true converts to the text "True" through Boolean.ToString, so it
            // reads back as true. The comparison is case-sensitive, so a stored "true" would read
            // as false.
            info.Ftp = (Util.GetProperty("Ftp", "True").ToString() == "True");

            // String settings are cast straight to string, unlike the flags, which go through
            // ToString.
            info.FtpServer = (string)Util.GetProperty("FtpServer", string.Empty);

            // Integer settings go through GetIntProperty, and the second argument is the fallback.
            info.FtpPort = Util.GetIntProperty("FtpPort", 21);

            info.UserName = (string)Util.GetProperty("UserName", string.Empty);

            info.Password = (string)Util.GetProperty("Password", string.Empty);

            info.RemoteDir = (string)Util.GetProperty("RemoteDir", "/");

            info.LocalDir = (string)Util.GetProperty("LocalDir", AppDomain.CurrentDomain.BaseDirectory);

            info.PasvMode = (Util.GetProperty("PASVMode", "True").ToString() == "True");

            // This flag is cast to string before the comparison. Its default is "False", so UTF-8
            // stays off until it is saved as on.
            info.Utf8Encoding = ((string)Util.GetProperty("Encoding", "False") == "True");

            info.ProxyServer = ((string)Util.GetProperty("ProxyServer", string.Empty));

            info.ProxyPort = Util.GetIntProperty("ProxyPort", 1080);

            info.ProxyUser = (string)Util.GetProperty("ProxyUser", string.Empty);

            info.ProxyPassword = (string)Util.GetProperty("ProxyPassword", string.Empty);

            info.ProxyDomain = (string)Util.GetProperty("ProxyDomain", string.Empty);

            // Casting an int to an enum in C# does no range check, so a stored number with no
            // matching member comes back as that raw value.
            info.ProxyType = (FtpProxyType)Util.GetIntProperty("ProxyType", (int)(FtpProxyType.None));

            // The default 0 selects whichever member of the enum has the numeric value 0.
            info.ProxyMethod = (FtpProxyHttpConnectAuthMethod)Util.GetIntProperty("ProxyMethod", 0);

            info.Certificate = (string)Util.GetProperty("Certificate", string.Empty);

            info.SecurityMode = (SecurityMode)Util.GetIntProperty("Security", (int)(SecurityMode.None));

            // TLS and SSL both default to on when they have never been saved.
            info.Tls = (Util.GetProperty("TLS", "True").ToString() == "True");

            info.Ssl = (Util.GetProperty("SSL", "True").ToString() == "True");

            // Suites is read as a plain number with 0 as the fallback. No member of any enum is
            // implied.
            info.Suites = Util.GetIntProperty("Suites", 0);

            // The clear-command-channel flag is the only security flag whose default is off.
            info.ClearCommandChannel = (Util.GetProperty("CCC", "False").ToString() == "True");

            // The default pattern "*.*" is passed along as text and is not checked here.
            info.SearchPattern = (string)Util.GetProperty("SearchPattern", "*.*");

            // Only a stored value whose text is exactly "True" gives RecursionMode.Recursive. Any
            // other value gives TopFolder; SaveConfig stores the setting as that flag.
            info.Recursive = (Util.GetProperty("Recursive", "True").ToString() == "True" ? RecursionMode.Recursive : RecursionMode.TopFolder);

            // Defaults to on, so empty directories are created unless the setting was saved as
            // off.
            info.CreateEmptyDir = (Util.GetProperty("CreateEmptyDir", "True").ToString() == "True");

            // The caller owns the returned object, and nothing here keeps a reference to it.
            return info;

        }

    }

}
