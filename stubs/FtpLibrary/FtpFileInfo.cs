// Stand-in for the outside FTP library's listing entry, with only the members the samples call.
// It reads an entry that FluentFTP parsed from the server's LIST reply.
using System;
using System.Collections.ObjectModel;
using FluentFTP;

namespace ComponentPro.Net
{
    /// <summary>
    /// The Unix mode bits of an entry; None where the server gives no mode.
    /// </summary>
    [Flags]
    public enum FtpFilePermissions
    {
        None = 0
    }

    /// <summary>
    /// The entries of a listing.
    /// </summary>
    public class FtpFileInfoCollection : Collection<FtpFileInfo>
    {
    }

    /// <summary>
    /// One entry of a listing, as the server described it.
    /// </summary>
    public class FtpFileInfo
    {
        private readonly FtpListItem _item;

        /// <summary>
        /// Wraps an entry parsed by FluentFTP.
        /// </summary>
        internal FtpFileInfo(FtpListItem item)
        {
            _item = item;
        }

        /// <summary>
        /// The entry's name.
        /// </summary>
        public string Name
        {
            get { return _item.Name; }
        }

        /// <summary>
        /// The size in bytes.
        /// </summary>
        public long Length
        {
            get { return _item.Size; }
        }

        /// <summary>
        /// The time of the last change.
        /// </summary>
        public DateTime LastWriteTime
        {
            get { return _item.Modified; }
        }

        /// <summary>
        /// True for a folder.
        /// </summary>
        public bool IsDirectory
        {
            get { return _item.Type == FtpObjectType.Directory; }
        }

        /// <summary>
        /// True for a symbolic link.
        /// </summary>
        public bool IsSymlink
        {
            get { return _item.Type == FtpObjectType.Link; }
        }

        /// <summary>
        /// The path a symbolic link points to.
        /// </summary>
        public string SymlinkPath
        {
            get { return _item.LinkTarget; }
        }

        /// <summary>
        /// The mode as the server wrote it, e.g. -rw-r--r--.
        /// </summary>
        public string PermissionsString
        {
            get { return _item.RawPermissions; }
        }

        /// <summary>
        /// The Unix mode bits; FluentFTP gives them as octal digits, e.g. 644.
        /// </summary>
        public FtpFilePermissions Permissions
        {
            get { return (FtpFilePermissions)Convert.ToInt32(_item.Chmod.ToString(), 8); }
        }
    }
}
