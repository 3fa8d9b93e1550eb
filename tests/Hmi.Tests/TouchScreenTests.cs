using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CalraDor;
using NCTlib;
using Xunit;
using static Hmi.Tests.Reflect;

namespace Hmi.Tests
{
    // CalraDor's touch screens, driven through their own handlers as the soft keys do.
    public class TouchScreenTests
    {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;

        static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        // answers the message boxes that the screens show with OK, noting their texts in shown
        static Timer AnswerMessages(List<string> shown = null)
        {
            Timer t = new Timer();
            t.Interval = 100;
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (f.GetType().Name == "MessageForm")
                        foreach (Control c in f.Controls)
                        {
                            if (c is Label && shown != null) shown.Add(c.Text);
                            if (c is Button && c.Text == "OK") { ((Button)c).PerformClick(); break; }
                        }
            };
            t.Start();
            return t;
        }

        // a program in the folder where the editors may write
        static string Program(string text)
        {
            string file;
            using (TouchOpenForm d = new TouchOpenForm(null))   // named as the touch Open dialog names it
            {
                d.InitialDirectory = Config.PathProgramPrimaryName;
                d.FileNameWithoutFolder = "touchtest-" + Guid.NewGuid().ToString("N").Substring(0, 8) + ".nc";
                file = d.FileName;
            }
            File.WriteAllText(file, text);
            return file;
        }

