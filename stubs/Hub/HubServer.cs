// Stand-in for the Daltevia hub server, which is not part of this repository: an ASP.NET Core SignalR
// hub on /hub that grants each piece of content (a table) to one connection at a time. Start it
// with `dotnet run --project stubs/Hub -- --urls http://localhost:5000`.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;

namespace HubServer
{
    public static class Program
    {
        public static WebApplication Create(string[] args)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Services.AddSignalR();
            var app = builder.Build();
            app.MapHub<ContentHub>("/hub");
            return app;
        }

        public static void Main(string[] args) => Create(args).Run();
    }

    public class ContentHub : Hub
    {
        /// <summary>
        /// For each content, the connections that asked for it in turn; the first one holds it.
        /// </summary>
        static readonly Dictionary<string, List<string>> queues = new();

        public bool Obtain(string content)
        {
            lock (queues)
            {
                if (!queues.TryGetValue(content, out var queue)) queues[content] = queue = new List<string>();
                if (!queue.Contains(Context.ConnectionId)) queue.Add(Context.ConnectionId);
                return queue[0] == Context.ConnectionId;
            }
        }

        public Task Release(string content) => Leave(c => c == content);

        public override Task OnDisconnectedAsync(Exception? exception) => Leave(c => true);

        /// <summary>
        /// Takes this connection out of the chosen queues, and tells the next connection in each
        /// queue that it now holds the content.
        /// </summary>
        Task Leave(Func<string, bool> which)
        {
            var granted = new List<Task>();
            lock (queues)
            {
                foreach (var (content, queue) in queues.Where(q => which(q.Key)))
                {
                    bool held = queue.FirstOrDefault() == Context.ConnectionId;
                    queue.Remove(Context.ConnectionId);
                    if (held && queue.Count > 0) granted.Add(Clients.Client(queue[0]).SendAsync("Obtained", content));
                }
            }
            return Task.WhenAll(granted);
        }
    }
}
