/*
 * A topmost progress form that runs the connection sequence on a background thread while a 100 ms
 * timer animates the bar and updates the label. The worker retries Init every 500 ms and waits for
 * Connected. It then reads the local and remote names and retries the directory mapping,
 * publishing its step in LoadStepReq. When the worker sets DoClose the tick returns OK; closing
 * the form sets Exiting, which stops every worker loop.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace AlnoTo
{
    public class ConnStatus : Form
    {
        /// <summary>
        /// Win32 error codes compared with the results of MapRemoteDir and GetRemoteDir.
        /// </summary>
        private const uint ErrorSuccess = 0;
        private const uint ErrorAlreadyAssigned = 85;
        private const uint ErrorBadDevice = 1200;

        /// <summary>
        /// The worker writes LoadStepReq, DoClose and the names, and the timer reads them on the UI
        /// thread.
        /// </summary>
        private Thread WorkerThread;
        private bool DoClose = false;
        private bool ReverseStep = false;

        /// <summary>
        /// LoadStepReq is the step the worker is in and LoadStep is the one the label last showed,
        /// so the label is rewritten only on a change.
        /// </summary>
        private int LoadStepReq = 0;
        private int LoadStep = 0;

        private bool RegAppOldVal = false;

        private bool Exiting = false;

        public ConnStatus()
        {
            InitializeComponent();
            progressBar1.Minimum = 0;
            progressBar1.Maximum = 100;
            progressBar1.Value = 0;
            timer1.Interval = 100;
            timer1.Enabled = true;
            // A background thread does not keep the process alive after the form closes.
            WorkerThread = new Thread(new ThreadStart(LoadingThread));
            WorkerThread.Name = "VELRETOR202_Connect";
            WorkerThread.Priority = ThreadPriority.Normal;
            WorkerThread.IsBackground = true;

            WorkerThread.Start();
        }

        private string RemoteName = "";
        private string Localname = "";

        void LoadingThread()
        {
            // Main loop will wait for connect..
            LoadStepReq = 1;
            bool Done = false;
            while ((!Done) && (!Exiting))
            {
                Done = BradeTro.Interface.Init();
                Thread.Sleep(500);
            }
            if (Exiting) return;

            // Step numbers select label text, not order: 4 is shown before 2 and 3.
            LoadStepReq = 4;
            while ((!BradeTro.Interface.Connected) && (!Exiting)) ;
            if (Exiting) return;


            // Get the connection info
            LoadStepReq = 2;
            Localname = "";
            AlnoTo.Interface.GetRemotePathCE(ref Localname);
            // A trailing ":\" is shortened, e.g. "X:\" becomes "X:".
            if (Localname.EndsWith(":\\"))
                Localname = Localname.Replace(":\\", ":");

            RemoteName = "";
            AlnoTo.Interface.GetRemoteServerName(ref RemoteName);
            RemoteName += "sc1";
            if (Exiting) return;

            LoadStepReq = 3;
            Done = false;
            uint retval = 0;
            string curmount = "";
            while ((!Done) && (!Exiting))
            {
                // Already-assigned or bad-device counts as done only if the local name already
                // maps to RemoteName and lists at least one subdirectory; otherwise the mapping is
                // removed and retried after 500 ms.
                retval = Win32API.MapRemoteDir(RemoteName, Localname, "", "");
                if ((retval == ErrorBadDevice) || (retval == ErrorAlreadyAssigned))
                {                    
                    //. check if os this is alreay mount by sameone
                    if ((Win32API.GetRemoteDir(Localname, ref curmount) == ErrorSuccess)
                        && (curmount == RemoteName))
                    {
                        string[] dir = System.IO.Directory.GetDirectories(Localname);
                        if (dir.Length > 0)
                        {
                            Done = true;
                            break;
                        }
                    }
                    //- missormount or empty, reset it for retry
                    Win32API.UnmapRemoteDir(Localname);
                }
                Done = (retval == ErrorSuccess);
                Thread.Sleep(500);
            }
            if (Exiting) return;

            DoClose = true;
        }

        // An event as a regular increment
        private void timer1_Tick(object sender, EventArgs e)
        {
            // Setting DialogResult closes the modal form; OK applies only while not exiting,
            // otherwise Abort.
            if ((DoClose) && (!Exiting))
            {
                this.DialogResult = DialogResult.OK;
            }
            else if (Exiting)
            {
                this.DialogResult = DialogResult.Abort;
            }

            // Change steps for progress bar
            if (ReverseStep)
            {
                // The bar sweeps from 0 to 100 and back, one unit per tick, as a busy indicator
                // unrelated to real progress.
                if (progressBar1.Value > progressBar1.Minimum)
                    progressBar1.Value--;
                else
                    ReverseStep = false;                
            }
            else
            {
                if (progressBar1.Value < progressBar1.Maximum)
                    progressBar1.Value++;
                else
                    ReverseStep = true;
            }

            // Update status label
            if ((LoadStep != LoadStepReq) || (RegAppOldVal != BradeTro.Interface.RegisteringApp))
            {
                // The label also refreshes when RegisteringApp changes, so step 1 switches its
                // text once Init reaches registration.
                switch (LoadStepReq)
                {
                    case 1:
                        if (BradeTro.Interface.RegisteringApp)
                            label1.Text = "Registering application...";
                        else
                            label1.Text = "Waiting for VELRETORCommTray...";
                        break;
                    case 2:
                        label1.Text = "Connecting to remote directory...";
                        break;
                    case 3:
                        label1.Text = "Mapping \"" + RemoteName + "\" to \"" + Localname + "\"...";
                        break;
                    case 4:
                        label1.Text = "Waiting for VELRETOR202rt connection...";
                        break;
                }
                RegAppOldVal = BradeTro.Interface.RegisteringApp;
                LoadStep = LoadStepReq;
            }
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Exiting is set even if the close is later cancelled, so the worker stops; the timer
            // stops only when the close goes ahead.
            Exiting = true;
            base.OnClosing(e);
            if (!e.Cancel)
                timer1.Enabled = false;
        }

    #region Win Form Gen
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // timer1 is created without the components container, so it is disposed separately
            // here.
            if (disposing && (timer1 != null))
            {
                timer1.Dispose();
            }
            base.Dispose(disposing);
        } 
        #region Windows Form Designer generated code

        private System.Windows.Forms.ProgressBar progressBar1;
        private Label label1;
        private System.Windows.Forms.Timer timer1;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnStatus));
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ConnStatus
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ConnStatus";
            this.TopMost = true;
            this.ResumeLayout(false);

            if (Environment.OSVersion.Platform != PlatformID.WinCE)
                this.FormBorderStyle = FormBorderStyle.FixedToolWindow;

        }
        #endregion
    #endregion
    }
}
