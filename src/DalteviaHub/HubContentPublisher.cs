using System;
using System.Threading.Tasks;
using Daltevia;
using Microsoft.AspNetCore.SignalR.Client;

namespace DalteviaHub
{
    /// <summary>
    /// One piece of content, such as a table, that the hub grants to one POS at a time.
    /// </summary>
    public class HubContentPublisher
    {
        readonly HubConnection connection;
        readonly string content;
        readonly IDisposable granted;

        public HubContentPublisher(DevelopHub hub, string content)
        {
            connection = hub.Connection;
            this.content = content;
            granted = connection.On<string>("Obtained", c => IsObtained |= c == content);
        }

        /// <summary>
        /// True once the hub has granted the content to this POS.
        /// </summary>
        public bool IsObtained { get; private set; }

        /// <summary>
        /// Asks the hub for the content; when another POS holds it, the hub grants it once freed.
        /// </summary>
        public async Task Obtain()
        {
            IsObtained |= await connection.InvokeAsync<bool>("Obtain", content);
        }

        public Task Release()
        {
            granted.Dispose();
            IsObtained = false;
            return connection.InvokeAsync("Release", content);
        }
    }
}
