// Stand-in for the Windows command shell (cmd.exe) with the serial flash programmer (ccsfp) it runs: reads commands from standard input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace CcsfpStandIn
{
    /// <summary>
    /// The shell the CBUS control window (FTDI_CBUS_CTRL.Firmware_CBUS) starts with redirected input and output:
    /// each line read is shown after a prompt and run. "ccsfp ..." programs a hex file (Ccsfp), "cd" changes the
    /// current directory, "exit [code]" ends the shell (so does the end of the input); any other command is not
    /// recognized, as a shell says on its error output.
    /// </summary>
    static class Shell
    {
        static int Main()
        {
            int errorLevel = 0;
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                Console.WriteLine(Environment.CurrentDirectory + ">" + line);
                List<string> args = Split(line);
                if (args.Count == 0)
                    continue;
                string command = args[0].ToLowerInvariant();
                if (command.EndsWith(".exe"))
                    command = command.Substring(0, command.Length - 4);
                if (command == "exit")
                    return args.Count > 1 && int.TryParse(args[args.Count - 1], out int code) ? code : errorLevel;
                if (command == "ccsfp")
                    errorLevel = Ccsfp.Run(args);
                else if (command == "cd" || command == "chdir")
                {
                    if (args.Count > 1)
                        Environment.CurrentDirectory = Path.GetFullPath(args[1]);
                    else
                        Console.WriteLine(Environment.CurrentDirectory);
                }
                else
                {
                    Console.Error.WriteLine("'" + args[0] + "' is not recognized as an internal or external command,");
                    Console.Error.WriteLine("operable program or batch file.");
                    errorLevel = 9009;
                }
            }
            return errorLevel;
        }

        /// <summary>Splits a command line at spaces outside double quotes; the quotes are dropped.</summary>
        static List<string> Split(string line)
        {
            List<string> args = new List<string>();
            StringBuilder arg = null;
            bool quoted = false;
            foreach (char c in line)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                    arg = arg ?? new StringBuilder();
                }
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    if (arg != null)
                        args.Add(arg.ToString());
                    arg = null;
                }
                else
                    (arg = arg ?? new StringBuilder()).Append(c);
            }
            if (arg != null)
                args.Add(arg.ToString());
            return args;
        }
    }
}
