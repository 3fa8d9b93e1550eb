/*
 * Dialog that shows "Plc is loading..." with a pulsing progress bar while a worker thread runs the
 * PerformLoadPlcEvent handler. The handler must be subscribed before StartThread, or the thread
 * only shows an error. The handler's result is stored in ret. When the form still has a window
 * handle, the thread then closes the form through Invoke. The timer starts on load and stops on
 * closing and on closed, so it only ticks while the form is open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

namespace MelbeDor
{
    public class LoadingForm : Form
    {
        /// <summary>
        /// Set when the window handle is created and cleared when it is destroyed; the worker
        /// thread reads it to decide whether Close can be invoked.
        /// </summary>
        bool bCreate = false;
        public event PlcForm.PerformLoadPlcDelegate PerformLoadPlcEvent;
 
        private string PlcName = "";
        private Thread th;
        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
        private delegate void CloseDeleg();
        private CloseDeleg fClose;

        private bool LadderOnly;
        /// <summary>
        /// Holds the load handler's result; it keeps its default value until the worker thread has
        /// finished the handler.
        /// </summary>
        public bool ret;
        System.Drawing.Rectangle parentRectangle;
        private System.ComponentModel.IContainer components;
        private Label label1;
        private ProgressBar progressBar1;

        public LoadingForm(string initPlcName, bool initLadderOnly,Rectangle parentRec)
        {
            parentRectangle = parentRec;

            this.BackColor = CalraDor.Display.ColorActiveBack;
            this.ForeColor = CalraDor.Display.ColorActiveText;
            InitializeComponent();
            timer.Interval = 100;                                       
            timer.Tick += new EventHandler(timer_Tick);
            // Centers the form on parentRectangle: a parent 800 wide and a form 288 wide give X =
            // parent left + 256. The same centering is done again when the handle is created.
            Location = new Point(parentRectangle.Location.X + (parentRectangle.Width - this.Width) / 2,
                parentRectangle.Location.Y + (parentRectangle.Height - this.Height) / 2);
            PlcName = initPlcName;
            LadderOnly = initLadderOnly;
            fClose = new CloseDeleg(Close);
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            // Steps through 0, 20, 40, 60, 80 and then back to 0, so the bar pulses rather than
            // showing real progress.
            if (progressBar1.Value < 80)
            {
                progressBar1.Value += 20;
                
            }
            else
            {
                progressBar1.Value = 0;
            }
            // Processes pending window messages on each tick so the dialog keeps repainting.
            Application.DoEvents();
        }
        protected override void OnHandleCreated(EventArgs e)
        {            
            bCreate = true;
            this.Location = new Point(parentRectangle.Location.X + (parentRectangle.Width - this.Width) / 2,
                parentRectangle.Location.Y + (parentRectangle.Height - this.Height) / 2);
            
            base.OnHandleCreated(e);
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            bCreate = false;
            base.OnHandleDestroyed(e);
        }

        protected override void OnClosed(EventArgs e)
        {
            timer.Enabled = false;
            base.OnClosed(e);
        }
        protected override void OnClosing(CancelEventArgs e)
        {
            // The timer is stopped on closing as well as on closed, so no tick touches the
            // progress bar once closing starts.
            timer.Enabled = false;
            base.OnClosing(e);
        }

        protected override void OnLoad(EventArgs e)
        {
            timer.Enabled = true;
            label1.Refresh();
            base.OnLoad(e);
        }

        public void StartThread()
        {
            th = new Thread(new System.Threading.ThreadStart(myThreadStart));
            // The thread runs at the lowest priority and is not marked as background, so it keeps
            // running until the handler returns.
            th.Priority = ThreadPriority.Lowest;
            th.Name = "LoadPlcThread";
            th.Start();
        }

        private void myThreadStart()
        {
            if (PerformLoadPlcEvent != null)
            {
                // The handler runs on the worker thread, not on the thread that owns the form.
                ret = PerformLoadPlcEvent(PlcName, LadderOnly);
                // Closed may fire and clean up itself so centralize the cleaup here
                if (bCreate)
                {
                    // Close must run on the thread that created the form, so it is marshalled with
                    // Invoke; Invoke needs a handle, hence the bCreate check.
                    this.Invoke(fClose);
                }
            }
            else
            {
                // Without a subscriber no load runs, ret stays false and the message box is shown
                // from the worker thread.
                NCTlib.VELRETORMessageBox.Show("ThreadStart Error");
            }
        }
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when it was created and disposal comes from Dispose, not
            // from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = this.BackColor;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Font = new System.Drawing.Font("Tahoma", 20F, System.Drawing.FontStyle.Regular);
            this.label1.ForeColor = this.ForeColor;
            this.label1.Location = new System.Drawing.Point(0, 48);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(288, 87);
            this.label1.Text = "Plc is loading...";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(14, 13);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(259, 25);
            // 
            // LoadingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(288, 135);
            this.Controls.Add(this.progressBar1);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoadingForm";
            this.Text = "LoadingForm";
            this.ResumeLayout(false);

        }
        #endregion

    }
}
