using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MelbeDor;
using NCTlib;
using ServiceApps;
using Xunit;
using Reg = AlnoTo.Direct.PLC.Registers;
using static Hmi.Tests.Reflect;

namespace Hmi.Tests
{
    // The service tools (MelbeDor ServiceApps, WatchTest) on the controller stand-in (stubs/nctrt),
    // driven through their own handlers as the touch controls call them. The oscilloscope and analyser state of
    // the stand-in is shared: tests that capture belong in this collection.
    [Collection("controller stand-in capture")]
    public class ServiceToolsTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        // a pick box row as the user fills it: source chosen in the combo, then address and bit typed, each validated
        static void Pick(object box, int source, int address, int bit)
        {
            ComboBox combo = (ComboBox)Field(box, "SetBitBox");
            combo.SelectedIndex = source;                       // 1 PLC_BIT, 2 PLC_REG, 3 PLC_DOUBLE (stand-in's list)
            Call(box, "SetBitBox_Validated", combo, EventArgs.Empty);
            Control p1 = (Control)Field(box, "p1box"), p2 = (Control)Field(box, "p2box");
            p1.Text = address.ToString();
            Call(box, "P1Box_Validated", p1, EventArgs.Empty);
            p2.Text = bit.ToString();
            Call(box, "p2box_Validated", p2, EventArgs.Empty);
        }

        static int Mem(int address)
        {
            int[] mem = new int[AlnoTo.Direct.Config.NumberPlcMemSize];
            Reg.GetIoPorts(ref mem, mem.Length);
            return mem[address];
        }

        public ServiceToolsTests()
        {
            PlcScopeSymb.PlcScopeSymbInitRead();    // the scope-symbol list the pickers read, filled at start-up
        }

