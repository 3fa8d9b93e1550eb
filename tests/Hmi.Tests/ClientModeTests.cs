using AlnoTo;
using AlnoTo.Direct;
using AlnoTo.Direct.Parameters;
using D = AlnoTo.Direct;
using Xunit;

// Direct.Config.HMIClientMode is one switch for the whole program: tests must not flip it under each other
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Hmi.Tests
{
    public class ClientModeTests
    {
        [Fact]
        public void ParameterCallsGoThroughCommInterfaceToTheServer()
        {
            CommServer.Start();
            Config.HMIClientMode = true;
            try
            {
                // a transfer that fails (no connection yet) is reported as a failure, not as success or a finished grid test
                double pos = 1, imp = 1;
                Assert.NotEqual(0, D.Common.SystemStart.SetDefaultProgPath("x"));
                Assert.NotEqual(D.Measure.Axes.GridTestStat.TestEnd, D.Measure.Spindles.GetSpGridT(0, ref pos, ref imp));
                Assert.NotEqual(D.Measure.Axes.GridTestStat.TestEnd, D.Measure.Axes.GetAxGridT(0, ref pos, ref imp));

                Assert.True(Interface.Init());   // ConnStatus waits for the server and maps its share

                // d_out and d_ret come back zeroed: -1 would mean the request or its ID did not come back
                Params.symbolNew head = new Params.symbolNew();
                head.Number = 99;
                head.DblMaxVal = 1.5;
                System.IntPtr name = System.IntPtr.Zero;
                Assert.Equal(0, Params.GetHead(12, ref head, ref name));
                Assert.Equal(0u, head.Number);
                Assert.Equal(0.0, head.DblMaxVal);

                // d_in data comes back as it went
                double value = 12.5;
                Params.GetPrmd(7, ref value);
                Assert.Equal(12.5, value);

                // the blocks that get calls read are the server's answer, not the caller's own input
                D.Channel.TimersCounters.sTimersCounters counters = new D.Channel.TimersCounters.sTimersCounters();
                counters.PwrOnTime = 7;
                D.Channel.TimersCounters.GetChCounters(0, ref counters);
                Assert.Equal(0, counters.PwrOnTime);
                D.Channel.State.tMCode mcodes = new D.Channel.State.tMCode();
                mcodes.MGR1 = 3;
                D.Channel.State.GetMCodes(0, ref mcodes);
                Assert.Equal(0, mcodes.MGR1);
            }
            finally
            {
                Interface.Close();
                CommServer.Stop();
                Config.HMIClientMode = false;
            }
        }
    }
}
