// Stand-in for the outside FTP library's setting types that LoginInfo uses, with only the
// members it names; a stored int is cast back to them.
namespace ComponentPro.Net
{
    /// <summary>
    /// The kind of proxy a session goes through.
    /// </summary>
    public enum FtpProxyType
    {
        None = 0
    }

    /// <summary>
    /// How an HTTP CONNECT proxy is logged in to.
    /// </summary>
    public enum FtpProxyHttpConnectAuthMethod
    {
    }

    /// <summary>
    /// Whether and how the session is secured.
    /// </summary>
    public enum SecurityMode
    {
        None = 0
    }
}

namespace ComponentPro.IO
{
    /// <summary>
    /// Whether a transfer takes subfolders too.
    /// </summary>
    public enum RecursionMode
    {
        TopFolder = 0,
        Recursive = 1
    }
}
