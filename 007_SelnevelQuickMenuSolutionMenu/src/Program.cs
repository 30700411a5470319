using System.Collections.Generic;
using System.Diagnostics;
using System;
using System.IO;

using Selnevel.QuickMenu.Utility;

namespace Selnevel.QuickMenu.SolutionMenu {
    class Program {
        static void Main(string[] args) {
            string commandName = Environment.GetCommandLineArgs()[0];
            // The raw command line begins with the program path, quoted or not (Mono leaves the
            // quotes out); when quoted, its length counts both quotes.
            if (Environment.CommandLine.StartsWith("\""))
                commandName = "\"" + commandName + "\"";
            string startUpArgs = string.Empty;
            // The remainder keeps the original quoting and leading space, unlike the split args.
            if (0 < args.Length)
                startUpArgs = Environment.CommandLine.Remove(0, commandName.Length);

            Process process = new Process();
            process.StartInfo.FileName = Path.Combine(Application.FolderPath, "CNQMMAIN.exe");
            process.StartInfo.Arguments = startUpArgs;
            process.Start();
        }
    }
}
