// Stand-in for the phone, as a console: starts the app, then reads the user's commands from
// standard input, one a line, and prints what each did.
using System;

namespace AndroidDevice
{
    /// <summary>
    /// dotnet run --project stubs/AndroidDevice -- --data DIR
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var data = "quavarex-data";
            for (int i = 0; i < args.Length - 1; i++)
                if (args[i] == "--data") data = args[i + 1];
            var device = new Device(data);
            Console.Write(device.Start());
            string line;
            while (!device.Crashed && (line = Console.ReadLine()) != null && line.Trim() != "quit")
                Console.Write(device.Run(line));
            return device.Crashed ? 1 : 0;
        }
    }
}