        // picks file in the window's Open dialog while another program holds it open, so the open fails
        static void OpenLocked(VELRETORFormBase w, string file)
        {
            FileDialogOpenNew d = (FileDialogOpenNew)Field(w, "velretorOpenFileDialog");
            d.InitialDirectory = Path.GetDirectoryName(file);
            d.FileName = Path.GetFileName(file);
            Timer t = new Timer();
            t.Interval = 500;
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (f is TouchOpenForm) { t.Stop(); f.DialogResult = DialogResult.OK; }
            };
            t.Start();
            using (new FileStream(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
                Call(w, "miFileOpen_Command");
            t.Dispose();
        }

        // the host's soft-key bar showing the window's menu, as when the window is active
        static SoftkeyBar Keys(VELRETORFormBase w)
        {
            w.softkeyForm = new SoftkeyForm();
            w.softkeyForm.softkey.Menu = w.skeyAllMenu;
            return w.softkeyForm.softkey;
        }

        [Fact]
        public void EditorWndReplacesAllAndSaves()
        {
            string file = Program("N10 G00 X1\r\nN20 G00 X2\r\n"), other = Program("N1 M30\r\n");
            List<string> shown = new List<string>();
            Timer t = AnswerMessages(shown);
            using (EditorWnd w = new EditorWnd())
            {
                w.SetSecurity(Config.SecurityLevel);
                w.Show();
                Pump(300);
                w.Comment = file;
                OpenLocked(w, other);                                // the text, its name and its attributes stay the first file's
                SoftkeyBar keys = Keys(w);
                keys.PressKey(2); keys.PressKey(5);                  // Edit, Search: the search fields show
                ((Control)Field(w, "textBoxWhat")).Text = "0";
                ((Control)Field(w, "textBoxWhereto")).Text = "1";
                keys.PressKey(3);                                    // Replace all from the caret, on a match at 0 and on ones side by side
                Pump(1500);
                Assert.Contains(string.Format(NCTlib.Properties.ResourceMain.EditorChangeHappened, 6), shown);
                ((Control)Field(w, "textBoxWhat")).Text = "X2";
                ((Control)Field(w, "textBoxWhereto")).Text = "X3";
                keys.PressKey(2);                                    // Replace, the last match
                Pump(1500);
                Assert.DoesNotContain(NCTlib.Properties.ResourceMain.EditorTextNotFound, shown);
                keys.Back(); keys.Back(); keys.PressKey(4); keys.PressKey(0);   // Numbering, Renumber: the dialog takes the bar
                RenumberForm r = (RenumberForm)keys.Menu.ThisForm;
                ((Control)Field(r, "textBoxStart")).Text = "100";
                ((Control)Field(r, "textBoxStep")).Text = "5";
                keys.PressKey(0);                                    // the dialog's OK
                Pump(1500);
                Assert.Same(w.skeyAllMenu, keys.Menu);               // the editor's keys are back
                keys.Back(); keys.PressKey(1); keys.PressKey(2);     // File, Save
                Assert.Equal("N100 G11 X1\r\nN105 G11 X3\r\n", File.ReadAllText(file));
                SoftkeyBar operation = w.softkeyForm.operation;
                operation.PressKey(0); operation.PressKey(1);        // Attributes, Read only
                Assert.Equal(FileAttributes.ReadOnly, File.GetAttributes(file) & FileAttributes.ReadOnly);
            }
            t.Dispose();
            Assert.Equal("N1 M30\r\n", File.ReadAllText(other));
            File.SetAttributes(file, FileAttributes.Normal);
            File.Delete(file);
            File.Delete(other);
        }

        [Fact]
        public void BigEditorWndReplacesAllAndSaves()
        {
            string file = Program("G0 X0\r\nG1 X5\r\n"), other = Program("N1 M30\r\n");
            List<string> shown = new List<string>();
            Timer t = AnswerMessages(shown);
            using (BigEditorWnd w = new BigEditorWnd())
            {
                w.SetSecurity(Config.SecurityLevel);
                w.Show();
                Pump(500);
                w.Comment = file;
                Pump(1500);
                OpenLocked(w, other);
                SoftkeyBar keys = Keys(w);
                keys.PressKey(2); keys.PressKey(5);
                ((Control)Field(w, "textBoxWhat")).Text = "G0";
                ((Control)Field(w, "textBoxWhereto")).Text = "G00";
                keys.PressKey(2);                                    // Replace the only, so last, match, at the caret
                Assert.DoesNotContain(NCTlib.Properties.ResourceMain.EditorTextNotFound, shown);
                ((Control)Field(w, "textBoxWhat")).Text = "X";
                ((Control)Field(w, "textBoxWhereto")).Text = "Y";
                keys.PressKey(3);
                keys.Back(); keys.Back(); keys.PressKey(1); keys.PressKey(2);
                // the big editor saves on a worker thread
                for (int i = 0; i < 50 && File.ReadAllText(file) != "G00 Y0\r\nG1 Y5\r\n"; i++)
                    Pump(100);
                Assert.Equal("G00 Y0\r\nG1 Y5\r\n", File.ReadAllText(file));
                SoftkeyBar operation = w.softkeyForm.operation;
                operation.PressKey(0); operation.PressKey(1);        // Attributes, Read only
                Assert.Equal(FileAttributes.ReadOnly, File.GetAttributes(file) & FileAttributes.ReadOnly);
            }
            t.Dispose();
            Assert.Equal("N1 M30\r\n", File.ReadAllText(other));
            File.SetAttributes(file, FileAttributes.Normal);
            File.Delete(file);
            File.Delete(other);
        }

        [Fact]
        public void DirectoryWndCopiesAFileThroughCopyClass()
        {
            // the file manager's backslash paths need Mono's path mapping (else its listing recurses without end)
            Assert.Equal("all", Environment.GetEnvironmentVariable("MONO_IOMAP"));
            string src = Path.Combine(Path.GetTempPath(), "dirsrc-" + Guid.NewGuid().ToString("N"));
            string dest = src + "-dest";
            Directory.CreateDirectory(src);
            Directory.CreateDirectory(dest);
            File.WriteAllText(Path.Combine(src, "p1.nc"), "N1 M30\r\n");
            Timer t = AnswerMessages();
            using (DirectoryWnd w = new DirectoryWnd())
            {
                w.SetSecurity((byte)Config.SecurityLevel);
                w.InitFillListView(src);
                w.RefreshListView();
                w.Show();
                Pump(500);
                w.CopyBreakable(Path.Combine(src, "p1.nc"), Path.Combine(dest, "p1.nc"), false);
                Pump(1500);
            }
            t.Dispose();
            Assert.Equal("N1 M30\r\n", File.ReadAllText(Path.Combine(dest, "p1.nc")));
            Assert.True(File.Exists(Path.Combine(src, "p1.nc")));
        }

        [Fact]
        public void ViewerWndFollowsAFileChange()
        {
            string file = Program("N10 G0 X0\r\nN20 M30\r\n");
            using (ViewerWnd w = new ViewerWnd())
            {
                w.Show();
                w.Comment = file;
                List<string> lines = (List<string>)Field(Field(w, "velretorViewer"), "lines");
                Assert.Equal(2, lines.Count);
                File.AppendAllText(file, "N30 G0 Z50\r\n");
                VELRETOREventClass.EventFileModifiedFire(file, false);
                Assert.Equal("N30 G0 Z50", lines[2]);
            }
            File.Delete(file);
        }

        [Fact]
        public void FileDialogOpenNewListsOnlyTheFilteredFiles()
        {
            string dir = Path.Combine(Path.GetTempPath(), "dlg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.nc"), "");
            File.WriteAllText(Path.Combine(dir, "b.txt"), "");
            File.WriteAllText(Path.Combine(dir, "p1.nc"), "");
            File.WriteAllText(Path.Combine(dir, "c.ncx"), "");
            List<string> listed = new List<string>();
            FileDialogOpenNew d = new FileDialogOpenNew();
            d.InitialDirectory = dir;
            d.Filter = "NC (*.nc)|*.nc";
            Timer t = new Timer();
            t.Interval = 2500;
            t.Tick += delegate
            {
                foreach (Form f in new System.Collections.ArrayList(Application.OpenForms))
                    if (f is TouchOpenForm)
                    {
                        t.Stop();
                        foreach (MultiListViewItem it in ((TouchOpenForm)f).TheListView.Items)
                            listed.Add(it.Text + (it.SubItems.Count > 1 ? it.SubItems[1] : ""));
                        ((TouchOpenForm)f).FileName = Path.Combine(dir, "a.nc");
                        f.DialogResult = DialogResult.OK;
                    }
            };
            t.Start();
            Assert.Equal(DialogResult.OK, d.ShowDialog());
            t.Dispose();
            Assert.Contains("a.nc", listed);
            Assert.DoesNotContain("b.txt", listed);
            Assert.Contains("p1.nc", listed);
            Assert.DoesNotContain("c.ncx", listed);   // an extension that only contains the filtered one
            Assert.EndsWith("a.nc", d.FileName);
        }

