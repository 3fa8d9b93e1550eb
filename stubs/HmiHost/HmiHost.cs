// Stand-in for the machine's native operator shell, which is not in the code: it loaded the screens, the
// service tools and the controller interface, polled the controller and opened the windows that the screens
// ask for (VELRETORForm.EventNewWindow). Here it is one window with a button a screen; no screen logic is in it.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AlnoTo;
using CalraDor;
using NCTlib;

namespace HmiHost
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new HostForm());
        }
    }

    class HostForm : Form
    {
        readonly FlowLayoutPanel panel = new FlowLayoutPanel();
        readonly Timer refresh = new Timer();
        readonly SoftkeyForm keys = new SoftkeyForm();   // the shell's soft-key bar: the active window's menu

        public HostForm()
        {
            Text = "HMI host";
            ClientSize = new Size(520, 260);
            panel.Dock = DockStyle.Fill;
            Controls.Add(panel);

            // the shell lets the form stop the PLC (the form itself checks access and the machine state first)
            Add("PLC", () => { MelbeDor.PlcForm f = new MelbeDor.PlcForm(); f.SetEnableCallBack(() => true); return f; });
            Add("Watch", () => new MelbeDor.WatchTest());
            Add("Oscilloscope", () => new ServiceApps.NewOscilloscopeForm());
            Add("Logic analyser", () => new ServiceApps.NewAnalForm());
            Add("Symbolic IO test", () => new ServiceApps.NewSymIOTest());
            Add("Editor", () => Open(new EditorWnd(), true));
            Add("Big editor", () => Open(new BigEditorWnd(), true));
            Add("File manager", () => { DirectoryWnd w = new DirectoryWnd(); w.SetSecurity((byte)NCTlib.Config.SecurityLevel); w.InitFillListView(NCTlib.Config.PathProgramPrimaryName); w.RefreshListView();
                // a header click sorts by its column (name, extension, size, date); a second click turns the order
                w.ButtonClickEventValue += (s, e) => { int c = w.TheListView.theHeaderBar.buttons.IndexOf((VELRETORColumnHeader)s); if (c == (int)w.SortBy) w.Increase = !w.Increase; else if (c >= 0 && c < 4) w.SortBy = (NCTlib.SortByClass.SortBy)c; };
                return w; });
            Add("Viewer", () => Open(new ViewerWnd(), false));
            Add("Settings", () => { StyleForm f = new StyleForm(); f.EventDateChange += (s, e) => Text = "HMI host - " + f.TextDateChange; return f; });
            Add("Extension code", () => new SecurityExtForm());
            Add("Side buttons", () => new SideBar());
            Button keypad = new Button();
            keypad.Text = "Numeric keypad";
            keypad.AutoSize = true;
            keypad.Click += (s, e) => new NumEntryForm().Ask(new Point(50, 50), "Value", "Enter a value", true, true, 3,
                (valid, val, inc) => Text = "HMI host - " + (valid ? val.ToString() : "cancelled"));
            panel.Controls.Add(keypad);

            VELRETORForm.EventNewWindow += NewWindow;
            refresh.Interval = 200;
            refresh.Tick += (s, e) => AutoRefresh.RefreshData();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            if (!dir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                dir += Path.DirectorySeparatorChar;
            AutoRefresh.MainControl = this;
            if (!File.Exists(dir + "NCTrt.dll"))
                CommServer.Start();   // no controller beside the program: the communication server stands in
            AutoRefresh.LoadBaseData(dir, this);
            AlnoTo.Direct.Config.LoadConfigFromRt();
            AutoRefresh.CallRTInitialize();
            AlnoTo.Parameters.Params.Init();   // the channels' parameters, which the editors' channel keys read
            ServiceApps.PlcScopeSymb.PlcScopeSymbInitRead();
            refresh.Start();
            keys.Show();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            refresh.Stop();
            if (AlnoTo.Direct.Config.HMIClientMode)
                AlnoTo.Interface.Close();
            base.OnFormClosed(e);
        }

        void Add(string text, Func<Form> create)
        {
            Button b = new Button();
            b.Text = text;
            b.AutoSize = true;
            b.Click += (s, e) => { Form f = create(); if (f is VELRETORFormBase) ((VELRETORFormBase)f).softkeyForm = keys; if (f != null) f.Show(); };
            panel.Controls.Add(b);
        }

        // the editors and the viewer show the file given in Comment
        Form Open(VELRETORFormBase w, bool editor)
        {
            w.softkeyForm = keys;
            FileDialogOpenNew d = new FileDialogOpenNew(w);
            d.InitialDirectory = NCTlib.Config.PathProgramPrimaryName;
            if (d.ShowDialog() != DialogResult.OK)
                return null;
            if (w is EditorWnd)
                ((EditorWnd)w).SetSecurity(NCTlib.Config.SecurityLevel);
            if (w is BigEditorWnd)
                ((BigEditorWnd)w).SetSecurity(NCTlib.Config.SecurityLevel);
            if (w is ViewerWnd)
                ((ViewerWnd)w).EnableView = true;   // the view mode: typed text and Return search the file
            w.Show();
            w.Comment = d.FileName;
            return w;
        }

        // windows that a screen asks for: the full IO view of the symbolic IO test
        void NewWindow(VELRETORFormBase sender, FormClassEnum formClass, string comment, int channelIndex, object viewParam, object tag)
        {
            if (formClass != FormClassEnum.NewSymIO)
                return;
            Form f = new Form();
            f.Text = comment;
            f.ClientSize = new Size(640, 480);
            ServiceApps.IOTestCtrl io = new ServiceApps.IOTestCtrl();
            // the arrows are the view's keys, not moves of the focus between its lines
            PreviewKeyDownEventHandler input = (s, e) => e.IsInputKey = true;
            io.Lines[0].PreviewKeyDown += input;
            io.ControlAdded += (s, e) => e.Control.PreviewKeyDown += input;
            io.Dock = DockStyle.Fill;
            io.PlcSetBit += AlnoTo.Direct.PLC.Registers.PlcSetBit;
            io.PlcSetReg += AlnoTo.Direct.PLC.Registers.PlcSetReg;
            f.Controls.Add(io);
            f.KeyPreview = true;
            f.KeyDown += (s, e) => io.GeneralKeyDown(e);   // the window passes its keys on: they move the view
            // the lines show the PLC memory that the refresh reads while the window is registered
            EventHandler show = (s, e) => { for (int i = 0; i < io.LastNumberOfLines; i++) io.Lines[i].RegisterValue = (uint)AlnoTo.PLC.PLCStates.PlcMemory[io.Lines[i].RegisterName]; };
            refresh.Tick += show;
            f.FormClosed += (s, e) => refresh.Tick -= show;
            f.HandleCreated += (s, e) => AlnoTo.PLC.PLCStates.PlcMemFormList.Add(f.Handle);
            f.FormClosed += (s, e) => AlnoTo.PLC.PLCStates.PlcMemFormList.Remove(f.Handle);
            f.Show();
        }
    }

    // the shell's side bar: its keys show and close the on-screen keyboard and a side form
    class SideBar : TouchSideButtonsForm
    {
        public SideBar()
        {
            KeyboardForm = new TouchKeyboardForm();
            ResizeToDisplay();
            Key("Side form", () => { if (ActiveSideForm != null && ActiveSideForm.Visible) CloseSideForm(); else ShowSideForm(new TouchSideForm()); });
            Key("Keyboard", () => { if (KeyboardForm.Visible) CloseKeyboardForm(); else ShowKeyboardForm(); });
        }

        void Key(string text, Action press)
        {
            Button b = new Button();
            b.Text = text;
            b.Font = new Font("Arial", 6F);
            b.Size = new Size(Width - 4, 60);
            b.Click += (s, e) => press();
            Controls.Add(b);
        }
    }
}
