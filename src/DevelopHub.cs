using System;
using System.Net;
using System.Threading.Tasks;
using Microsoft.AspNetCore.SignalR.Client;

namespace Daltevia
{
    /// <summary>
    /// The POS's connection to its hub.
    /// </summary>
    public class DevelopHub
    {
        /// <summary>
        /// The development hub: the hub stand-in on this machine, or the address the environment
        /// variable DALTEVIA_HUB names.
        /// </summary>
        public static string DevelopAddr { get; } = Environment.GetEnvironmentVariable("DALTEVIA_HUB") ?? "http://localhost:5000/hub";

        IWebProxy? proxy;

        public HubConnection Connection { get; private set; } = null!;

        /// <summary>
        /// Sends the connection through the HTTP debugging proxy on this machine.
        /// </summary>
        public void UseFiddlerProxy()
        {
            proxy = new WebProxy("http://127.0.0.1:8888");
        }

        public Task Connect() => Connect(DevelopAddr);

        public async Task Connect(string url)
        {
            Connection = new HubConnectionBuilder().WithUrl(url, options => options.Proxy = proxy).Build();
            await Connection.StartAsync();
        }
    }
}