        [Fact]
        public void NumEntryFormAskCallsBackWithTheTypedValue()
        {
            bool valid = false;
            double value = 0;
            using (NumEntryForm n = new NumEntryForm())
            {
                Assert.True(n.Ask(new System.Drawing.Point(10, 10), "Value", "Enter", true, true, 3,
                    (v, val, inc) => { valid = v; value = val; }));
                MouseEventArgs up = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                Call(n, "Bt4_MouseUp", n, up);
                Call(n, "Bt2_MouseUp", n, up);
                Call(n, "BtPm_MouseUp", n, up);
                Call(n, "BtEnter_MouseUp", n, up);
            }
            Assert.True(valid);
            Assert.Equal(-42.0, value);
            // a device whose culture writes a decimal comma still reads the keypad's point
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                using (NumEntryForm n = new NumEntryForm())
                {
                    n.Ask(new System.Drawing.Point(10, 10), "Value", "Enter", true, true, 3, (v, val, inc) => value = val);
                    MouseEventArgs up = new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0);
                    Call(n, "Bt4_MouseUp", n, up);
                    Call(n, "BtDec_MouseUp", n, up);
                    Call(n, "Bt2_MouseUp", n, up);
                    Call(n, "BtEnter_MouseUp", n, up);
                }
            }
            finally { System.Threading.Thread.CurrentThread.CurrentCulture = culture; }
            Assert.Equal(4.2, value);
            using (SetSizeForm s = new SetSizeForm())
            {
                s.SetFormBounds(new System.Drawing.Rectangle(0, 0, 400, 300));
                s.Show();
                Assert.Equal((400 * 100 / Display.UserScreenClosedSideForm.Width).ToString(), ((Control)Field(s, "textBoxWidth")).Text);
                // tabbing through both boxes unedited keeps the size
                Call(s, "textBoxWidth_LostFocus", Field(s, "textBoxWidth"), EventArgs.Empty);
                Call(s, "textBoxHeight_LostFocus", Field(s, "textBoxHeight"), EventArgs.Empty);
                Assert.Equal(new System.Drawing.Size(400, 300), s.GetFormBounds().Size);
            }
        }

        [Fact]
        public void StyleFormStoresTheChosenLanguage()
        {
            Microsoft.Win32.RegistryKey rk = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
            object old = rk.GetValue("Language");
            Timer t = AnswerMessages();
            using (StyleForm f = new StyleForm())
            {
                f.Show();
                Pump(300);
                ComboBox combo = (ComboBox)Field(f, "comboSysLang");
                int last = Config.LanguageStrings.Length - 1;
                combo.SelectedIndex = last == combo.SelectedIndex ? 0 : last;
                string want = Config.LanguageStrings[combo.SelectedIndex];
                Call(f, "btnDispl_Click", Field(f, "btnDispl"), EventArgs.Empty);
                Assert.Equal(want, (string)Config.RkeyMain.CreateSubKey(Config.RegistryPathName).GetValue("Language"));
                DateTime day = DateTime.Today.AddDays(3);
                ((MonthCalendar)Field(f, "monthCalendar")).SelectionStart = day;
                Call(f, "btnDate_Click", Field(f, "btnDate"), EventArgs.Empty);
                Assert.StartsWith(day.ToString("yyyy-MM-dd"), f.TextDateChange);
            }
            t.Dispose();
            rk = Config.RkeyMain.CreateSubKey(Config.RegistryPathName);
            if (old == null) rk.DeleteValue("Language", false); else rk.SetValue("Language", old);
        }

        [Fact]
        public void SecurityExtFormRefusesACode()
        {
            using (SecurityExtForm f = new SecurityExtForm())
            {
                f.Show();
                ((Control)Field(f, "numericTextBox1")).Text = "ABCDEF";
                ((Control)Field(f, "numericTextBox2")).Text = "123456";
                ((Control)Field(f, "numericTextBox3")).Text = "7890AB";
                Assert.False(((Control)Field(f, "btn_OK")).Enabled);
                Call(f, "velretorButton1_Click", f, EventArgs.Empty);
                Assert.NotEqual(DialogResult.OK, f.DialogResult);
            }
        }

        class SideBar : TouchSideButtonsForm
        {
            public TouchKeyboardForm Keyboard { get { return KeyboardForm; } }
            public SideBar() { KeyboardForm = new TouchKeyboardForm(); }
        }

        [Fact]
        public void TouchSideButtonsFormShowsTheKeyboard()
        {
            using (SideBar bar = new SideBar())
            {
                bar.Show();
                bar.ShowKeyboardForm();
                Assert.True(bar.Keyboard.Visible);
                Assert.Equal(bar.Keyboard.Width, Display.OpenedSideFormWidth);
                bar.CloseKeyboardForm();
                Assert.False(bar.Keyboard.Visible);
                Assert.Equal(0, Display.OpenedSideFormWidth);
            }
        }
    }
}
