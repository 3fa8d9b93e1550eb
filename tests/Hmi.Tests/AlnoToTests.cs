using AlnoTo.Direct;
using Xunit;

namespace Hmi.Tests
{
    public class AlnoToTests
    {
        [Fact]
        public void ClientPathsAreRewrittenOnlyInClientMode()
        {
            string server = null;
            Config.HMIClientMode = false;
            Assert.False(Config.Conv_ClientToServer("x:\\prg\\a.prg", ref server));
            Config.HMIClientMode = true;
            try
            {
                Assert.True(Config.Conv_ClientToServer("x:\\prg\\a.prg", ref server));
                Assert.Equal("\\Storage Card\\prg\\a.prg", server);
                string client = null;
                Assert.True(Config.Conv_ServerToClient(server, ref client));
                Assert.Equal("x:\\prg\\a.prg", client);
            }
            finally
            {
                Config.HMIClientMode = false;
            }
        }
    }
}
