using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using MelbeDor;
using QuareLin;
using Xunit;
using static Hmi.Tests.Reflect;

namespace Hmi.Tests
{
    // Symbols, go to line / select area / back-forward and file names under Mono: the PC editor's own
    // menu handlers, with the dialogs they open answered as a user would.
    public class SymbolNavigationTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        static void Menu(object form, string handler) { Call(form, handler, form, EventArgs.Empty); }

        static string Texts(Control c)
        {
            string s = c.Text;
            foreach (Control child in c.Controls) s += "|" + Texts(child);
            return s;
        }

        // Runs a menu command while a timer answers its windows: `dialog` gets each new dialog of type T once
        // (it presses a button later through BeginInvoke, as a click would), the touch file dialog gets `file`,
        // and message boxes are answered Yes/OK, their texts kept in the returned list.
        static List<string> Run<T>(Action command, Action<T> dialog = null, string file = null) where T : Form
        {
            List<string> messages = new List<string>();
            List<Form> seen = new List<Form>();
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (f.InvokeRequired || !f.Visible || seen.Contains(f)) continue;
                    if (f is T && dialog != null) { seen.Add(f); dialog((T)f); }
                    else if (f is CalraDor.TouchOpenForm && file != null)
                    {
                        seen.Add(f);
                        ((CalraDor.TouchOpenForm)f).InitialDirectory = Path.GetDirectoryName(file);
                        ((CalraDor.TouchOpenForm)f).FileName = Path.GetFileName(file);
                        f.DialogResult = DialogResult.OK;
                    }
                    else if (f.GetType().Name == "MessageForm")
                    {
                        seen.Add(f);
                        messages.Add(Texts(f));
                        foreach (Control b in f.Controls)
                            if (b is Button && (b.Text == "Yes" || b.Text == "OK")) { ((Button)b).PerformClick(); break; }
                    }
                }
            };
            t.Start();
            try { command(); } finally { t.Stop(); }
            return messages;
        }

        static void Press(Form f, string handler) { f.BeginInvoke(new MethodInvoker(() => Call(f, handler, f, EventArgs.Empty))); }

        static Action<AddSymbolForm> Fill(string name, string address, string remark)
        {
            return f =>
            {
                ((Control)Field(f, "OriginalTextBox")).Text = name;
                ((Control)Field(f, "PhysAddrBox")).Text = address;
                ((Control)Field(f, "RemarkBox")).Text = remark;
                Press(f, "OKBut_Click");
            };
        }

        static PCForm Editor(out SymbolicListView view)
        {
            PCForm form = new PCForm(new string[0]);
            view = (SymbolicListView)Field(form, "fSymbolicView");
            Assert.NotEqual(IntPtr.Zero, view.Handle);      // Mono keeps a selection only on a created list
            return form;
        }

        static void Select(SymbolicListView view, string name)
        {
            foreach (ListViewItem item in ((ListView)view).Items) item.Selected = item.SubItems[0].Text == name;
        }

        static string Order(SymbolicListView view)
        {
            string s = "";
            foreach (ListViewItem item in ((ListView)view).Items) s += item.SubItems[0].Text + " ";
            return s.Trim();
        }

        static MelbeDor.Elements.Opened Contact(LadderDiagramCtrl ladder, int x, int y, string operand)
        {
            MelbeDor.Elements.Opened c = new MelbeDor.Elements.Opened(ladder);
            c.myIndex = new Point(x, y);
            ladder.Elements[x, y] = c;
            c.ElemName = operand;
            return c;
        }

        [Fact]
        public void AddSymbolDialogAddsAValidSymbolAndRefusesABadName()
        {
            SymbolicListView view;
            PCForm form = Editor(out view);
            Run(() => Menu(form, "miSymAdd_Click"), Fill("Motor", "0100.02", "the motor"));
            Assert.Equal("the motor", view.GetSymb("Motor").Comment);

            List<string> msg = Run<AddSymbolForm>(() => Menu(form, "miSymAdd_Click"), f =>
            {
                Fill("9Motor", "0100.03", "")(f);
                Press(f, "CancelBut_Click");
            });
            Assert.Contains(PLC_Language.Err47, msg[0]);
            Assert.Equal(1, view.Items.Count);
        }

        [Fact]
        public void EditedSymbolIsRenamedInTheLadder()
        {
            SymbolicListView view;
            PCForm form = Editor(out view);
            view.AddItems("Motor", "0100.02", "", "", "", "");
            var contact = Contact(form.ActiveLadder, 1, 0, "Motor");
            Select(view, "Motor");
            Run(() => Menu(form, "miSymEdit_Click"), Fill("Pump", "0100.03", "the pump"));
            Assert.Null(view.GetSymb("Motor"));
            Assert.Equal("0100.03", view.GetSymb("Pump").AddressRefStr);
            Assert.Equal("Pump", contact.ElemName);
            view.AddItems("Lamp", "0100.10", "", "", "", "");
            PlcSymb.tPlcSymb edited = null;     // a name in use is refused, and the symbol stays as it was
            Assert.False(view.PlcSymbTable.ChangeItem("Pump", "Lamp", "0100.04", "", "", "", "", ref edited));
            Assert.Equal("0100.03", view.GetSymb("Pump").AddressRefStr);
        }

        [Fact]
        public void DeleteRefusesASymbolTheLadderUses()
        {
            SymbolicListView view;
            PCForm form = Editor(out view);
            view.AddItems("Motor", "0100.02", "", "", "", "");
            view.AddItems("Lamp", "0100.10", "", "", "", "");
            Contact(form.ActiveLadder, 1, 0, "Motor");
            Select(view, "Motor");
            List<string> msg = Run<Form>(() => Call(form, "miSymDelete_Click", form.miSymDelete, EventArgs.Empty));
            Assert.Contains("(14)", msg[1]);                  // after "are you sure?"
            Select(view, "Lamp");
            Run<Form>(() => Call(form, "miSymDelete_Click", form.miSymDelete, EventArgs.Empty));
            Assert.Equal("Motor", Order(view));
            view.AddItems("Pump", "0100.11", "", "", "", "");
            view.AddItems("Valve", "0100.12", "", "", "", "");
            view.AddItems("Fan", "0100.13", "", "", "", "");
            foreach (ListViewItem item in ((ListView)view).Items) item.Selected = item.Text == "Pump" || item.Text == "Valve";
            Run<Form>(() => Call(form, "miSymDelete_Click", form.miSymDelete, EventArgs.Empty));
            Assert.Equal("Motor Fan", Order(view));         // both selected symbols go, no other
            view.AddItems("FanHi", "", "", "Fan", "1", "");  // based on Fan: Fan may go once FanHi has gone
            foreach (string name in new[] { "FanHi", "Fan" })
            {
                Select(view, name);
                Run<Form>(() => Call(form, "miSymDelete_Click", form.miSymDelete, EventArgs.Empty));
            }
            Assert.Equal("Motor", Order(view));
        }

        [Fact]
        public void CheckReportsTwoSymbolsOnOneAddress()
        {
            SymbolicListView view;
            PCForm form = Editor(out view);
            view.AddItems("Motor", "0100.02", "", "", "", "");
            Assert.Contains("It's OK!", Run<Form>(() => Menu(form, "miSymCheck_Click"))[0]);
            view.AddItems("Pump", "0100.02", "", "", "", "");
            Assert.Contains("Wrong entries: \r\n0100.02", Run<Form>(() => Menu(form, "miSymCheck_Click"))[0]);
        }

        [Fact]
        public void SortBySymbolAndByAddress()
        {
            SymbolicListView view;
            PCForm form = Editor(out view);
            view.AddItems("Zed", "0001.00", "", "", "", "");
            view.AddItems("Alpha", "0100.05", "", "", "", "");
            Menu(form, "miSymSortByPhys_Click");
            Assert.Equal("Zed Alpha", Order(view));
            Menu(form, "miSymSortBySym_Click");
            Assert.Equal("Alpha Zed", Order(view));
        }

        [Fact]
        public void ScopeSymbolsImportAndExportThroughTheFileMenu()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hmi-scope-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "in.txt"), "3\tPLC_REG\r\n7\tPLC_BIT\r\n");
            PCForm form = new PCForm(new string[0]);
            Run<Form>(() => Menu(form, "importScopeSymbols_Click"), null, Path.Combine(dir, "in.txt"));
            Assert.Equal(7, form.PlcProgram.ScopeList[1].id);
            Run<Form>(() => Menu(form, "exportScopeSymbols_Click"), null, Path.Combine(dir, "out.txt"));
            Assert.Equal(new[] { "3\tPLC_REG", "7\tPLC_BIT" }, File.ReadAllLines(Path.Combine(dir, "out.txt")));
        }

        [Fact]
        public void PickScopeDefAddsTheChosenScopeSymbolToTheWatchList()
        {
            ServiceApps.PlcScopeSymb.PlcScopeSymbInitRead();
            string symbol = NCTlib.Config.ListPlcScopeSymb[NCTlib.Config.ListPlcScopeSymb.Count - 1];
            WatchTest watch = new WatchTest();
            Call(watch, "miDel_Command");                       // the list holds 12 rows: Add needs a free one
            Run<PickScopeDef>(() => Call(watch, "miAdd_Command"), f =>
            {
                Call(f, "OnActivated", EventArgs.Empty);     // Xvfb has no window manager to activate it
                foreach (ListViewItem item in ((ListView)Field(f, "listView1")).Items) item.Selected = item.Text == symbol;
                Press(f, "butOK_Click");
            });
            NCTlib.DataListView data = (NCTlib.DataListView)Field(watch, "WatchData");
            Assert.Equal(AlnoTo.Direct.Service.Oscilloscope.GetScopeId(symbol).ToString(), data.Items[11].Text);
        }

        [Fact]
        public void GoToLineThenBackAndForward()
        {
            PCForm form = new PCForm(new string[0]);
            LadderDiagramCtrl ladder = form.ActiveLadder;
            ladder.ResizeElements(ladder.Elements.GetUpperBound(0) + 1, 60);
            Contact(ladder, 1, 50, "0001.00");                  // the scroll range follows the placed elements
            foreach (string line in new[] { "20", "40" })
                Run<GoDialog>(() => Menu(form, "itemGo_Click"), f => { ((Control)Field(f, "GoBox")).Text = line; Press(f, "GoButton_Click"); });
            Assert.Equal(40, ladder.AutoScrollPosition.Y);
            Menu(form, "itNavBck_Click");
            Assert.Equal(20, ladder.AutoScrollPosition.Y);
            Menu(form, "itNavFor_Click");
            Assert.Equal(40, ladder.AutoScrollPosition.Y);
        }

        [Fact]
        public void SelectDialogSelectsTheArea()
        {
            PCForm form = new PCForm(new string[0]);
            LadderDiagramCtrl ladder = form.ActiveLadder;
            for (int x = 1; x < 4; x++)
                for (int y = 0; y < 3; y++) Contact(ladder, x, y, "0001.0" + y);
            Menu(form, "itemSelect_Click");
            SelectDialog dlg = (SelectDialog)Field(form, "selDlg");
            string[] boxes = { "SelectX1box", "SelectY1box", "SelectX2Box", "SelectY2Box" }, values = { "1", "0", "2", "1" };
            for (int i = 0; i < 4; i++) ((Control)Field(dlg, boxes[i])).Text = values[i];
            Call(dlg, "SelectButton_Click", dlg, EventArgs.Empty);
            Assert.Equal(4, ladder.SelectedItems.Count);
            Call(dlg, "ButC_Click", dlg, EventArgs.Empty);
            Assert.False((bool)Field(form, "SelDlgOpen"));
        }

        [Fact]
        public void UnixPathGivesTitleSaveAsNameAndOutputNamesBesideThePlc()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hmi-path-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            string file = Path.Combine(dir, "x.plc");
            using (BinaryWriter bw = new BinaryWriter(File.Create(file)))
                new PCForm(new string[0]).PlcProgram.SaveAllLadder(false, bw, file);

            PCForm form = new PCForm(new[] { "/noreg", file });
            Assert.Equal("Plc: " + Path.Combine(dir, "x"), form.Text);
            Assert.Equal(Path.Combine(dir, "x"), form.PlcFileName);     // + .pl0/.pl1/.mes/.mcd
            string offered = null;
            Run<CalraDor.TouchOpenForm>(() => Menu(form, "miSaveAs_Click"), f =>
            {
                offered = ((CalraDor.TouchOpenForm)f).FileName;
                ((CalraDor.TouchOpenForm)f).FileName = "y.plc";
                f.DialogResult = DialogResult.OK;
            });
            Assert.Equal(file, offered);
            Assert.True(File.Exists(Path.Combine(dir, "y.plc")));
            Assert.Equal("1 " + Path.Combine(dir, "y.plc"), ((MenuItem)Field(form, "miRecent")).MenuItems[0].Text);
        }
    }
}
