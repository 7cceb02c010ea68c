// Stand-in for the question-bank upload server: QuaveDexServer [port] [data.json]
using System;
using System.IO;
using System.Threading;

namespace QuaveDexServer
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8086;
            string dataFile = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json");
            StandInServer server = new StandInServer(port, dataFile);
            server.Start();
            Console.WriteLine("QuaveDexServer listening on {0}, data {1}", server.Url, dataFile);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
