/*
 * Runs SetUserRights.exe under mono in the test's base directory, then checks that it exits with
 * code 0 and that subinacl.exe is present in that directory afterwards.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace GalvaRel.Tests
{
    public class SetUserRightsTests
    {
        [Fact]
        public void GrantsTheFolderThroughSubinaclBesideIt()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            var start = new ProcessStartInfo("mono", "SetUserRights.exe")
            {
                WorkingDirectory = dir,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
            };
            using (Process process = Process.Start(start))
            {
                // Closing standard input at once means any console read in the program gets end of
                // input instead of blocking the test.
                process.StandardInput.Close();
                // Reading all output before WaitForExit keeps a full output pipe from stalling the
                // child; the output becomes the failure message.
                string output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                Assert.True(process.ExitCode == 0, output);
                Assert.True(File.Exists(Path.Combine(dir, "subinacl.exe")));
            }
        }
    }
}
