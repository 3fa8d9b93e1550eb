using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using MelbeDor;
using MelbeDor.Commands;
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;
using QuareLin;
using Xunit;

namespace Hmi.Tests
{
    public class PlcEditorTests
    {
        internal static string TempPlc(string name)
        {
            string dir = Path.Combine(Path.GetTempPath(), "plcedit_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name);
        }

        // places elements as clicks with a palette element do (the ladder's undoable AddNewElem),
        // then names the operand as ElementPopUp does; spec "x,y,Type[,operand];..."
        static LadderDiagramCtrl Draw(PCForm form, string spec)
        {
            LadderDiagramCtrl ladder = form.ActiveLadder;
            MethodInfo add = typeof(LadderDiagramCtrl).GetMethod("AddNewElem", BindingFlags.NonPublic | BindingFlags.Instance,
                null, new[] { typeof(Point), typeof(Type) }, null);
            foreach (string[] p in spec.Split(';').Select(s => s.Split(',')))
            {
                Point at = new Point(int.Parse(p[0]), int.Parse(p[1]));
                add.Invoke(ladder, new object[] { at, typeof(Opened).Assembly.GetType("MelbeDor.Elements." + p[2]) });
                if (p.Length > 3) form.SetElemName(ladder.Elements[at.X, at.Y], p[3]);
            }
            return ladder;
        }

        static List<string> Mnemonics(LadderDiagramCtrl ladder)
        {
            List<string> code = new List<string>();
            foreach (LadderElement[,] rung in ladder.CreateRungs())
            {
                List<PlcCommand> cmds = ladder.Tint(rung);
                Assert.Equal(0, cmds.Sum(c => c.DeltaSp));  // every rung leaves the stack as it found it
                code.AddRange(cmds.Select(c => c.Mnemonic.Trim()));
            }
            return code;
        }

        internal static void Save(PlcForm form, string file)
        {
            using (BinaryWriter bw = new BinaryWriter(File.Create(file)))
                form.PlcProgram.SaveAllLadder(false, bw, file);
        }

        const string Rung = "1,0,Opened,0001.00;2,0,Out,0100.00";

        [Fact]
        public void PCFormOpensThePlcFileGivenAsArgument()
        {
            string file = TempPlc("j1.plc");
            PCForm first = new PCForm(new string[0]);
            Draw(first, Rung);
            Save(first, file);
            PCForm form = new PCForm(new[] { "/noreg", file });
            Assert.False(form.SaveRegistry);
            Assert.IsType<Opened>(form.ActiveLadder.Elements[1, 0]);
        }

        [Fact]
        public void PlaceAndEditOperandThenUndoRedo()
        {
            PCForm form = new PCForm(new string[0]);
            LadderDiagramCtrl ladder = Draw(form, Rung);
            form.SetElemName(ladder.Elements[1, 0], "0001.01");
            form.theUndoEngine.PerformUndo();
            Assert.Equal("0001.00", ladder.Elements[1, 0].ElemName);
            form.theUndoEngine.PerformRedo();
            Assert.Equal("0001.01", ladder.Elements[1, 0].ElemName);
            // a new edit after an undo ends the redo chain
            form.theUndoEngine.PerformUndo();
            form.SetElemName(ladder.Elements[1, 0], "0001.02");
            Assert.Equal(-1, form.theUndoEngine.PerformRedo());
            Assert.Equal("0001.02", ladder.Elements[1, 0].ElemName);
        }

        [Fact]
        public void CancelledOpenKeepsTheEditsUnsaved()
        {
            PCForm form = new PCForm(new string[0]);
            Draw(form, Rung);
            PropertyInfo modified = typeof(PlcForm).GetProperty("Modified", BindingFlags.NonPublic | BindingFlags.Instance);
            modified.SetValue(form, true, null);
            Timer t = new Timer { Interval = 100 };
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (f is CalraDor.TouchOpenForm) f.DialogResult = DialogResult.Cancel;  // open dialog cancelled
                    else if (f.GetType().Name == "MessageForm")  // "save changes?" answered No
                        foreach (Control c in f.Controls)
                            if (c is Button && c.Text == "No") { ((Button)c).PerformClick(); break; }
            };
            t.Start();
            try { typeof(PlcForm).GetMethod("OpenButton_Command", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null); }
            finally { t.Stop(); }
            Assert.True((bool)modified.GetValue(form, null));
        }

