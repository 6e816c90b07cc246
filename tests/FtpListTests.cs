/*
 * Runs the built FtpList sample as a separate process against one local FTP server, which the
 * class fixture starts once and shares across these tests. The tests check its printed listing,
 * session log, credential prompts, usage text and error messages. The server holds a 1536-byte
 * file.bin with mode 644, an empty folder named sub, and a symlink named link. The last test calls
 * the size formatter directly.
 */
using System;
using System.IO;
using ComponentPro.Samples;
using Xunit;

namespace FtpSamples.Tests
{
    /// <summary>
    /// FtpList run against a local FTP server, as a user would run it.
    /// </summary>
    public class FtpListTests : IClassFixture<FtpServerFixture>
    {
        private readonly FtpServerFixture _server;

        public FtpListTests(FtpServerFixture server)
        {
            _server = server;
        }

        private string FtpList(string input, params string[] args)
        {
            return Samples.Run("FtpList.dll", input, args);
        }

        [Fact]
        public void ListsTheFolder()
        {
            string output = FtpList("", "user:pass@127.0.0.1:" + _server.Port + "/");

            Assert.Contains(" Directory of /", output);
            // 1536 bytes is 1536 / 1024 = 1.5, so the size reads 1.5 KB. The mode appears twice:
            // first as the server's raw text, then as octal digits.
            Assert.Matches(@"-rw-r--r-- 644 \d{4}-\d\d-\d\d \d\d:\d\d    1\.5 KB file\.bin", output);
            // The \n ending the pattern makes sub the last text on its line, so nothing such as a
            // link arrow follows a folder.
            Assert.Matches(@"drwxr-xr-x 755 .* sub\n", output);
            // The optional slash accepts the target whether the server reports it as relative or
            // as absolute.
            Assert.Matches(@"lrwxrwxrwx 777 .* link -> /?file\.bin\n", output);
            // Only the three real entries are counted.
            Assert.EndsWith("3 items found.\n", output);
        }

        [Fact]
        public void ShowsTheSameEntriesAsTheyArrive()
        {
            string address = "user:pass@127.0.0.1:" + _server.Port + "/";

            // Two runs of the sample, one with /i and one without, must print identical text.
            Assert.Equal(FtpList("", address), FtpList("", address, "/i"));
        }

        [Fact]
        public void WritesTheSessionToTheLog()
        {
            string log = Path.Combine(AppContext.BaseDirectory, "FtpList.log");
            // The log is deleted first so its contents come from this run alone. File.Delete does
            // not throw when the file is missing.
            File.Delete(log);

            FtpList("", "user:pass@127.0.0.1:" + _server.Port + "/", "/l");

            string text = File.ReadAllText(log);
            Assert.Contains("LIST /", text);
            Assert.Contains("226 Transfer complete.", text);
        }

        [Fact]
        public void PromptsForMissingCredentials()
        {
            // The typed input answers the two prompts in order. The expected output shows both
            // prompts at its start with no line break between them.
            string output = FtpList("user\npass\n", "127.0.0.1:" + _server.Port + "/sub/");

            Assert.StartsWith("Username: Password: ", output);
            Assert.Contains(" Directory of /sub/", output);
            Assert.EndsWith("0 items found.\n", output);
        }

        [Fact]
        public void ShowsUsageWithoutAnAddressOrForAnUnknownOption()
        {
            Assert.Contains("FtpList [username:[password]@]hostname:port/ftppath [/i] [/l]", FtpList(""));
            // An address with an unknown option such as /x also gets the usage text.
            Assert.Contains("FtpList [username:[password]@]hostname:port/ftppath [/i] [/l]", FtpList("", "user:pass@127.0.0.1:" + _server.Port + "/", "/x"));
        }

        [Fact]
        public void ReportsAFailedLogin()
        {
            // The fixture accepts only the password pass.
            string output = FtpList("", "user:wrong@127.0.0.1:" + _server.Port + "/");

            Assert.StartsWith("Unable to connect to 127.0.0.1:" + _server.Port + ". Error: ", output);
        }

        [Fact]
        public void ReportsAMissingFolder()
        {
            string output = FtpList("", "user:pass@127.0.0.1:" + _server.Port + "/missing/");

            Assert.StartsWith("Unable to list contents of /missing/. Check if the path is correct.", output);
        }

        [Fact]
        public void FormatsSizesByRange()
        {
            // The numbers sit at unit boundaries: 1023 is below 1024, 1536 = 1.5 × 1024, 5242880 =
            // 5 × 1024², and 2147483648 = 2 × 1024³. The last one exceeds int.MaxValue, so
            // FormatSize must take a wider type.
            Assert.Equal("1023 B", Program.FormatSize(1023));
            Assert.Equal("1.5 KB", Program.FormatSize(1536));
            Assert.Equal("5 MB", Program.FormatSize(5242880));
            Assert.Equal("2 GB", Program.FormatSize(2147483648));
        }
    }
}
