/*
 * Gives each test its own copy of the data.json that sits beside the test assembly, optionally
 * edited, and serves it from a StandInServer on a loopback port. It also points the program's
 * ServerUrl setting at that server. The constructor has to run its steps in order: make the
 * folder, write the edited data, start the server, set the URL, then create the cache and temp
 * folders. Dispose stops the server and removes the folder. Parallel test runs are turned off
 * because every test shares one settings object and the same cache paths.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Newtonsoft.Json.Linq;
using QuaveDexServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace QuaveDex.Tests
{
    /// <summary>
    /// The stand-in server on a free local port with its own copy of data.json, and the program's
    /// ServerUrl setting pointed at it.
    /// </summary>
    public sealed class StandIn : IDisposable
    {
        /// <summary>
        /// A GUID in "N" format (32 hex digits, no hyphens) makes the folder unique for each
        /// instance, so tests never share files.
        /// </summary>
        public readonly string Folder = Path.Combine(Path.GetTempPath(), "quavedex-" + Guid.NewGuid().ToString("N"));
        public readonly StandInServer Server;

        public StandIn(Action<JObject> edit = null)
        {
            Directory.CreateDirectory(Folder);
            // The edit callback receives the parsed object before it is written, so a test can
            // replace a field such as "Exams" or "Version".
            JObject data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json"), Encoding.UTF8));
            if (edit != null)
            {
                edit(data);
            }
            File.WriteAllText(DataFile, data.ToString(), Encoding.UTF8);
            // DataFile is written before the server is built, because the server is handed that
            // path.
            Server = new StandInServer(FreePort(), DataFile);
            Server.Start();
            Properties.Settings.Default["ServerUrl"] = Server.Url;
            Directory.CreateDirectory(AppConfig.CacheFilePath);
            Directory.CreateDirectory(AppConfig.TempPath);
        }

        public string DataFile
        {
            get { return Path.Combine(Folder, "data.json"); }
        }

        public string StorePath
        {
            get { return Path.Combine(Folder, "store"); }
        }

        /// <summary>
        /// Binding to port 0 lets the system pick an unused port, and stopping the listener frees
        /// that port for the caller.
        /// </summary>
        public static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            Server.Dispose();
            // The delete is recursive, so it also removes the store folder and any files a test
            // wrote under Folder.
            Directory.Delete(Folder, true);
        }
    }
}
