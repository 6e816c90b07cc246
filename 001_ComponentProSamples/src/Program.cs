using System;
using ComponentPro.IO;
using ComponentPro.Net;
using ComponentPro.Diagnostics;

namespace ComponentPro.Samples
{
    class Program
    {
        /// <summary>
        /// Counts displayed entries other than "." and "..", for both listing modes; it is never
        /// reset, so it assumes one listing per run.
        /// </summary>
        private static int _count = 0;
        /// <summary>
        /// Implements FtpList tool.
        /// </summary>
        /// <param name="args"></param>
        [STAThread]
        static void Main(string[] args)
        {
            bool showUsage = false, addListener = false;

            if (args.Length < 1)
            {
                showUsage = true;
            }
            else
            {
                // Options start at index 1 because args[0] is always the address; any unknown
                // option turns on the usage text, but the loop still runs, so a /l seen before it
                // has already added the log listener.
                for (int i = 1; i < args.Length; i++)
                { 
                    string arg = args[i];
                    switch (arg)
                    {
                        case "/i":
                            addListener = true;
                            break;
                        case "/l":
                            // creates a communication log file
                            XTrace.Listeners.Add(new UltimateTextWriterTraceListener(AppDomain.CurrentDomain.BaseDirectory + "FtpList.log"));
                            break;
                        default:
                            showUsage = true;
                            break;
                    }
                }
            }
            if (showUsage)
            {
                Console.WriteLine("Display a list of files and subdirectories on FTP server\r\n");
                Console.WriteLine("FtpList [username:[password]@]hostname:port/ftppath [/i] [/l]");
                Console.WriteLine("   [username:[password]@]");
                Console.WriteLine("          Specifies username and password to authenticate to the FTP server.");
                Console.WriteLine("   hostname");
                Console.WriteLine("          Specifies the FTP server name or IP address.");
                Console.WriteLine("   port");
                Console.WriteLine("          Specifies the FTP port. i.e 21");
                Console.WriteLine("   ftppath");
                Console.WriteLine("          Specifies the remote path on the server.");
                Console.WriteLine("   [/i]   Show FTP items instantly - using the ListItemReceived event.");
                Console.WriteLine("   [/l]   Create a communication log file.");
                Console.WriteLine(" ");
                Console.WriteLine("   i.e: FtpList test:test@ftpserver.example/pub/");
                return;
            }

            // The scheme is prepended so Uri can split user info, host, port and path; when no
            // port is given, Port takes the ftp default of 21. A malformed address throws here,
            // outside any try block.
            Uri path = new Uri("ftp://"+args[0]);
            string username;
            string password = null;
            // Check if username, password or port was supplied as arguments
            if (path.UserInfo.Length == 0)
            {
                // Ask user for the username
                Console.Write("Username: ");
                username = Console.ReadLine();
            }
            else
            {
                // Only the first two colon-separated parts are used, so "user:pa:ss" yields the
                // password "pa". "user:" yields an empty password, which is not null and so is
                // never prompted for.
                string[] authTokens = path.UserInfo.Split(':');
                username = authTokens[0];

                if (authTokens.Length > 1)
                    password = authTokens[1];
            }
            // Ask user for password
            if (password == null)
            {
                Console.Write("Password: ");
                password = Console.ReadLine();
                // An empty typed password becomes null, the same value used when none was
                // supplied.
                if (password.Length == 0)
                    password = null;
            }

            // Initialize FTP object
            Ftp ftp = new Ftp();
            try
            {
                // Connect to the server
                ftp.Connect(path.Host, path.Port);
                // Authenticate the user
                ftp.Authenticate(username, password);
            }
            catch (Exception err)
            {
                // Disconnect is still called after a failed connect or login so that any partly
                // opened session is closed.
                Console.WriteLine("Unable to connect to {0}:{1}. Error: {2}", path.Host, path.Port, err.Message);
                // Disconnect from server
                ftp.Disconnect();
                return;
            }

            try
            {
                // Changes current directory with the given path.
                ftp.SetCurrentDirectory(path.AbsolutePath);
                Console.WriteLine(" FTP server: {0}:{1}\r\n", path.Host, path.Port);
                Console.WriteLine(" Directory of {0}\r\n", path.AbsolutePath);
                if (!addListener)
                {
                    ListDirectory(ftp);
                }
                else
                {
                    // The handler must be attached before ListDirectory is called, or entries
                    // arriving during the call are not printed.
                    ftp.ListItemReceived += new FtpListItemReceivedEventHandler(ftp_ListItemReceived);
                    ListDirectoryWithEvent(ftp);
                }                
            }
            catch (Exception err)
            {
                Console.WriteLine("Unable to list contents of {0}. Check if the path is correct. Error: {1}", path.AbsolutePath, err.Message);
            }
            // Disconnect from server
            ftp.Disconnect();
        }