        [Fact]
        public void SavedPlcReopensWithLaddersAndSymbols()
        {
            string file = TempPlc("j3.plc");
            PCForm form = new PCForm(new string[0]);
            Draw(form, Rung + ";1,2,Vertical");
            ((Vertical)form.ActiveLadder.Elements[1, 2]).PerformDoInvertUpLink(true);
            form.PlcProgram.SymbolicView.AddItems("START", "0001.00", "start key", "", "", "");
            Save(form, file);
            form.PlcProgram.SymbolicView.New();

            PCForm reopened = new PCForm(new[] { file });
            Assert.IsType<Out>(reopened.ActiveLadder.Elements[2, 0]);
            Assert.Equal("0100.00", reopened.ActiveLadder.Elements[2, 0].ElemName);
            Assert.Equal("start key", reopened.PlcProgram.SymbolicView.GetSymb("START").Comment);
            // a click on the top of the reopened vertical takes its up link away
            Vertical v = (Vertical)reopened.ActiveLadder.Elements[1, 2];
            v.PerformInvertUpLink();
            Assert.Equal(0, v.GetLinks() & 1);
        }

        [Fact]
        public void CompileShowsMnemonicsAndWritesFiles()
        {
            string file = TempPlc("j4.plc");
            PCForm form = new PCForm(new string[0]);
            LadderDiagramCtrl ladder = Draw(form, "0,1,NormalL;1,0,Opened,0001.00;1,1,Opened,0001.01;2,0,Down;2,1,LForm;3,0,Out,0100.00");
            List<PlcCommand> cmds = ladder.Tint(ladder.CreateRungs()[0]);
            ladder.CodeDialog = true;
            Assert.True(ladder.Compile(file, new ErrorBox()));
            CodeDialog code = Application.OpenForms.OfType<CodeDialog>().Last();
            Assert.Contains("OOR 0001.00", code.Code);

            ConvertMnemonicToBin.DoConvertation(cmds, ConvertMnemonicToBin.PlcChannel.Interrupt0, file, false, new ErrorBox());
            Assert.True(new FileInfo(file + ".pl1").Length > 0);

            form.PlcProgram.Compile(file, new ErrorBox());
            Assert.NotEmpty(Directory.GetFiles(Path.GetDirectoryName(file), "j4.*.mes"));
        }

        [Fact]
        public void UnfinishedRungIsACompileError()
        {
            PCForm form = new PCForm(new string[0]);
            LadderDiagramCtrl ladder = Draw(form, "1,0,Opened,0001.00");
            string error = null;
            ladder.CompileError += e => error = e;
            Assert.False(ladder.Compile(TempPlc("e.plc"), new ErrorBox()));
            Assert.Contains("[0]", error);
        }

        [Fact]
        public void CompilerReducesSeriesAndParallelBlocks()
        {
            // (A or B) and (C or D)
            Assert.Equal(new[] { "LD 0001.01", "OOR 0001.00", "LD 0001.03", "OOR 0001.02", "AND LD", "OUT 0100.00" },
                Mnemonics(Draw(new PCForm(new string[0]),
                "0,1,NormalL;1,0,Opened,0001.00;1,1,Opened,0001.01;2,0,Down;2,1,Up;3,0,Opened,0001.02;3,1,Opened,0001.03;4,0,Down;4,1,LForm;5,0,Out,0100.00")));
            // (A and B) or (C and D)
            Assert.Equal(new[] { "LD 0001.02", "OAND 0001.03", "LD 0001.00", "OAND 0001.01", "OR LD", "OUT 0100.00" },
                Mnemonics(Draw(new PCForm(new string[0]),
                "0,1,NormalL;1,0,Opened,0001.00;2,0,Opened,0001.01;1,1,Opened,0001.02;2,1,Opened,0001.03;3,0,Down;3,1,LForm;4,0,Out,0100.00")));
        }

        [Fact]
        public void CompilerDrainsABranchIntoATemporary()
        {
            Assert.Equal(new[] { "LD 0001.00", "OUT TEMP0", "LD TEMP0", "OUT 0100.00", "LD TEMP0", "OUT 0100.01" },
                Mnemonics(Draw(new PCForm(new string[0]),
                "1,0,Opened,0001.00;2,0,Down;3,0,Out,0100.00;2,1,NormalL;3,1,Out,0100.01")));
        }

        [Fact]
        public void CompilerNeedsAJumpLabelAfterTheJump()
        {
            PCForm form = new PCForm(new string[0]);  // 999 is the highest label
            LadderDiagramCtrl ladder = Draw(form, "1,0,Opened,0001.00;2,0,Jmp,999");
            string error = null;
            ladder.CompileError += e => error = e;
            Assert.False(ladder.Compile(TempPlc("j.plc"), new ErrorBox()));
            Assert.Contains("999", error);
            Draw(form, "0,1,Right;1,1,Jme,999");
            Assert.True(ladder.Compile(TempPlc("j.plc"), new ErrorBox()));
        }
    }
}
