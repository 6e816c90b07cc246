/*
 * Checks that LoginInfo settings survive a save and a later load. The constructor deletes the
 * settings file that Util reads, and xUnit builds a new instance for each test, so every test
 * starts with nothing stored.
 */
using System;
using System.IO;
using ComponentPro.IO;
using ComponentPro.Net;
using FtpSftpSamples;
using Xunit;

namespace FtpSamples.Tests
{
    /// <summary>
    /// LoginInfo saving and restoring its settings through the store, starting with none stored.
    /// </summary>
    public class LoginInfoTests
    {
        public LoginInfoTests()
        {
            File.Delete(Path.Combine(AppContext.BaseDirectory, "Settings.txt"));
        }

        [Fact]
        public void StartKeepsTheGivenSettingsForTheNextRun()
        {
            // The first process parses each Name=Value argument and saves it. PasvMode goes
            // through Convert.ChangeType to bool, and Recursive goes through Enum.Parse.
            Samples.Run("FtpSftpSamples.dll", "", "FtpServer=ftp.example.com", "FtpPort=2121", "PasvMode=False", "Recursive=TopFolder");

            // The second process has no arguments, so it prints only what it loaded from the file.
            string output = Samples.Run("FtpSftpSamples.dll", "");

            Assert.Contains("FtpServer=ftp.example.com\n", output);
            Assert.Contains("FtpPort=2121\n", output);
            Assert.Contains("PasvMode=False\n", output);
            Assert.Contains("Recursive=TopFolder\n", output);
        }

        [Fact]
        public void RestoresSavedSettings()
        {
            // Recursive matches the default and could pass without being stored. The second pass
            // writes TopFolder over it, which checks that an overwrite takes effect.
            foreach (RecursionMode mode in new[] { RecursionMode.Recursive, RecursionMode.TopFolder })
            {
                LoginInfo info = LoginInfo.LoadConfig();
                info.Recursive = mode;
                // The value 2 has no named member, so only its number can make the round trip.
                info.SecurityMode = (SecurityMode)2;
                info.ProxyPort = 3128;
                info.Utf8Encoding = true;
                // Util splits each line at its first '='. The line Password=pa=ss therefore keeps
                // pa=ss intact as the value.
                info.Password = "pa=ss";
                info.SaveConfig();

                LoginInfo restored = LoginInfo.LoadConfig();

                Assert.Equal(mode, restored.Recursive);
                Assert.Equal((SecurityMode)2, restored.SecurityMode);
                Assert.Equal(3128, restored.ProxyPort);
                Assert.True(restored.Utf8Encoding);
                Assert.Equal("pa=ss", restored.Password);
            }
        }

        [Fact]
        public void GivesTheDefaultsWhenNothingIsStored()
        {
            LoginInfo info = LoginInfo.LoadConfig();

            Assert.True(info.Ftp);
            Assert.Equal(21, info.FtpPort);
            Assert.Equal("/", info.RemoteDir);
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory, info.LocalDir);
            Assert.False(info.Utf8Encoding);
            Assert.Equal(1080, info.ProxyPort);
            Assert.Equal(RecursionMode.Recursive, info.Recursive);
            Assert.Equal("*.*", info.SearchPattern);
        }
    }
}