         /// <summary>
        /// Gets the string of number of formatted bytes. If the size is more than 1024 bytes. It would be converted to KB or MB accordingly. 
        /// </summary>
        /// <param name="size">The bytes number to be converted to string</param>
        /// <returns>The number of formatted bytes</returns>
        public static string FormatSize(long size)
        {
            // Worked example: 1536 gives "1.5 KB" and 5242880 gives "5 MB". The "#.#" format drops
            // a trailing zero and shows no leading zero.
            if (size < 1024)
                return size + " B";
            else if (size < 1048576)
                return string.Format("{0:#.#} KB", ((float)size) / 1024.0f);
            else if (size >= 1073741824) // 1 GB
                return string.Format("{0:#.#} GB", ((float)size) / 1024.0f / 1024.0f / 1024.0f);
            else
                return string.Format("{0:#.#} MB", ((float)size) / 1024.0f / 1024.0f);
        }

        /// <summary>
        /// Lists all the files and subdirectories of the current directory.
        /// </summary>
        /// <param name="ftp">The FTP object.</param>
        private static void ListDirectory(Ftp ftp)
        {
            // Returns the list of files and directories of the current path.
            FtpFileInfoCollection list = ftp.ListDirectory();
            // Display the list of files and subdirectories
            foreach (FtpFileInfo item in list)
            {
                ShowItemInfo(item);
            }
            Console.WriteLine("{0} items found.", _count);
        }

        private static void ShowItemInfo(FtpFileInfo item)
        {
            if (item.Permissions != FtpFilePermissions.None)
            {
                // The permission bits are printed in octal and padded to three digits, so a value
                // of 420 prints as "644".
                Console.Write(item.PermissionsString + " " + Convert.ToString((int)item.Permissions, 8).PadLeft(3, '0') + " ");
            }
            else
            {
                if (item.IsSymlink)
                {
                    Console.Write("s ");
                }
                else if (item.IsDirectory)
                {
                    Console.Write("d ");
                }
                else
                {
                    Console.Write("- ");
                }
                // When the server reports no permissions, "???" keeps the column in place of the
                // octal digits.
                Console.Write("??? ");
            }
            // The "u" format is "yyyy-MM-dd HH:mm:ssZ"; the first 16 characters keep the date and
            // the hours and minutes, e.g. "2020-01-02 13:45".
            Console.Write(item.LastWriteTime.ToString("u").Substring(0, 16));
            Console.Write(FormatSize(item.Length).PadLeft(10, ' '));
            Console.Write(" {0}", item.Name);
            if (item.IsSymlink)
            {
                Console.Write(" -> " + item.SymlinkPath);
            }
            Console.WriteLine();

            // "." and ".." are printed but not counted, so the total covers only real entries.
            if (item.Name != "." && item.Name != "..")
                _count++;
        }

        /// <summary>
        ///  Triggered when new list directory item is received
        /// </summary>
        /// <param name="sender">The FTP object</param>
        /// <param name="e">Event information</param>
        private static void ftp_ListItemReceived(object sender, FtpListItemReceivedEventArgs e)
        {
            ShowItemInfo(e.File);
        }

        /// <summary>
        /// Shows instantly new directory items when received from the FTP server. 
        /// You can use this when retrieving directories with thousands of files or subdirectories without having to wait for the ListDirectory call to end. 
        /// </summary>
        /// <param name="ftp">The FTP object</param>
        private static void ListDirectoryWithEvent(Ftp ftp)
        {
            // Returns the list of files and directories of the current path.
            ftp.ListDirectory();
            // The count is complete here because every entry was printed by the event handler
            // before ListDirectory returned; the returned collection is ignored so that entries
            // are not shown twice.
            Console.WriteLine("{0} items found.", _count);
        }

    }
}
