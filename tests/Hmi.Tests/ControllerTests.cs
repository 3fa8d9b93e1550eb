using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AlnoTo;
using D = AlnoTo.Direct;
using Xunit;

namespace Hmi.Tests
{
    // AlnoTo's own classes on the direct path against the controller stand-in (stubs/nctrt),
    // which the build places beside Hmi.dll and this test assembly
    public class ControllerTests
    {
        [Fact]
        public void StartUpTakesTheDirectPathAndReadsTheConfiguration()
        {
            bool rtInit = false;
            AlnoTo.Common.State.EventRTInitDelegate onInit = e => rtInit = true;
            // the folder of NCTrt.dll with its trailing separator (xunit's BaseDirectory comes without one)
            string dir = AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            Assert.False(AutoRefresh.LoadBaseData(dir, new Control()));
            D.Config.LoadConfigFromRt();
            Assert.Equal(10000, D.Config.NumberPlcMemSize);   // stubs/nctrt CFG_PLC_MEM_SIZE
            AlnoTo.Common.State.EventRTInit += onInit;
            try { AutoRefresh.CallRTInitialize(); } finally { AlnoTo.Common.State.EventRTInit -= onInit; }
            Assert.True(rtInit && D.Config.RT_OK);
        }

        [Fact]
        public void RefreshFillsTheCachedModelAndRaisesEventsOnTheMainControl()
        {
            Control main = new Control();
            int led = -1;
            AlnoTo.Common.SwMachineKeyb.EventKeyLedChangeDelegate onLed = (ch, low, high, y, sp) => led = low;
            AutoRefresh.MainControl = main;
            AlnoTo.PLC.PLCStates.PlcMemFormList.Add(main.Handle);   // a PLC memory window is open
            AlnoTo.Common.SwMachineKeyb.EventKeyLedChange += onLed;
            try
            {
                D.PLC.Registers.PlcSetReg(310, 4321);
                D.Common.SwMachineKeyb.SetDispBtn(0, 5, 6, 7, 8);
                AutoRefresh.RefreshData();
                Assert.Equal(4321, AlnoTo.PLC.PLCStates.PlcMemory[310]);
                Assert.Equal(5, led);
            }
            finally
            {
                AlnoTo.Common.SwMachineKeyb.EventKeyLedChange -= onLed;
                AlnoTo.PLC.PLCStates.PlcMemFormList.Remove(main.Handle);
                AutoRefresh.MainControl = null;
                main.Dispose();
            }
        }

        [Fact]
        public void ParameterSetIsReadBack()
        {
            D.Parameters.Params.SetDouble(7, 1, D.Parameters.Params.ePrmCaller.HMI, 2.25);
            double value = 0;
            Assert.Equal(0, D.Parameters.Params.GetDouble(7, 1, D.Parameters.Params.ePrmSrc.User, ref value));
            Assert.Equal(2.25, value);
        }

        [Fact]
        public void WorkOffsetSetIsReadBack()
        {
            D.Channel.WorkOffsets.Set_Offset(1, 2, 0.5);
            double value = 0;
            D.Channel.WorkOffsets.Get_Offset(1, 2, ref value);
            Assert.Equal(0.5, value);
        }

        [Fact]
        public void PlcBitRegisterAndDoubleShowInPlcMemory()
        {
            D.PLC.Registers.PlcSetReg(320, 1234);
            D.PLC.Registers.PlcSetBit(321, 0x10, 1);
            D.PLC.Registers.PlcSetDouble(322, 6.5);
            int[] mem = new int[D.Config.NumberPlcMemSize];
            D.PLC.Registers.GetIoPorts(ref mem, mem.Length);
            Assert.Equal(new[] { 1234, 0x10 }, new[] { mem[320], mem[321] });
            Assert.Equal(6.5, BitConverter.Int64BitsToDouble(((long)mem[323] << 32) | (uint)mem[322]));
        }

        [Fact]
        public void AxisGridTestIsAskedAndEnds()
        {
            double pos = 1, imp = 1;
            Assert.Equal(1, D.Measure.Axes.AskAxGridT(0));
            Assert.Equal(D.Measure.Axes.GridTestStat.TestEnd, D.Measure.Axes.GetAxGridT(0, ref pos, ref imp));
        }

        [Fact]
        public void OscilloscopeCapturesAPlcRegister()
        {
            D.PLC.Registers.PlcSetReg(330, 7);
            D.Service.Oscilloscope.ResetParameters();
            D.Service.Oscilloscope.SetSource(0, 1, 330, 0);   // symbol 1: PLC register
            D.Service.Oscilloscope.SetTriggerManual(true);
            D.Service.Oscilloscope.Start();
            Thread.Sleep(50);
            D.Service.Oscilloscope.Stop();
            double sample = 0;
            Assert.True(D.Service.Oscilloscope.GetData(0, 0, ref sample) && D.Service.Oscilloscope.GetReady());
            Assert.Equal(7, sample);
        }

        [Fact]
        public void TraceRecordsAnHmiTracePoint()
        {
            D.Development.Trace.Start();
            D.Development.Trace.CsharpTrace(42);
            D.Development.Trace.Stop();
            int time = 0; IntPtr name = IntPtr.Zero; double p1 = 0, p2 = 0;
            Assert.Equal(1, D.Development.Trace.GetRec(0, ref time, ref name, ref p1, ref p2));
            Assert.Equal(42, p1);
        }

        [Fact]
        public void EtherCatSlaveMemoryWrittenIsReadBack()
        {
            byte[] data = { 1, 2, 3, 4 };
            D.EtherCAT.Memory.SetECatMemory(1, 0x100, data.Length, ref data);
            byte[] back = new byte[4];
            D.EtherCAT.Memory.GetECatMemory(1, 0x100, back.Length, ref back);
            Assert.Equal(data, back);

            // a read shorter than the buffer leaves the rest of the buffer as it was
            byte[] sm = { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
            D.EtherCAT.PDO.SetSlaveSmData(1, 0, ref sm, 0, sm.Length);
            byte[] part = new byte[sm.Length];
            D.EtherCAT.PDO.GetSlaveSmData(1, 0, ref part, 0, 2);
            byte[] expected = new byte[sm.Length];
            expected[0] = 1;
            expected[1] = 2;
            Assert.Equal(expected, part);
        }

        [Fact]
        public void ToolTableRowSetIsReadBack()
        {
            D.ToolManagement.ToolTable.setToolRow_Id(3, 9, true);
            D.ToolManagement.ToolTable.setToolRow_NickName(3, "T9", true);
            IntPtr nick = IntPtr.Zero;
            D.ToolManagement.ToolTable.getToolRow_NickName(3, ref nick);
            Assert.Equal(9, D.ToolManagement.ToolTable.getToolRow_Id(3));
            Assert.Equal("T9", Marshal.PtrToStringUni(nick));
        }

        [Fact]
        public void NvTimerIsKeptAndExtensionCodeIsRefused()
        {
            ulong[] set = { 11, 22 }, got = new ulong[2];
            byte[] crc = new byte[2];
            D.Common.State.setTIMER(D.Common.State.eTimerTyp.T_TIMPwrOn, ref set, 0, 2);
            D.Common.State.getTIMER(D.Common.State.eTimerTyp.T_TIMPwrOn, ref got, ref crc, 0, 2);
            Assert.Equal(set, got);
            string code = "000000000000000000";
            Assert.NotEqual(0, D.Common.State.ExtGen(ref code, false, false));
        }
    }
}
