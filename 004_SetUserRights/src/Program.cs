/*
 * Grants two well-known group SIDs rights over the folder that holds this executable and
 * everything beneath it, by running subinacl.exe from that same folder. Main builds the folder
 * path and then calls Run four times. Each Run waits for the tool to exit, so the grants happen
 * one after another, and an exception in any call stops the ones after it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Security.Principal;

namespace SetUserRights
{
    class Program
    {
        static void Main(string[] args)
        {
            // CodeBase is a file URI; its local path gives the folder on Windows and under Mono
            // alike, so the "file:\" strip below finds nothing left to remove.
            var currentDirectory = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath);
            currentDirectory = currentDirectory.Replace(@"file:\", "");

            var fullName = Path.Combine(currentDirectory, "subinacl.exe");
            
            // The folder itself is granted through /file, and the next line reaches its contents
            // through /subdirectories with a wildcard.
            Run(fullName, string.Format(@"/file ""{0}"" /grant=S-1-5-32-545", currentDirectory));
            Run(fullName, string.Format(@"/noverbose /subdirectories ""{0}\*.*"" /grant=S-1-5-32-545", currentDirectory));
            Run(fullName, string.Format(@"/file ""{0}"" /grant=S-1-5-32-547", currentDirectory));
            Run(fullName, string.Format(@"/noverbose /subdirectories ""{0}\*.*"" /grant=S-1-5-32-547", currentDirectory));
        }
        
        static void Run(string fullPath, string args)
        {
            var startInfo = new ProcessStartInfo
                                {
                                    FileName = fullPath,
                                    Arguments = args,
                                    RedirectStandardOutput = true,
                                    RedirectStandardError = true,
                                    UseShellExecute = false,
                                    CreateNoWindow = true,
                                };
            
            var process = new Process {StartInfo = startInfo, EnableRaisingEvents = true};
            

            try
            {
                process.Start();
                // No data handlers are attached, so these reads only drain the redirected pipes
                // and nothing is shown.
                process.BeginOutputReadLine();
                process.BeginErrorReadLine();
                process.WaitForExit();
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
                Console.WriteLine(e.StackTrace);
                // Waits for Enter so the printed error stays visible, and the bare rethrow keeps
                // the original stack trace.
                Console.ReadLine();
                throw;
            }
        }
    }
}
