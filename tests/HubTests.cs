/*
 * Runs the hub server in-process on loopback and tests it through DevelopHub clients connected to
 * its "/hub" path. A table is granted to one client at a time and passes to the waiting client
 * when the holder releases it or disconnects. Connecting to a port with nothing listening must
 * throw. Each test uses its own table name, so grants left by one test do not affect the next.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using DalteviaHub;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Daltevia.Tests
{
    public class HubTests : IAsyncLifetime
    {
        WebApplication server = null!;

        public async Task InitializeAsync()
        {
            // Port 0 lets the server bind any free port; Connect reads the chosen address from
            // server.Urls once StartAsync has finished.
            server = HubServer.Program.Create(new[] { "--urls", "http://127.0.0.1:0" });
            await server.StartAsync();
        }

        public async Task DisposeAsync() => await server.DisposeAsync();

        async Task<DevelopHub> Connect()
        {
            var hub = new DevelopHub();
            await hub.Connect(server.Urls.First() + "/hub");
            return hub;
        }

        static async Task WaitFor(Func<bool> condition)
        {
            // The grant to a waiting client arrives asynchronously, so this polls up to 100 times,
            // 50 ms apart (about five seconds), and the final assert reports a timeout as a
            // failure.
            for (int i = 0; i < 100 && !condition(); i++) await Task.Delay(50);
            Assert.True(condition());
        }

        [Fact]
        public async Task TableIsGrantedToOnePosUntilItIsReleased()
        {
            var mine = new HubContentPublisher(await Connect(), "StoreTable1");
            var theirs = new HubContentPublisher(await Connect(), "StoreTable1");
            await mine.Obtain();
            // Asked while mine holds the table, so the request is refused.
            await theirs.Obtain();
            Assert.True(mine.IsObtained);
            Assert.False(theirs.IsObtained);

            await mine.Release();
            await WaitFor(() => theirs.IsObtained);
        }

        [Fact]
        public async Task TableIsFreedWhenItsPosLeaves()
        {
            var first = await Connect();
            var mine = new HubContentPublisher(first, "StoreTable2");
            var theirs = new HubContentPublisher(await Connect(), "StoreTable2");
            await mine.Obtain();
            await theirs.Obtain();
            Assert.False(theirs.IsObtained);

            // The connection is stopped without releasing, so only the server noticing the client
            // leave can free the table.
            await first.Connection.StopAsync();
            await WaitFor(() => theirs.IsObtained);
        }

        [Fact]
        public async Task ConnectWhereNothingListensFails()
        {
            // Binding port 0 and then stopping the listener yields a port that was free a moment
            // ago and now has no server.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            await Assert.ThrowsAnyAsync<Exception>(() => new DevelopHub().Connect($"http://127.0.0.1:{port}/hub"));
        }
    }
}
