/*
 * Draws logic-analyzer channel traces, read sample by sample through the LogicAnalyzer calls, into
 * an off-screen bitmap that OnPaint copies to the screen. A background thread runs DoPainting,
 * which moves through the Resize, Paint and Wait states and draws 50 columns per loop pass. After
 * each pass it marshals Refresh to the UI thread. One mutex guards the offset, units, state, size
 * and bitmap shared by the UI thread and the painting thread. The thread starts when the handle is
 * created, blocks in Wait until ClearScreen or KillThread sets RefreshEvent, and is stopped when
 * the handle is destroyed. A vertical marker shows per-channel 0/1 labels at its sample position,
 * and a mouse drag reports its horizontal pixel distance through SetScrollValue.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Drawing.Imaging;
using CalraDor;
using AlnoTo;
using NCTlib;
using RaldeRex;

namespace ServiceApps
    
{
    internal class AnalCtrl : Control
    {
        /// <summary>
        /// Receives the horizontal drag distance in pixels computed in OnMouseUp.
        /// </summary>
        public delegate void delSetScrollVal(int value);
        public event delSetScrollVal SetScrollValue;

        //---------------------------------------
        // Vertical Marker
        //---------------------------------------
        public bool MarkerVertical_IsVisible
        {
            get
            {
                return markVert.IsVisible;
            }
            set
            {
                markVert.IsVisible = value;
                if (value)
                {
                    // The marker position is stored as the negated offset, and markerRefresh turns
                    // it back into a sample index as -Position plus the trigger time; for example
                    // fOffset 100 gives Position -100 and index 100 + trigger time.
                    markVert.Position = -fOffset;
                    markerRefresh();
                }
                else markerRem();
                Refresh();
            }
        }

        /// <summary>
        /// Mutex has thread affinity, so each WaitOne must be matched by ReleaseMutex on the same
        /// thread. Both the UI thread and the painting thread lock it.
        /// </summary>
        System.Threading.Mutex mut = new System.Threading.Mutex();


        public double MarkerVertical_Position
        {
            get
            {
                return markVert.Position;
            }
            set
            {
				markVert.Position = value; 
                if (markVert.IsVisible) markerRefresh();
                Refresh();
            }
        }

        /// <summary>
        /// Height in pixels of a high level above each channel's baseline; drawDig puts the high
        /// pixel at y - fYUnit.
        /// </summary>
        private int fYUnit = 10;
		public int YUnit
		{
			get
			{
				int Ret = 0;
                mut.WaitOne();
				Ret = fYUnit;
                mut.ReleaseMutex();
				return(Ret);
			}
			set
			{
                mut.WaitOne();
                fYUnit = value;
                mut.ReleaseMutex();
			}
		}

        /// <summary>
        /// Pixel width of one sample column; NumberOfDigitsY divides by it, so it must be nonzero.
        /// </summary>
        private int fXUnit = 1;
		public int XUnit
		{
			get
			{
				int Ret = 0;
                mut.WaitOne();
				Ret = fXUnit;
                mut.ReleaseMutex();
				return(Ret);
			}
			set
			{
                mut.WaitOne();
                fXUnit = value;
                mut.ReleaseMutex();
			}
		}

        /// <summary>
        /// Vertical pitch between channels: channel i has its baseline at (i + 0.5) * fLead +
        /// yOffsetMain, e.g. channel 1 at 45 + 20 = 65.
        /// </summary>
        private int fLead = 30;
		public int Lead
		{
			get
			{
				int Ret = 0;
                mut.WaitOne();
				Ret = fLead;
                mut.ReleaseMutex();
				return(Ret);
			}
			set
			{
                mut.WaitOne();
                fLead = value;
                mut.ReleaseMutex();
			}
		}
        int yOffsetMain = 20;

        /// <summary>
        /// Horizontal scroll in samples, added to each column's buffer index; in continuous mode
        /// the painting thread advances it by one screen width at a time.
        /// </summary>
        int fOffset;

        NewAnalLine[] lines = new NewAnalLine[1];
        int fNrOfLines = 1;
        public int NrOfLines
        {
            get
            {
                return fNrOfLines;
            }
            set
            {
                // The old labels are removed from Controls before mtext is replaced, since
                // afterwards they could no longer be reached. mtext must then be resized before
                // InitLabels, which writes indices up to fNrOfLines.
                fNrOfLines = value;
                lines = new NewAnalLine[fNrOfLines];
                for (int i = 0; i < mtext.Length; i++)
                {
                    Controls.Remove(mtext[i]);
                }
                mtext = new Label[fNrOfLines];
                InitLines();
                InitLabels();
                for (int i = 0; i < mtext.Length; i++)
                {
                    Controls.Add(mtext[i]);
                }
                
            }
        }
        Label[] mtext = new Label[1];
        Marker markVert = new Marker(System.Drawing.Color.Magenta, true);

        /// <summary>
        /// Puts each label just above its channel's high level: for i 0, Lead 30 and YUnit 10 the y
        /// value is (int)(15 - 10 - 1.5) + 20 = 23. Labels start hidden until markerRefresh shows
        /// those for used channels.
        /// </summary>
        void InitLabels()
        {
            for (int i = 0; i < fNrOfLines; i++)
            {
                mtext[i] = new Label();
                mtext[i].BackColor = Color.Black;
                mtext[i].ForeColor = Color.Magenta;
                mtext[i].Location = new Point(0,
                    (int)((i + 0.5) * fLead - YUnit - 1.5) + yOffsetMain);
                mtext[i].Width = 10;
                mtext[i].Font = analFont;
                mtext[i].Text = "0";
                mtext[i].Visible = false;                
            }
        }


        /// <summary>
        /// Re-applies colour, position, width and font to the existing labels and hides them. Any
        /// exception ends the loop silently.
        /// </summary>
        public void MarkerLabelColor()
        {
            try
            {                
                for (int i = 0; i < fNrOfLines; i++)
                {
                    mtext[i].BackColor = Color.Black;
                    mtext[i].ForeColor = Color.Magenta;
                    mtext[i].Location = new Point(0,
                        (int)((i + 0.5) * fLead - YUnit - 1.5) + yOffsetMain);
                    mtext[i].Width = 10;
                    mtext[i].Font = analFont;                    
                    mtext[i].Visible = false;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lets the background be erased only on the first OnPaintBackground.
        /// </summary>
        bool backPRun = true;
        private void markerRefresh()
        {

            // Converts the marker position to a ring-buffer index: with Position -100, trigger
            // time 500 and a size of 1024 the index is 600, and with Position -600 the index is
            // 1100 % 1024 = 76. Bit j of that sample sets channel j's label.
            int index = Convert.ToInt32(-markVert.Position) + AlnoTo.Direct.Service.LogicAnalyzer.GetAnalTrigTime();
			int siz_p = AlnoTo.Direct.Service.LogicAnalyzer.GetSizeOfAnalPuff();
            bool setb = false;
            index %= siz_p;
            int value = AlnoTo.Direct.Service.LogicAnalyzer.GetAnalData(index);
            for (int j = 0; j < fNrOfLines; j++)
            {
                bool setl = AlnoTo.Direct.Service.LogicAnalyzer.GetAnalUsed(j);
                if (setl)
                {
                    mtext[j].Visible = true;
                    setb = System.Convert.ToBoolean(value & (1 << j));
                    if (setb) mtext[j].Text = "1";
                    else mtext[j].Text = "0";
                }
                else
                {
                    mtext[j].Visible = false;
                }
            }
        }

        private void markerRem()
        {
            for (int i = 0; i < mtext.Length; i++)
            {
                mtext[i].Visible = false;              
            }
        }

        /// <summary>
        /// Auto-reset, so each Set releases one wait in the Wait state. It is set by ClearScreen
        /// and KillThread.
        /// </summary>
        private AutoResetEvent RefreshEvent = new AutoResetEvent(false);

        Pen WhitePen = new Pen(Color.White);
        Pen YellowPen = new Pen(Color.Yellow);
        Pen RedPen = new Pen(Display.ColorError);
        Color wh = Color.White;

        /// <summary>
        /// Copy of ClientSize taken under the mutex in OnResize, so the painting thread reads its
        /// own copy of the size rather than the control's property.
        /// </summary>
        private Size PaintSize = new Size(0, 0);
        private Font analFont = new Font(FontFamily.GenericMonospace, 8, FontStyle.Regular);
        SolidBrush WhiteBrush = new SolidBrush(System.Drawing.Color.White);
        /// <summary>
        /// Number of sample columns that fit in the width, e.g. width 800 with XUnit 2 gives 400.
        /// </summary>
        private int NumberOfDigitsY
        {
            get
            {
                return PaintSize.Width / fXUnit;
            }
            
        }

        bool bMouseDown = false;
        int MouseX, MouseY;

        void InitLines()
        {
			for (int i=0 ; i<fNrOfLines ; i++ )
			{
                lines[i] = new NewAnalLine();
			}
		}

        /// <summary>
        /// The thread is created here but started only if bCreate is set. That field is still false
        /// at this point, so the start normally happens in OnHandleCreated. Failures are reported
        /// through the event message call instead of being thrown.
        /// </summary>
        public AnalCtrl()
        {
            InitLines();


            try
            {
                fKillThread = false;
                PaintThread = new Thread(new ThreadStart(DoPainting));
                PaintThread.Priority = ThreadPriority.BelowNormal;
                PaintThread.Name = "PaintAnalThread";
                bFirstRun = true;
                if (bCreate)  PaintThread.Start();
            }
            catch (Exception ex)
            {
                string MyStr = Config.GetMemoryException(ex);
                MyStr += " - " + ex.StackTrace;
                VELRETOREventClass.EventSetMsgFromCSharpFire(0, 9, 902,
					    "AnalCtrl(): "+MyStr);
            }
        }

        private bool bCreate = false;
        private bool bFirstRun;

        /// <summary>
        /// Releases the GDI objects; the painting thread is stopped separately, through
        /// OnHandleDestroyed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (m_BmpOffScreen != null) m_BmpOffScreen.Dispose();
                if (WhitePen != null) WhitePen.Dispose();
                if (YellowPen != null) YellowPen.Dispose();
                if (RedPen != null) RedPen.Dispose();
                if (WhiteBrush != null) WhiteBrush.Dispose();
                if (analFont != null) analFont.Dispose();
            }
            base.Dispose(disposing);
        }

        public int Offset
        {
        	get
        	{
                int tmp = 0;
                mut.WaitOne();
        		tmp = fOffset;
                mut.ReleaseMutex();
                return (tmp);
        	}
        	set
        	{
                mut.WaitOne();
        		fOffset = value;
                mut.ReleaseMutex();
        	}
        }

        /// <summary>
        /// Continuous mode: in Wait the painting thread advances one screen instead of blocking,
        /// and a trigger turns this mode off.
        /// </summary>
        bool drawCont = false;
        public bool DrawCont
        {
            get
            {
                return drawCont;
            }
            set
            {
                drawCont = value;
            }
        }

        private void drawDig(Bitmap bmp, int line, int index, bool lastV, bool value)
        {
            int x = (index * fXUnit);
            int y = (int)((line + 0.5) * fLead) + yOffsetMain;
			if (y >= bmp.Height || x >= bmp.Width) return;
            
            if (value != lastV)
            {
                for (int i = y - fYUnit; i <= y; i++)
                {
                    bmp.SetPixel(x, i, Color.White);
                }
            }
            else
            {
                if (value) bmp.SetPixel(x, y - fYUnit, Color.White);
                else bmp.SetPixel(x, y, Color.White);
            }
        }

        /// <summary>
        /// Draws with lines instead of pixels: an optional vertical edge, then a horizontal segment
        /// fXUnit wide at the high or low row.
        /// </summary>
        private void DrawDigit(Graphics g, int line, int index, bool lastValue, bool value)
        {
            int x = (index * fXUnit);
            int y = (int)((line + 0.5) * fLead) + yOffsetMain;

            if (value != lastValue)
                g.DrawLine(WhitePen, x, y - fYUnit, x, y);
            if (value)
                g.DrawLine(WhitePen, x, y - fYUnit, x + fXUnit, y - fYUnit);
            else
                g.DrawLine(WhitePen, x, y, x + fXUnit, y);
        }

        public void SaveScreen(string savename, System.Drawing.Imaging.ImageFormat imf)
        {
            m_BmpOffScreen.Save(savename, imf);            
        }

        /// <summary>
        /// Stops repeated Set calls while a wake is pending; the painting thread clears it just
        /// before waiting again.
        /// </summary>
        bool clrRdy = false;
        public void ClearScreen()
        {
            if (!clrRdy)
            {
                RefreshEvent.Set();
                clrRdy = true;
            }
        }

        /// <summary>
        /// Renders columns startY to endY - 1 (clamped to the bitmap width). Column i reads the
        /// sample at i + screenPos + puffStart, where puffStart centres the view: -half the
        /// columns, plus the trigger time when triggered. For example, 800 columns and trigger 1000
        /// give puffStart 600, so column 0 with screenPos 0 reads sample 600. It returns false when
        /// a column reaches atime while the capture is not ready, so the caller retries the same
        /// chunk.
        /// </summary>
        private bool drawSign(Bitmap bmp, int startY, int endY, 
            bool trigged, int screenPos)
        {
            int siz_p = AlnoTo.Direct.Service.LogicAnalyzer.GetSizeOfAnalPuff();
            int atime = AlnoTo.Direct.Service.LogicAnalyzer.GetAnalTime();
            int puffStart = -(NumberOfDigitsY / 2);
            if (trigged)
                puffStart += AlnoTo.Direct.Service.LogicAnalyzer.GetAnalTrigTime();
            bool ready = AlnoTo.Direct.Service.LogicAnalyzer.GetAnalReady();
            bool endit = true;

            int value = 0;
            int lastValue = 0;
            bool setb = false;
            bool setl;
            string sb = "0";

            if (endY >= bmp.Width) endY = bmp.Width - 1; 
            
            for (int i = startY; i < endY; i++)
            {
                // A column is skipped when its index is at or past atime once the capture is
                // ready, older than atime - siz_p, or negative while atime is still below the
                // buffer size.
                endit = true;

                int index = i + screenPos + puffStart;
                if (index >= atime)
                {
                    if (ready)
                        endit = false;
                    else
                        return false;
                }
                else
                {
                    if (index < atime - siz_p)
                    {
                        endit = false;
                    }
                    if ((index < 0) && (atime < siz_p))
                    {
                        endit = false;
                    }
                }
                
                if (endit)
                {
                    if (trigged)
                    {
                        // A yellow vertical line marks the column holding the trigger sample.
                        if (index == AlnoTo.Direct.Service.LogicAnalyzer.GetAnalTrigTime())
                        {
                            Graphics bgrp = Graphics.FromImage(bmp);
                            DrawVerticalLine(bgrp, YellowPen, i);
                            bgrp.Dispose();
                        }
                    }

                    // Wraps into the ring buffer. At slot 0 the previous value is taken as the
                    // current sample, so no edge is drawn at the wrap.
                    index %= siz_p;
                    value = AlnoTo.Direct.Service.LogicAnalyzer.GetAnalData(index);
                    if (index > 0) 
                        lastValue = AlnoTo.Direct.Service.LogicAnalyzer.GetAnalData(index - 1);
                    else  lastValue = value;
                    for (int j = 0; j < fNrOfLines; j++)
                    {
                        setl = AlnoTo.Direct.Service.LogicAnalyzer.GetAnalUsed(j);
                        if (setl)
                        {
                            setb = System.Convert.ToBoolean(value & (1 << j));
                            drawDig(bmp, j, i, System.Convert.ToBoolean(lastValue & (1 << j)), setb);

                            // Outside continuous mode, the value at the centre column is written
                            // as 0 or 1 at the right edge for each used channel.
                            if (!drawCont && i == NumberOfDigitsY / 2)
                            {
                                sb = "0";
                                if (setb) sb = "1";
                                Graphics bgrp = Graphics.FromImage(bmp);
                                bgrp.DrawString(sb, analFont, WhiteBrush,
                                    Convert.ToSingle(PaintSize.Width - 10),
                                    Convert.ToSingle(((float)j + 0.5) * fLead - YUnit - 1.5) + yOffsetMain);
                                bgrp.Dispose();
                            }
                        }
                    }
                }
            }
            return true;
        }

        private enum States
        {
            Wait,
            Paint,
            Resize
        }

        bool fKillThread;
        States State;
        Bitmap m_BmpOffScreen;
        Thread PaintThread;

        private delegate void RefreshDelegate();
        /// <summary>
        /// Creates the first bitmap under the mutex, then runs one state step per loop pass while
        /// holding it. The mutex is released before Invoke, because the Refresh call there leads to
        /// OnPaint on the UI thread, which needs the same mutex.
        /// </summary>
        private void DoPainting()
        {
            mut.WaitOne();
            
            if (PaintSize.Width == 0 || PaintSize.Height == 0)
                m_BmpOffScreen = null;
            else
            {
                m_BmpOffScreen = new Bitmap(PaintSize.Width, PaintSize.Height);
                Graphics g = Graphics.FromImage(m_BmpOffScreen);
                g.Clear(Color.Black);
                DrawVerticalLine(g, RedPen, PaintSize.Width / 2);
                g.Dispose();
            }

            int offsetS = 0;
            int rstep = 0;
            mut.ReleaseMutex();
            while (!fKillThread)
            {
                mut.WaitOne();
                switch (State)
                {
                    case States.Paint:
                        bool trigged = AlnoTo.Direct.Service.LogicAnalyzer.GetAnalTrig();
                        // A trigger during continuous mode ends that mode and restarts from a
                        // cleared screen at offset 0.
                        if (trigged && drawCont)
                        {
                            drawCont = false;
                            fOffset = 0;
                            Graphics g = Graphics.FromImage(m_BmpOffScreen);
                            g.Clear(Color.Black);
                            DrawVerticalLine(g, RedPen, PaintSize.Width / 2);
                            g.Dispose();
                            offsetS = 0;
                            rstep = 0;
                        }

                        // Chunks are 51 columns wide but advance by 50, so neighbouring chunks
                        // share one column. If drawSign returns false, offsetS stays put and the
                        // chunk is retried on the next pass.
                        if (drawSign(m_BmpOffScreen, offsetS, offsetS + 51, trigged, fOffset + rstep * AlnoTo.Direct.Service.LogicAnalyzer.GetSizeOfAnalPuff()))
                            offsetS += 50;

                        if (offsetS >= NumberOfDigitsY)
                            State = States.Wait;
                        
                        break;

                    case States.Wait:
                        // The mutex is released before blocking so the UI thread can still lock
                        // it. In continuous mode fOffset moves one screen instead, and whole
                        // buffer lengths are counted in rstep: with size 1024, offset 900 and 400
                        // columns, the new offset is 276, rstep becomes 1 and screenPos is 276 +
                        // 1024.
                        mut.ReleaseMutex();
                        if (!drawCont)
                        {
                            clrRdy = false;
                            RefreshEvent.WaitOne();
                            rstep = 0;
                        }
                        else
                        {
                            mut.WaitOne();
                            fOffset += NumberOfDigitsY;
                            if (fOffset > AlnoTo.Direct.Service.LogicAnalyzer.GetSizeOfAnalPuff())
                            {
                                rstep++;
                                fOffset %= AlnoTo.Direct.Service.LogicAnalyzer.GetSizeOfAnalPuff();
                            }
                            mut.ReleaseMutex();
                        }
                        mut.WaitOne();
                        // Each new pass starts at column 0 on a fresh black bitmap with the centre
                        // line. A Resize state set meanwhile is kept, so that case runs next.
                        if (!fKillThread)
                        {
                            offsetS = 0;
                            if (State == States.Wait)
                                State = States.Paint;
                            if (m_BmpOffScreen != null) m_BmpOffScreen.Dispose();
                            Size psize = new Size(PaintSize.Width, PaintSize.Height);
                            if (psize.Height < 1) psize.Height = 1;
                            if (psize.Width < 1) psize.Width = 1;
                            m_BmpOffScreen = new Bitmap(psize.Width, psize.Height);
                            Graphics g = Graphics.FromImage(m_BmpOffScreen);
                            g.Clear(Color.Black);
                            DrawVerticalLine(g, RedPen, PaintSize.Width / 2);
                            g.Dispose();
                        }
                        break;

                    case States.Resize:
                        {
                            // Rebuilds the bitmap at the stored size, with at least 1x1 pixels
                            // because Bitmap rejects a zero dimension, then returns to Paint.
                            if (m_BmpOffScreen != null) m_BmpOffScreen.Dispose();
                            Size psize = new Size(PaintSize.Width, PaintSize.Height);
                            if (psize.Height < 1) psize.Height = 1;
                            if (psize.Width < 1) psize.Width = 1;
                            m_BmpOffScreen = new Bitmap(psize.Width, psize.Height);
                            Graphics g = Graphics.FromImage(m_BmpOffScreen);
                            g.Clear(Color.Black);
                            DrawVerticalLine(g, RedPen, PaintSize.Width / 2);
                            g.Dispose();
                            State = States.Paint;
                            markVert.ResPicture();
                            break;
                        }
                }
                mut.ReleaseMutex();
                if (!fKillThread)
                    try
                    {
                        // Exceptions from Invoke are ignored so the loop keeps running.
                        this.Invoke(new RefreshDelegate(this.Refresh));
                    }
                    catch
                    {
                    }
            }
        }

        /// <summary>
        /// Sets the flag and the event so a thread blocked in Wait wakes and sees the flag, then
        /// aborts the thread.
        /// </summary>
        public void KillThread()
        {
            mut.WaitOne();
            fKillThread = true;
            RefreshEvent.Set();
            PaintThread.Abort();
            mut.ReleaseMutex();
        }

        private void DrawVerticalLine(Graphics g, Pen p, int index)
        {
            // Centres the line within a sample column: index 10 with XUnit 3 gives x = 30 + 1 =
            // 31.
            g.DrawLine(p, index * fXUnit + fXUnit / 2, 0, index * fXUnit + fXUnit / 2, PaintSize.Height);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The lock keeps the painting thread from replacing or drawing into the bitmap while
            // it is copied. The marker is drawn into the bitmap only when the state is not Paint.
            mut.WaitOne();
            if (m_BmpOffScreen != null)
            {
                if (State != States.Paint)
                {
                    markVert.DrawMarker(fOffset, -1, m_BmpOffScreen, false);
                }
                else
                {
                    markVert.ResPicture();                   
                }
                
                e.Graphics.DrawImage(m_BmpOffScreen, 0, 0);
                
            }
            mut.ReleaseMutex();           
            base.OnPaint(e);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Only the first call erases the background; after that OnPaint's full bitmap copy
            // covers the area.
            if (backPRun)
            {
                base.OnPaintBackground(e);
                backPRun = false;
            }
        }
        protected override void OnHandleDestroyed(EventArgs e)
        {
            KillThread();
            base.OnHandleDestroyed(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            bCreate = true;
            // bFirstRun ensures the thread is started only once, even if the handle is created
            // again.
            if (bFirstRun && PaintThread != null) { PaintThread.Start(); bFirstRun = false; }
            
            base.OnHandleCreated(e);
        }

        protected override void OnResize(EventArgs e)
        {
            mut.WaitOne();
            PaintSize = ClientSize;
            // The painting thread rebuilds the bitmap in the Resize case, and ClearScreen wakes it
            // if it is blocked in Wait.
            State = States.Resize;
            mut.ReleaseMutex();
            ClearScreen();

            base.OnResize(e);
        }



        protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
        {
            bMouseDown = true;
            MouseX = e.X;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
        {
            if (bMouseDown == true)
            {
                // Positive for a drag to the right; the distance is sent only when there is a
                // subscriber and the width is not zero.
                int dX = e.X - MouseX;
                if ((Width != 0) && SetScrollValue != null)
                   SetScrollValue((int) (dX));
            }
            bMouseDown = false;
            base.OnMouseUp(e);
        }    }
}
