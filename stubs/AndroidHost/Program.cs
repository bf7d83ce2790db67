// The host program: `dotnet run --project stubs/AndroidHost -- <app assembly or app project
// folder>` starts the app on the Android stand-in, then runs one command per line of standard
// input (see Host.Execute) and prints each result.
using System;

namespace AndroidHost
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: AndroidHost <app assembly (.dll) or app project folder>");
                return 2;
            }
            var host = new Host();
            try
            {
                host.Start(args[0]);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("error: " + e.Message);
                return 1;
            }
            Console.WriteLine(host.Show());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                if (line.Trim().Length == 0)
                    continue;
                Console.WriteLine(host.Execute(line));
                if (host.HasQuit)
                    break;
            }
            host.Quit();
            return 0;
        }
    }
}
