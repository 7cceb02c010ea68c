// Stand-in for the updater that QuaveDex starts as Update.exe beside QuaveDex.exe (the real one is
// not available here): it downloads the file at the address it is given into its own folder and
// exits.
using System;
using System.IO;
using System.Net;

namespace Update
{
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // UpdateThread passes the address unquoted, so an address with spaces arrives in parts.
            string url = string.Join(" ", args);
            string target = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Path.GetFileName(new Uri(url).LocalPath));
            try
            {
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(url, target);
                }
                Console.WriteLine("Downloaded {0} to {1}", url, target);
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Update failed: {0}", ex.Message);
                return 1;
            }
        }
    }
}
