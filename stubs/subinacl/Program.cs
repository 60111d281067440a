// Stand-in for subinacl.exe, the Windows tool that changes access rights of files and folders.
// There are no Windows ACLs here: it parses the arguments SetUserRights gives it and reports,
// for each file or folder they name, the grant it would add. It fails on an unknown argument or
// a path that does not exist.
using System;
using System.IO;
using System.Linq;

namespace subinacl
{
    static class Program
    {
        static int Main(string[] args)
        {
            string[] paths = null;
            string grant = null;
            for (int i = 0; i < args.Length; i++)
            {
                string arg = args[i];
                if (arg == "/noverbose") continue;
                if (arg == "/file" && i + 1 < args.Length)
                    paths = new[] { args[++i] };
                else if (arg == "/subdirectories" && i + 1 < args.Length)
                    paths = Below(args[++i]);
                else if (arg.StartsWith("/grant="))
                    grant = arg.Substring("/grant=".Length);
                else
                {
                    Console.Error.WriteLine("Invalid parameter: " + arg);
                    return 1;
                }
            }
            if (paths == null || string.IsNullOrEmpty(grant))
            {
                Console.Error.WriteLine("usage: subinacl [/noverbose] /file path | /subdirectories path\\*.* /grant=sid");
                return 1;
            }
            foreach (string path in paths)
            {
                if (!File.Exists(path) && !Directory.Exists(path))
                {
                    Console.Error.WriteLine(path + " : cannot be found");
                    return 2;
                }
                Console.WriteLine(path + " : new ace for " + grant);
            }
            return 0;
        }

        // "dir\*.*" names every file and folder below dir.
        static string[] Below(string pattern)
        {
            int cut = pattern.LastIndexOfAny(new[] { '\\', '/' });
            string dir = cut < 0 ? "." : pattern.Substring(0, cut);
            string mask = pattern.Substring(cut + 1);
            if (!Directory.Exists(dir)) return new[] { dir };
            return Directory.GetFileSystemEntries(dir, mask == "*.*" ? "*" : mask, SearchOption.AllDirectories).ToArray();
        }
    }
}
