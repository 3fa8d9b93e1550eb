using System;
using System.IO;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;
using System.Windows.Forms;
using MelbeDor;
using Xunit;
using static Hmi.Tests.Reflect;

namespace Hmi.Tests
{
    public class PlcToolsTests
    {

        // Answers the modal windows the view's own buttons open: the touch file dialog gets the
        // file name (in the folder set beforehand) and message boxes are answered Yes / OK.
        static Timer Answer(string name)
        {
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (f is CalraDor.TouchOpenForm)
                    {
                        if (name != null) ((CalraDor.TouchOpenForm)f).FileName = name;
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f.GetType().Name == "MessageForm")
                        foreach (Control c in f.Controls)
                            if (c is Button && (c.Text == "Yes" || c.Text == "OK")) { ((Button)c).PerformClick(); break; }
                }
            };
            t.Start();
            return t;
        }

        static void Press(object view, string button, string dir, string name)
        {
            // the keyboard's export dialog starts in its open dialog's folder
            bool open = button != "BExport_Click" || view is RaldeRex.VELRETORKeyboard;
            object dlg = Field(view, open ? "velretorOpenFileDialog1" : "velretorSaveFileDialog1");
            dlg.GetType().GetProperty("InitialDirectory").SetValue(dlg, dir, null);
            Timer t = Answer(name);
            try { Call(view, button, view, EventArgs.Empty); } finally { t.Stop(); }
        }

        static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hmi-plc-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void SymbolsTabTextExportImport()
        {
            var form = new QuareLin.PCForm();
            var view = (SymbolicListView)Field(form, "fSymbolicView");
            string f = Path.GetTempFileName();
            File.WriteAllText(f, "Motor\t0100.02\tthe motor\r\nLamp\t0100.10\ta lamp\r\n");
            Call(form, "PerformLoadSyms", false, f, ImportSymbolsForm.ImportResults.OverWrite);
            Assert.Equal(2, view.Items.Count);
            Assert.Equal("0100.02", view.GetSymb("Motor").AddressRefStr);
            // symbol references (.def): a line whose address has no bit is imported, and so are the lines after it
            using (var sr = new StreamReader(new MemoryStream(System.Text.Encoding.ASCII.GetBytes("Motor\tDrive\tthe drive\r\nMotor.3\tValve\ta valve\r\n"))))
                Assert.True(view.AddSymDefRef(sr));
            Assert.NotNull(view.GetSymb("Valve"));
            using (var sw = new StreamWriter(f)) view.Export(sw);
            Assert.Contains("Lamp\t0100.10\ta lamp", File.ReadAllText(f));

            // clipboard copy of the selected symbol, pasted into another program
            Assert.NotEqual(IntPtr.Zero, ((ListView)view).Handle);    // Mono keeps a selection only on a created list
            foreach (ListViewItem item in ((ListView)view).Items) item.Selected = item.SubItems[0].Text == "Lamp";
            form.miSymbolsCopy_Command();
            Assert.Equal("Lamp\t0100.10\ta lamp\tImport\r\n", Clipboard.GetText());
            var other = new QuareLin.PCForm();
            other.miSymbolsPaste_Command();
            var pasted = (SymbolicListView)Field(other, "fSymbolicView");
            Assert.Equal(1, pasted.Items.Count);
            Assert.Equal("a lamp", pasted.GetSymb("Lamp").Comment);
        }
        [Fact]
        public void PrintPageDrawsTheLadderPageByPage()
        {
            var form = new QuareLin.PCForm();
            LadderDiagramCtrl ladder = form.ActiveLadder;
            int maxY = ladder.Elements.GetUpperBound(1) + 1;
            typeof(QuareLin.PCForm).GetField("maxX", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, ladder.Elements.GetUpperBound(0) + 1);
            typeof(QuareLin.PCForm).GetField("maxY", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, maxY);
            using (Bitmap bmp = new Bitmap(850, 1100))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                var ev = new PrintPageEventArgs(g, new Rectangle(50, 50, 750, 1000), new Rectangle(0, 0, 850, 1100), new PageSettings());
                Call(form, "pd_PrintPage", form, ev);
                Assert.Equal(maxY > 15, ev.HasMorePages);
                Assert.Equal(15, Field(form, "currentLine"));
            }
        }

        [Fact]
        public void MessagesImportFromMesAndExportBack()
        {
            var form = new QuareLin.PCForm();
            object view = Field(form, "plcMessageView1");
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "in.mes"), "007 $2 Door open\r\n012 $1 Oil low\r\n");
            Press(view, "BImport_Click", dir, "in.mes");
            Press(view, "BExport_Click", dir, "out.mes");
            string[] lines = File.ReadAllLines(Path.Combine(dir, "out.mes"));
            Assert.Contains("007 $2 Door open", lines[0]);
            Assert.Contains("012 $1 Oil low", lines[1]);
        }

        [Fact]
        public void MslImportTakesAnEnGbLanguageAsEnUs()
        {
            var form = new QuareLin.PCForm();
            object view = Field(form, "plcMessageView1");
            ((ComboBox)Field(view, "comboBox1")).SelectedItem = "en-US";
            string dir = NewDir();
            using (var bw = new BinaryWriter(File.Create(Path.Combine(dir, "in.msl"))))
                foreach (string s in new[] { "en-GB", "007 $2 Door open", "EndLanguageErrorText", "EndAllErrorText" }) bw.Write(s);
            Press(view, "BImportAll_Click", dir, "in.msl");
            Press(view, "BExport_Click", dir, "out.mes");
            Assert.Contains("007 $2 Door open", File.ReadAllText(Path.Combine(dir, "out.mes")));
            // a truncated file, without the end markers, imports what it holds and ends
            using (var bw = new BinaryWriter(File.Create(Path.Combine(dir, "cut.msl"))))
                foreach (string s in new[] { "en-US", "012 $1 Oil low" }) bw.Write(s);
            Press(view, "BImportAll_Click", dir, "cut.msl");
            Press(view, "BExport_Click", dir, "out.mes");
            Assert.Contains("012 $1 Oil low", File.ReadAllText(Path.Combine(dir, "out.mes")));
        }

        [Fact]
        public void MCodesImportFromMcdAndExportBack()
        {
            var form = new QuareLin.PCForm();
            object view = Field(form, "mCodesView1");
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "in.mcd"), "M8 $1 Coolant on\r\nM9 $1 Coolant off\r\n");
            Press(view, "BImport_Click", dir, "in.mcd");
            Press(view, "BExport_Click", dir, "out.mcd");
            Assert.Equal(new[] { "M8 $1 Coolant on", "M9 $1 Coolant off" }, File.ReadAllLines(Path.Combine(dir, "out.mcd")));
        }
        [Fact]
        public void FindAndReplaceAnOperandInTheLadder()
        {
            var form = new QuareLin.PCForm();
            LadderDiagramCtrl ladder = form.ActiveLadder;
            var contact = new MelbeDor.Elements.Opened(ladder);
            contact.myIndex = new Point(1, 0);
            ladder.Elements[1, 0] = contact;
            contact.ElemName = "0100.02";
            Timer t = Answer(null);
            try
            {
                form.FindLadderElement("0100.02", false, false, false, false, false);
                Assert.Same(contact, ladder.YellowFocused);
                form.DoReplaceAll("0100.02", "0100.05", false, false, false, false);
            }
            finally { t.Stop(); }
            Assert.Equal("0100.05", contact.ElemName);
        }

        [Fact]
        public void ButtonsAndSummaryAreSavedInThePlc()
        {
            var form = new QuareLin.PCForm();
            ((TextBox[])Field(Field(form, "plcButtons1"), "TextBoxes"))[3].Text = "Pump";
            ((TextBox)Field(form, "summaryBox")).Text = "line 4 press";
            var ms = new MemoryStream();
            form.PlcProgram.SaveAllLadder(false, new BinaryWriter(ms), "t.plc");

            var other = new QuareLin.PCForm();
            ms.Position = 0;
            other.PlcProgram.OpenAllLadder(new BinaryReader(ms), false);
            Assert.Equal("Pump", ((TextBox[])Field(Field(other, "plcButtons1"), "TextBoxes"))[3].Text);
            Assert.Equal("line 4 press", ((TextBox)Field(other, "summaryBox")).Text);
        }
        [Fact]
        public void KeyboardPictureIsLoadedAndExported()
        {
            var form = new QuareLin.PCForm();
            object kb = Field(form, "velretorKeyboard1");
            string dir = NewDir();
            int size = (int)Field(kb, "BmpSize");
            using (Bitmap red = new Bitmap(size - 4, size - 4))     // smaller than the key, as the load allows
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                red.Save(Path.Combine(dir, "key.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
            }
            kb.GetType().GetField("LastAxSelected", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(kb, 2);
            Press(kb, "BLoad_Click", dir, "key.bmp");
            form.EditDisabled = true;       // the Delete key, like the delete button, clears nothing while editing is locked
            Call(kb, "OnKeyDown", new KeyEventArgs(Keys.Delete));
            form.EditDisabled = false;
            Press(kb, "BExport_Click", dir, null);
            using (Bitmap back = new Bitmap(Path.Combine(dir, "ExportAx02.bmp")))
                Assert.Equal(Color.Red.ToArgb(), back.GetPixel(size / 2, size / 2).ToArgb());
            Press(kb, "BSavePicture_Click", dir, "all.bmp");
            Assert.True(File.Exists(Path.Combine(dir, "all.bmp")));
        }
        [Fact]
        public void KeyboardPicturesOpenAtTheFilesSize()
        {
            var form = new QuareLin.PCForm();
            object kb = Field(form, "velretorKeyboard1");
            kb.GetType().GetField("BmpSize", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(kb, 48);   // a file made with 48-pixel keys
            ((RaldeRex.VELRETORKeyboard)kb).Clear();
            string dir = NewDir();
            using (Bitmap red = new Bitmap(48, 48))
            {
                using (Graphics g = Graphics.FromImage(red)) g.Clear(Color.Red);
                red.Save(Path.Combine(dir, "key.bmp"), System.Drawing.Imaging.ImageFormat.Bmp);
            }
            FieldInfo last = kb.GetType().GetField("LastAxSelected", BindingFlags.Instance | BindingFlags.NonPublic);
            last.SetValue(kb, 2);
            Press(kb, "BLoad_Click", dir, "key.bmp");
            var ms = new MemoryStream();
            form.PlcProgram.SaveAllLadder(false, new BinaryWriter(ms), "t.plc");

            var other = new QuareLin.PCForm();
            ms.Position = 0;
            other.PlcProgram.OpenAllLadder(new BinaryReader(ms), false);
            last.SetValue(Field(other, "velretorKeyboard1"), 2);
            Press(Field(other, "velretorKeyboard1"), "BExport_Click", dir, null);
            using (Bitmap back = new Bitmap(Path.Combine(dir, "ExportAx02.bmp")))
            {
                Assert.Equal(48, back.Width);
                Assert.Equal(Color.Red.ToArgb(), back.GetPixel(45, 45).ToArgb());
            }
        }

        [Fact]
        public void LanguageMenuAndRefreshInterval()
        {
            var form = new QuareLin.PCForm();
            MenuItem lang = (MenuItem)Field(form, "miLang");
            bool pressed = false;
            Timer t = Answer(null);
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (f is SetRefresh && !pressed)
                    {
                        pressed = true;
                        ((Control)Field(f, "intervalBox")).Text = "250";
                        f.BeginInvoke(new MethodInvoker(delegate { Call(f, "bOk_Click", f, EventArgs.Empty); }));
                    }
            };
            try
            {
                Call(form, "miLangSub_Click", lang.MenuItems[1], EventArgs.Empty);
                Assert.Equal(1, Call(form, "GetLanguage"));
                Call(form, "miLangSub_Click", lang.MenuItems[0], EventArgs.Empty);
                Assert.Equal(0, Call(form, "GetLanguage"));
                Call(form, "miRefreshInterVal_Command");
            }
            finally { t.Stop(); }
            Assert.Equal(250, form.TimerInterval);
        }
            static string SavePlc(string dir, string name, string operand)
        {
            var form = new QuareLin.PCForm();
            if (operand != null)
            {
                var contact = new MelbeDor.Elements.Opened(form.ActiveLadder);
                contact.myIndex = new Point(1, 0);
                form.ActiveLadder.Elements[1, 0] = contact;
                contact.ElemName = operand;
            }
            string file = Path.Combine(dir, name);
            using (var bw = new BinaryWriter(File.Create(file)))
                form.PlcProgram.SaveAllLadder(false, bw, file);
            return file;
        }

        [Fact]
        public void LadderCompMarksTheElementOnlyTheLeftFileHas()
        {
            string dir = NewDir();
            string left = SavePlc(dir, "left.plc", "0100.02");
            SavePlc(dir, "right.plc", null);
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (f is CalraDor.TouchOpenForm)
                    {
                        ((CalraDor.TouchOpenForm)f).InitialDirectory = dir;
                        ((CalraDor.TouchOpenForm)f).FileName = "right.plc";
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f.GetType().Name == "MessageForm")
                        ((Button)f.AcceptButton).PerformClick();
            };
            t.Start();
            LadderComp comp;
            try { comp = new LadderComp(left, true); } finally { t.Stop(); }
            Assert.Equal("0100.02", comp.LadderControlsLeft[0].Elements[1, 0].ElemName);
            Assert.Equal(Color.Pink, comp.LadderControlsLeft[0].Elements[1, 0].BackColor);
        }
    }
}
