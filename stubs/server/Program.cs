// Stand-in for the app's web servers: the console program that runs them.
// Run with `dotnet run --project stubs/server [port ...]` (default ports 8080 8081 8085 80 443).
// It listens on http://127.0.0.1:<port>/ for each port and answers the app's requests from
// the `files` folder next to the executable: the app-version check (files/appupdate/versions.txt)
// and the resource version lists and files under /HiCC/Android/ (files/HiCC/Android/).
// The user server, the SMS code and the portrait upload keep their store in `store` beside `files`.
// It runs until it is killed.
using System;
using System.IO;
using System.Threading;

namespace StubServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int[] ports = new int[] { 8080, 8081, 8085, 80, 443 };
            if (args.Length > 0)
            {
                ports = new int[args.Length];
                for (int i = 0; i < args.Length; i++)
                    ports[i] = int.Parse(args[i]);
            }

            string filesRoot = Path.Combine(AppContext.BaseDirectory, "files");
            AppServer.Start(filesRoot, ports);
            foreach (int port in AppServer.Ports)
                Console.WriteLine("Listening on http://127.0.0.1:" + port + "/");

            Thread.Sleep(Timeout.Infinite);
        }
    }
}
