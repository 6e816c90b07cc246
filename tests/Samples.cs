using System;
using System.Diagnostics;
using System.IO;

namespace FtpSamples.Tests
{
    /// <summary>
    /// Runs a built sample from the test folder as a user would, and returns what it prints.
    /// </summary>
    public static class Samples
    {
        /// <summary>
        /// Starts the sample with the given arguments, types the input and waits for it to end.
        /// </summary>
        public static string Run(string assembly, string input, params string[] args)
        {
            ProcessStartInfo start = new ProcessStartInfo("dotnet");
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, assembly));
            foreach (string arg in args)
            {
                start.ArgumentList.Add(arg);
            }
            start.RedirectStandardInput = true;
            start.RedirectStandardOutput = true;
            using (Process process = Process.Start(start))
            {
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}
