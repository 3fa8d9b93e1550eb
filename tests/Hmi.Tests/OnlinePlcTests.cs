using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MelbeDor;
using MelbeDor.Elements;
using Xunit;
using States = AlnoTo.Direct.PLC.PLCStates;
using Reg = AlnoTo.Direct.PLC.Registers;
using static Hmi.Tests.Reflect;

namespace Hmi.Tests
{
    // The touch PlcForm (PCVersion false) on the controller stand-in (stubs/nctrt): the Start command
    // saves, compiles (.pl0/.pl1) and starts the PLC, which then runs the compiled program every PLC cycle.
    public class OnlinePlcTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static object Get(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                PropertyInfo p = t.GetProperty(name, Any | BindingFlags.DeclaredOnly);
                if (p != null) return p.GetValue(o, null);
                FieldInfo f = t.GetField(name, Any | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingMemberException(name);
        }

        // a rung "contact in -> coil out" placed as the palette does, in the given ladder
        static void Rung(PlcForm form, LadderDiagramCtrl ladder, string input, string output)
        {
            MethodInfo add = typeof(LadderDiagramCtrl).GetMethod("AddNewElem", Any, null, new[] { typeof(Point), typeof(Type) }, null);
            add.Invoke(ladder, new object[] { new Point(1, 0), typeof(Opened) });
            add.Invoke(ladder, new object[] { new Point(2, 0), typeof(Out) });
            form.SetElemName(ladder.Elements[1, 0], input);
            form.SetElemName(ladder.Elements[2, 0], output);
        }

        // the user's Start: "save changes?" answered Yes, the compile box closed with OK when it is done
        static void Start(PlcForm form)
        {
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
            answer.Interval = 100;
            answer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.GetType().Name == "MessageForm" && f.AcceptButton != null) ((Button)f.AcceptButton).PerformClick();
                    else if (f is ErrorBox && f.Visible && ((ErrorBox)f).ButtonOK.Enabled) ((ErrorBox)f).ButtonOK.PerformClick();
                    else continue;
                    return;
                }
            };
            answer.Start();
            try { Call(form, "startButton_Command"); }
            finally { answer.Dispose(); }
        }

        static string NewBase()
        {
            string dir = Path.Combine(Path.GetTempPath(), "online_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir + "\\prg";   // the touch form keeps Windows separators; the controller takes them
        }

        [Fact]
        public void StartCompilesLoadsAndRunsThePlcStatusFollowsTheControllerAndNcSymbolsAreRead()
        {
            PlcForm form = new PlcForm(false);
            try
            {
                Rung(form, form.ActiveLadder, "0001.00", "0100.00");
                Rung(form, (LadderDiagramCtrl)Get(form, "ladderDiagram2"), "0002.00", "0101.00");
                form.PlcFileName = NewBase() + ".plc";
                Start(form);
                Assert.Equal(170 * 3, new FileInfo(form.PlcFileName.Replace('\\', '/') + ".pl0").Length);   // LD, OUT, end
                Assert.Equal(States.PlcStates.Running, States.PlcGetStatus());
                Assert.True(form.EditDisabled);                 // running: the form is in online view

                States.StopPlc();                               // stopped on the controller: the form follows
                Call(form, "PlcForm_TimerTick", form, EventArgs.Empty);
                Assert.False(form.EditDisabled);

                form.miLoadNC_Command();
                Assert.Equal("9990.00", form.PlcProgram.SymbolicView.GetSymb("NC_PLC_RUN").AddStr);
            }
            finally
            {
                States.StopPlc();
                form.Dispose();
            }
        }

        [Fact]
        public void BitWrittenToPlcMemoryShowsAsPowerFlowAndLiveValue()
        {
            PlcForm form = new PlcForm(false);
            try
            {
                Rung(form, form.ActiveLadder, "0001.00", "0102.00");
                Rung(form, (LadderDiagramCtrl)Get(form, "ladderDiagram2"), "0002.00", "0103.00");
                form.PlcFileName = NewBase() + ".plc";
                Reg.PlcSetBit(1, 1, 0);
                Start(form);
                Call(form, "FSymIOTest_EventFirstActivated", form);     // first activation: PLC memory is polled
                Call(form, "MiGreenEn_Click", null, EventArgs.Empty);   // power flow on
                LadderElement coil = form.ActiveLadder.Elements[2, 0];
                Func<bool, string> show = bit =>
                {
                    Reg.PlcSetBit(1, 1, bit ? 1 : 0);
                    Thread.Sleep(20);                                   // some PLC cycles
                    AlnoTo.AutoRefresh.RefreshData();
                    Call(form, "PlcForm_TimerTick", form, EventArgs.Empty);
                    return Get(coil, "CurrentImage") + " " + Get(coil, "DirectActive") + " " + AlnoTo.PLC.PLCStates.PlcMemory[102];
                };
                Assert.Equal("GreenImage True 1", show(true));          // the cycle set 0102.00; GetCmdOut of OUT
                Assert.Equal("Image False 0", show(false));
            }
            finally
            {
                States.StopPlc();
                AlnoTo.PLC.PLCStates.PlcMemFormList.Clear();
                form.Dispose();
            }
        }

        [Fact]
        public void ClosedPlcFormDisposedAgainDoesNotThrow()
        {
            PlcForm form = new PlcForm(false);
            form.Dispose();
            form.Dispose();     // Mono's Application.Exit disposes a closed form again
            PlcForm next = new PlcForm(false);
            Assert.NotNull(LadderElement.GreenBrush);
            next.Dispose();
        }
    }
}
