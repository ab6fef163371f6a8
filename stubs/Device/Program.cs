// The start: a console program that plays the phone's part. Usage: Device [--data DIR] [--app DIR]
// Reads one command a line from stdin (see Shell.Help) and prints what the screen shows / what changed.
// The app's own log lines (Console.WriteLine, logcat on a phone) go to stderr.
using System;
using System.IO;

namespace Device
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string data = "device-data", app = AppContext.BaseDirectory;
            for (int i = 0; i + 1 < args.Length; i++)
            {
                if (args[i] == "--data") data = args[++i];
                else if (args[i] == "--app") app = args[++i];
            }
            data = Path.GetFullPath(data);
            Directory.CreateDirectory(data);
            Environment.SetEnvironmentVariable("HOME", data);

            var screen = Console.Out;
            Console.SetOut(Console.Error);
            var shell = new Shell();
            screen.Write(shell.Boot(app, data));
            screen.Flush();
            string line;
            while (!shell.Quit && (line = Console.In.ReadLine()) != null)
            {
                screen.WriteLine("> " + line);
                screen.Write(shell.Execute(line));
                screen.Flush();
            }
            return 0;
        }
    }
}
