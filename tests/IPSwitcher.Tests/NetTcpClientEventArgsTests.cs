/*
 * Raises an EventHandler<NetTcpClientEventArgs> event and checks that the handler reads, through
 * Receive, the very array the args were built with, since Assert.Same compares references, not
 * contents.
 */
using System;
using Xunit;
using ZENLEVIK.SelneVan.TcpSockePublic;

namespace IPSwitcher.Tests
{
    public class NetTcpClientEventArgsTests
    {
        private event EventHandler<NetTcpClientEventArgs> Received;

        [Fact]
        public void AHandlerGetsTheReceivedBuffer()
        {
            var buffer = new byte[] { 1, 2, 3 };
            byte[] seen = null;
            Received += (s, e) => seen = e.Receive;

            Received?.Invoke(this, new NetTcpClientEventArgs(buffer));

            Assert.Same(buffer, seen);
        }
    }
}