        [Fact]
        public void WatchListShowsLiveValuesAndIsSavedAndLoadedAsWch()
        {
            WatchTest form = new WatchTest();
            string dir = Path.Combine(Path.GetTempPath(), "hmi-wch-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // the file dialog is accepted and the "import this file?" question answered with its default (Yes)
            System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
            answer.Interval = 100;
            answer.Tick += delegate
            {
                foreach (Form f in Application.OpenForms)
                {
                    if (f.InvokeRequired) continue;                 // another test's window
                    if (f is CalraDor.TouchOpenForm) f.DialogResult = DialogResult.OK;
                    else if (f.GetType().Name == "MessageForm" && f.AcceptButton != null) ((Button)f.AcceptButton).PerformClick();
                    else continue;
                    return;     // closing it changes OpenForms
                }
            };
            try
            {
                DataListView data = (DataListView)Field(form, "WatchData");
                Call(form, "WatchData_ValidatingData", data, "PLC_REG", 0, 0, 0, new CancelEventArgs());
                data.Items[0].SubItems[2].Text = "940";
                Reg.PlcSetReg(940, -5);
                Call(form, "WatchTest_TimerTick", form, EventArgs.Empty);
                Assert.Equal("-5.000000", data.Items[0].SubItems[5].Text);

                answer.Start();
                CalraDor.FileDialogSaveNew save = (CalraDor.FileDialogSaveNew)Field(form, "velretorSaveFileDialog");
                save.InitialDirectory = dir;
                save.FileName = "list.wch";
                Call(form, "miSave_Command");
                string file = save.FileName;
                Assert.Equal("1;940;0;", File.ReadAllLines(file)[0]);   // scope id 1 (PLC_REG); param 1; param 2

                Call(form, "miNew_Command");
                CalraDor.FileDialogOpenNew open = (CalraDor.FileDialogOpenNew)Field(form, "velretorOpenFileDialog");
                open.InitialDirectory = dir;
                open.FileName = "list.wch";
                Call(form, "miLoad_Command");
                File.Delete(file);
                Reg.PlcSetReg(940, 12);
                Call(form, "WatchTest_TimerTick", form, EventArgs.Empty);
                Assert.Equal(new[] { "1", "PLC_REG", "940", "12.000000" },
                    new[] { data.Items[0].Text, data.Items[0].SubItems[0].Text, data.Items[0].SubItems[2].Text, data.Items[0].SubItems[5].Text });

                // a shorter list loaded over a longer one leaves no row of the old list behind
                File.WriteAllLines(file, new[] { "1;941;0;", "1;942;0;" });
                Call(form, "miLoad_Command");
                File.WriteAllLines(file, new[] { "1;943;0;" });
                Call(form, "miLoad_Command");
                File.Delete(file);
                Assert.Single(data.Items);
                Assert.Equal("943", data.Items[0].SubItems[2].Text);
            }
            finally
            {
                answer.Dispose();
                form.Dispose();
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void OscilloscopeCapturesTheRegisterWrittenThroughRegisters()
        {
            NewOscilloscopeForm form = new NewOscilloscopeForm();   // trigger Manual: runs until Stop
            try
            {
                Pick(Field(form, "Ch1SourcePick"), 2, 910, 0);         // PLC_REG R910 on channel 1
                Reg.PlcSetReg(910, 37);
                Call(form, "miStart_Command");
                Thread.Sleep(50);
                Call(form, "miStop_Command");
                Call(form, "miFit_Command");
                // Fit scales the largest captured value to half the plot height
                Control plot = (Control)Field(form, "oscilloscopeCtrl1");
                double perDiv = double.Parse(((Control)Field(form, "UnitPerDivY1Box")).Text, CultureInfo.InvariantCulture);
                Assert.Equal(2 * 37 * (double)plot.GetType().GetProperty("PixelPerDiv").GetValue(plot, null) / plot.Height, perDiv, 6);
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void AnalyserTracesTheChosenBits()
        {
            NewAnalForm form = new NewAnalForm();
            try
            {
                Array rows = (Array)Field(Field(form, "analPickBoxes1"), "Boxes");
                Pick(rows.GetValue(0), 1, 920, 2);                     // PLC_BIT R920.2 on row 0
                Pick(rows.GetValue(1), 1, 920, 5);                     // PLC_BIT R920.5 on row 1
                // the list is saved, cleared and opened again: rows entered by address (symbol "-") come back as saved
                object boxes = Field(form, "analPickBoxes1");
                MemoryStream file = new MemoryStream();
                StreamWriter w = new StreamWriter(file);
                Call(boxes, "Save", w);
                w.Flush();
                Call(form, "miAnalNew_Command");
                System.Windows.Forms.Timer warned = new System.Windows.Forms.Timer();    // a "not translated" warning waits for OK
                warned.Tick += delegate { foreach (Form f in Application.OpenForms) if (!f.InvokeRequired && f.GetType().Name == "MessageForm") { f.Close(); return; } };
                warned.Start();
                Call(boxes, "Open", new StreamReader(new MemoryStream(file.ToArray())));
                warned.Dispose();
                Reg.PlcSetReg(920, 4);                                 // bit 2 on, bit 5 off
                Call(form, "menuitemStart_Command");
                Thread.Sleep(50);
                Call(form, "menuItemStop_Command");
                int samples = AlnoTo.Direct.Service.LogicAnalyzer.GetAnalTime();
                Assert.True(samples > 0);
                for (int i = 0; i < samples; i++)
                    Assert.Equal(1, AlnoTo.Direct.Service.LogicAnalyzer.GetAnalData(i) & 3);   // row 0 high, row 1 low
            }
            finally
            {
                form.Dispose();
            }
        }

        [Fact]
        public void SymbolicIoTestWritesThroughRegistersAndFullIoOpensTheRawView()
        {
            NewSymIOTest form = new NewSymIOTest();
            IOTestCtrl io = null;
            // the shell's part: open the raw IO view that Full IO asks for, its writes wired to Registers
            VELRETORForm.EventNewWindowDelegate open = (sender, formClass, comment, channel, viewParam, tag) =>
            {
                if (formClass != FormClassEnum.NewSymIO || comment != "SIOTestFull") return;
                io = new IOTestCtrl();
                io.PlcSetBit += Reg.PlcSetBit;
                io.PlcSetReg += Reg.PlcSetReg;
            };
            VELRETORForm.EventNewWindow += open;
            try
            {
                Pick(((Array)Field(Field(form, "analPickBoxes1"), "Boxes")).GetValue(0), 2, 930, 0);   // PLC_REG R930
                Control value = (Control)((Array)Field(form, "labelValue")).GetValue(0);
                Call(form, "labelValue_DoubleClick", value, EventArgs.Empty);
                Control editor = (Control)Field(form, "textBox");
                editor.Text = "x2A";
                Call(form, "textBox_KeyDown", editor, new KeyEventArgs(Keys.Return));
                Call(form, "NewSymIOTest_TimerTick", form, EventArgs.Empty);
                Assert.Equal(42, Mem(930));
                Assert.Equal("42", value.Text);

                // the PLC forbids service writes (NCAccessProtect[12]): the write is refused with a message
                string refused = null;
                System.Windows.Forms.Timer answer = new System.Windows.Forms.Timer();
                answer.Interval = 100;
                answer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms)
                        if (f.GetType().Name == "MessageForm" && f.AcceptButton != null)
                        {
                            answer.Stop();
                            refused = ((Control)Field(f, "textLabel")).Text;
                            ((Button)f.AcceptButton).PerformClick();
                            return;
                        }
                };
                AlnoTo.Common.State.NCAccessProtect.IntNumber = 1 << 12;
                answer.Start();
                try
                {
                    editor.Text = "7";
                    Call(form, "textBox_KeyDown", editor, new KeyEventArgs(Keys.Return));
                }
                finally { AlnoTo.Common.State.NCAccessProtect.IntNumber = 0; answer.Dispose(); }
                Assert.Equal(42, Mem(930));
                Assert.Contains(AlnoTo.Language.AccessPlc12_SVRC, refused);

                Call(form, "miFullSym_Command");
                Assert.NotNull(io);
                io.SetAbsolutSelectedLineIndex(930, 1);
                io.SelectedLine.SetBit(false);                         // R930 bit 1 cleared in the raw view
                Call(form, "NewSymIOTest_TimerTick", form, EventArgs.Empty);
                Assert.Equal(40, Mem(930));
                Assert.Equal("40", value.Text);

                // PageDown in a view of more than ten lines runs to the last memory word, not past the scroll bar
                io.Size = new System.Drawing.Size(600, 900);
                io.SetAbsolutSelectedLineIndex(AlnoTo.Direct.Config.NumberPlcMemSize - 30);
                for (int i = 0; i < 3; i++) io.GeneralKeyDown(new KeyEventArgs(Keys.PageDown));
                Assert.Equal(AlnoTo.Direct.Config.NumberPlcMemSize - 1, io.GetAbsolutSelectedLineIndex());
            }
            finally
            {
                VELRETORForm.EventNewWindow -= open;
                if (io != null) io.Dispose();
                form.Dispose();
            }
        }
    }
}
