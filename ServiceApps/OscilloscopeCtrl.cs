/*
 * Renders oscilloscope traces, read through the static Oscilloscope API, into an offscreen bitmap
 * that a background thread fills and the UI thread copies to the screen. The painting thread runs
 * a small command state machine: Resize rebuilds the grid bitmap, NoOperation draws the traces in
 * 50-column chunks, and Wait either blocks on RefreshAllEvent while measurement is stopped or
 * advances the horizontal offset by one page while it runs. After every step the thread marshals
 * Refresh to the UI thread, where OnPaint adds markers and copies the bitmap. The bitmaps,
 * Command, offsets and sweep position are shared by both threads and are changed under scopeLock.
 * UI actions such as scrolling, resizing or time-base changes wake the thread through Continue.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using NCTlib;
using AlnoTo;
using Oscilloscope = AlnoTo.Direct.Service.Oscilloscope;

namespace ServiceApps
{
    class OscilloscopeCtrl : Control
    {
        /// <summary>
        /// Set to true only in OnHandleCreated, which starts the painting thread the first time a
        /// handle is created.
        /// </summary>
        bool bCreate;
        /// <summary>
        /// Cleared by OnHandleCreated when it starts the painting thread, so a recreated handle
        /// does not call Start a second time, which Thread.Start would reject.
        /// </summary>
        bool bFirstRun;

        /// <summary>
        /// Used with Invoke so the painting thread can run Refresh on the UI thread.
        /// </summary>
        private delegate void RefreshDelegate();

        /// <summary>
        /// Set when the difference marker is shown; OnPaint clears it after removing that marker
        /// once its position equals the zero marker's.
        /// </summary>
        bool markDrawn = false;
        /// <summary>
        /// When true, DrawNet paints the grid into the bitmap it receives and then clears this
        /// flag; the Resize step sets it again for the new bitmap size.
        /// </summary>
        bool netReDraw = true;
        /// <summary>
        /// Asks the NoOperation step to restart the sweep from column 0 on its next pass.
        /// </summary>
        bool reDraw = false;

        /// <summary>
        /// Guard for Continue: while false, the next Continue signals RefreshAllEvent and sets it,
        /// so repeated calls signal only once; the Wait step resets it just before blocking.
        /// </summary>
        private bool clearRdy = false;
        /// <summary>
        /// Next bitmap column the NoOperation step draws; reaching the bitmap width ends the sweep.
        /// </summary>
        int startY = 0;
        /// <summary>
        /// Number of times the running offset wrapped past NumberOfData; DrawAll multiplies it by
        /// NumberOfData to get an absolute sample offset.
        /// </summary>
        int countCikl = 0;
        /// <summary>
        /// Horizontal offset in samples, read by DrawAll and by the vertical marker.
        /// </summary>
        double fOffsetX = 0.0;
        private System.Threading.Thread PaintingThread = null;
        /// <summary>
        /// Commands for the loop in DoPainting; UI code sets Command, and the thread resets it to
        /// NoOperation or Wait as each step finishes.
        /// </summary>
        private enum eCmd
        {
            NoOperation,
            Start,
            Resize,
            DrawCont,
            Wait
        }

        /// <summary>
        /// Grid bitmap sized to PaintSize; DrawNet draws into it and hands out clones, so it stays
        /// an unmodified template.
        /// </summary>
        private Bitmap netPicture;

        public delegate void delSetScrollMax(int value);

        /// <summary>
        /// SetScrollMax and SetScrollMin are raised by setScroll with the computed limits;
        /// SetScrollValue is raised by a horizontal mouse drag.
        /// </summary>
        public event delSetScrollMax SetScrollMax;

        public event delSetScrollMax SetScrollMin;

        public event delSetScrollMax SetScrollValue;

        private int scrollMax;

        private int scrollMin;

        /// <summary>
        /// One ScopeLine per channel, indexed like the channel numbers passed to GetChUsed and
        /// GetData.
        /// </summary>
        public ScopeLine[] channels;

        /// <summary>
        /// Bitmap the traces are drawn into and OnPaint shows; each replacement disposes the
        /// previous one first.
        /// </summary>
        private Bitmap m_bmpOffscreen = null;

        /// <summary>
        /// Created at the start of DoPainting; DrawNet and DrawPoints use its color, so the grid
        /// can only be drawn once the painting thread runs.
        /// </summary>
        private Pen netPen = null;

        private bool fDotsOnly = false;

        /// <summary>
        /// True while acquisition is stopped or a triggered capture is frozen; false from Start
        /// until DrawAll sees a trigger.
        /// </summary>
        private bool measStop = true;

        /// <summary>
        /// Lets OnPaintBackground erase the background only on the first paint.
        /// </summary>
        private bool firstRun = true;

        /// <summary>
        /// Vertical marker; the two horizontal markers below are the zero marker and the difference
        /// marker.
        /// </summary>
        private Marker markVert = new Marker(Color.Magenta, true);

        private Marker markHorZ = new Marker(Color.Magenta, false);

        private Marker markHor1 = new Marker(Color.Magenta, false);

        /// <summary>
        /// Channel colors by index; the constructor indexes this by channel, so GetNumberOfChannels
        /// must not exceed its eight entries.
        /// </summary>
        private Color[] Colors = new Color[] { Color.Cyan, Color.Yellow, Color.Red, Color.GreenYellow, Color.Orange, Color.Cyan, Color.Pink, Color.Purple };

        public OscilloscopeCtrl()
        {
            // Init runs before the channel count is read, and the channel array is sized from that
            // count.
            Oscilloscope.Init();
            int numberOfChannels = Oscilloscope.GetNumberOfChannels();
            channels = new ScopeLine[numberOfChannels];
            for (int ch = 0; ch < numberOfChannels; ch++)
            {
                channels[ch] = new ScopeLine(ch, this);
                channels[ch].Color = Colors[ch];
            }
            fKillThread = false;
            // The thread is only created here; it is started once the handle exists, since
            // DoPainting calls Invoke, which needs the window handle.
            PaintingThread = new System.Threading.Thread(new System.Threading.ThreadStart(DoPainting));
            PaintingThread.Priority = System.Threading.ThreadPriority.BelowNormal;
            PaintingThread.Name = "PaintOscThread";
            bFirstRun = true;
            if (bCreate == true)
            {
                PaintingThread.Start();
            }
        }

        /// <summary>
        /// Applies a scroll position to OffsetX. While stopped it also replaces the offscreen
        /// bitmap with a fresh grid and sets reDraw, so the next NoOperation pass redraws the
        /// traces from column 0; Continue then wakes the thread if it is parked in Wait. Any
        /// exception is swallowed.
        /// </summary>
        public void SetHScrollValue(int value)
        {
            try
            {
                lock (scopeLock)
                {
                    OffsetX = value;
                    if (measStop == true)
                    {
                        if (m_bmpOffscreen != null)
                        {
                            m_bmpOffscreen.Dispose();
                        }
                        m_bmpOffscreen = DrawNet(netPicture);
                        reDraw = true;
                    }
                }
                Continue();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Current step of the painting thread's state machine; DoPainting sets it to Wait before
        /// entering its loop.
        /// </summary>
        private eCmd Command = eCmd.Wait;

        /// <summary>
        /// Guards the bitmaps, Command, offsets and sweep position shared by the UI thread and the
        /// painting thread.
        /// </summary>
        private object scopeLock = new Object();

        /// <summary>
        /// Drawing size copied from ClientSize in OnResize; the painting thread reads it on each
        /// pass.
        /// </summary>
        Size PaintSize;

        /// <summary>
        /// Wakes the painting thread from the Wait step while measurement is stopped; KillThread
        /// also sets it.
        /// </summary>
        private System.Threading.AutoResetEvent RefreshAllEvent = new System.Threading.AutoResetEvent(false);

        public bool MarkerVertical_IsVisible
        {
            get
            {
                return markVert.IsVisible;
            }
            set
            {
                markVert.IsVisible = value;
                // A newly shown vertical marker starts at the negated current offset.
                if (value == true)
                    markVert.Position = -OffsetX;
                Refresh();
            }
        }

        public bool MarkerHorZ_IsVisible
        {
            get
            {

                return markHorZ.IsVisible;
            }
            set
            {
                markHorZ.IsVisible = value;
                // A newly shown zero marker starts at the negated vertical mouse offset.
                if (value == true)
                    markHorZ.Position = -MouseDeltaY;
                Refresh();
            }
        }

        public bool MarkerHorDiff_IsVisible
        {
            get
            {
                return markHor1.IsVisible;
            }
            set
            {
                markHor1.IsVisible = value;
                if (value == true)
                {
                    // The difference marker starts on top of the zero marker; markDrawn lets
                    // OnPaint remove it again while both positions coincide.
                    markHor1.Position = markHorZ.Position;
                    markDrawn = true;
                }
                Refresh();
            }
        }

        public bool MeasStop
        {
            get
            {
                return measStop;
            }
            set
            {
                measStop = value;
                // Scroll limits depend on the stop state, so they are recomputed and raised on
                // every change.
                setScroll();
            }
        }

        /// <summary>
        /// Computes the horizontal scroll range in samples. pageSize is the number of samples one
        /// screen width covers: Width 500, SecPerDivX 0.01, PixelPerDiv 50 and SampleRate 0.0001
        /// give 1000. Without manual trigger the range is centred on zero, so NumberOfData 3000
        /// gives -1000 to 1000. With manual trigger it ends one page before the buffer end
        /// position: an end position of 5000 gives 2000 to 4000.
        /// </summary>
        private void setScroll()
        {
            
            double pageSize = Size.Width * SecPerDivX / (PixelPerDiv * SampleRate);

            // The local shadows the property; this.NumberOfData still reads the buffer length.
            int NumberOfData = Convert.ToInt32(this.NumberOfData - pageSize);
            if (ManualTrig == false)
            {
                scrollMax = NumberOfData / 2;
                scrollMin = -1 * NumberOfData / 2;
            }
            else
            {
                scrollMax = Oscilloscope.GetEndPos();
                scrollMin = scrollMax - this.NumberOfData; 
                scrollMax -= Convert.ToInt32(pageSize); 

            }

            if (SetScrollMax != null) SetScrollMax(scrollMax);
            if (SetScrollMin != null) SetScrollMin(scrollMin);
        }
        /// <summary>
        /// Number of samples one screen width covers, using BaseSampleRate and PaintSize. Returns 0
        /// while measurement runs, so a mouse drag then leaves the offset unchanged, and also
        /// returns 0 if the calculation throws.
        /// </summary>
        public int PageSample()
        {
            int ns,nsreal;
            if (measStop == true)
            {
                try
                {
                    ns = (int)(this.PaintSize.Width / PixelPerDiv
                        * SecPerDivX / BaseSampleRate);
                    nsreal = ns;
                }catch{
                    nsreal =0;
                }
            }
            else
            {
                return 0;
            }
            return nsreal;
        }

        public double MarkerVertical_Position
        {
            get
            {
                return markVert.Position;
            }
            set
            {
                markVert.Position = value;
                Refresh();
            }
        }

        public double MarkHorZ_Position
        {
            get
            {
                return markHorZ.Position;
            }
            set
            {
                markHorZ.Position = value;
                Refresh();
            }
        }

        /// <summary>
        /// While the difference marker is hidden this reports the zero marker's position instead.
        /// </summary>
        public double MarkHorDiff_Position
        {
            get
            {
                if (markHor1.IsVisible == true)
                    return markHor1.Position;
                else
                    return MarkHorZ_Position;
            }
        }

        public double OffsetX
        {
            get
            {
                return fOffsetX;
            }
            set
            {
                fOffsetX = value;
            }
        }

        /// <summary>
        /// Trigger mode is stored in the Oscilloscope API, not in this control.
        /// </summary>
        public bool ManualTrig
        {
            get
            {
                return Oscilloscope.GetTriggerManual();
            }
            set
            {
                Oscilloscope.SetTriggerManual(value);
            }
        }

        public double PixelPerDiv
        {
            get
            {
                double ppd = 0;
                Oscilloscope.GetPixelPerDiv(out ppd);
                return ppd;
            }
        }

        public double SecPerDivX
        {
            get
            {
                double spdx = 0;
                Oscilloscope.GetSecPerDivX(out spdx);
                return spdx;
            }
            set
            {
                Oscilloscope.SetSecPerDivX(value);
                // A new time base needs the traces redrawn, so the painting thread is woken.
                Continue();
            }
        }

        /// <summary>
        /// Only wakes the painting thread; the bitmap itself is reset by ClrScr.
        /// </summary>
        public void ClearScreen()
        {
            this.Continue();
        }

        /// <summary>
        /// Signals RefreshAllEvent once per parked period: clearRdy stays true until the Wait step
        /// clears it right before WaitOne. Because RefreshAllEvent is an AutoResetEvent, a signal
        /// sent before the thread blocks is kept and lets the next WaitOne return at once.
        /// </summary>
        public void Continue()
        {
            if (clearRdy == false)
            {
                RefreshAllEvent.Set();
                clearRdy = true;
            }
        }

        /// <summary>
        /// Replaces the offscreen bitmap with an empty grid. While stopped, startY is set to the
        /// width so the NoOperation step draws nothing and moves to Wait; while running, reDraw
        /// restarts the sweep at column 0.
        /// </summary>
        public void ClrScr()
        {
            lock (scopeLock)
            {
                if (m_bmpOffscreen != null)
                    m_bmpOffscreen.Dispose();
                m_bmpOffscreen = DrawNet(netPicture);
                if (this.measStop == true)
                {
                    startY = m_bmpOffscreen.Width;
                }
                else
                {
                    reDraw = true;
                }
            }

            Refresh();
        }

        public double SampleRate
        {
            get
            {
                double sr = 0;
                Oscilloscope.GetSamplingRate(out sr);
                return sr;
            }
        }

		/// <summary>
		/// Returns the result of the Oscilloscope API call unchanged.
		/// </summary>
		public bool SetSampleRate(double value)
        {
			return Oscilloscope.SetSamplingRate(value);
        }

        public double BaseSampleRate
        {
            get
            {
                double bsr = 0;
                Oscilloscope.GetBaseSamplingRate(out bsr);
                return bsr;
            }
        }

        public int ManualCount
        {
            get
            {
                return Oscilloscope.GetCounter();
            }
        }

        public int NumberOfData
        {
            get
            {
                return Oscilloscope.GetNumberOfData();
            }
        }

        public int InitNumberOfData
        {
            get
            {
                return Oscilloscope.GetInitNumberOfData();
            }
        }

        /// <summary>
        /// Sets one vertical scale for all channels so the largest absolute maximum fills half the
        /// height. For example, maximum 5, PixelPerDiv 50 and Height 250 give 2 units per division;
        /// 250 pixels hold 5 divisions, which is 10 units, or ±5 around the centre.
        /// </summary>
        public double Fit()
        {
            int numberOfChannels = Oscilloscope.GetNumberOfChannels();
            double maxValue = 0;
            for (int ch = 0; ch < numberOfChannels; ch++)
            {
                // GetMax is a static per-channel query, so all channels are checked here, used or
                // not.
                double chMax = ScopeLine.GetMax(ch);
                if (maxValue < Math.Abs(chMax))
                    maxValue = Math.Abs(chMax);
            }
            double unitPerDiv = 2 * maxValue * PixelPerDiv / Height;
            foreach (ScopeLine item in channels)
            {
                item.unitPerDivY = unitPerDiv;
            }
            Continue();
            return unitPerDiv;
        }

        /// <summary>
        /// Saves under scopeLock so the painting thread cannot replace or dispose the bitmap
        /// mid-save; bExists is passed through to the file-modified event, and errors are shown in
        /// a message box.
        /// </summary>
        public void SaveScreen(string filename, System.Drawing.Imaging.ImageFormat imf, bool bExists)
        {
            lock (scopeLock)
            {
                if (m_bmpOffscreen != null)
                {
                    try
                    {
                        m_bmpOffscreen.Save(filename, imf);
                        VELRETOREventClass.EventFileModifiedFire(filename, bExists);
                    }
                    catch (Exception ex)
                    {
                        VELRETORMessageBox.Show(Bounds, ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// Writes the last NumberOfData samples, from EndPos - NumberOfData up to EndPos - 1, one
        /// line per sample with each used channel's value followed by separator. Negative positions
        /// wrap by adding InitNumberOfData: with EndPos 200, NumberOfData 1000 and InitNumberOfData
        /// 4000 the first row reads index 3200. A channel whose GetData fails writes nothing on
        /// that line, not even its separator.
        /// </summary>
        public void SaveData(string filename,char separator,string headerline)
        {
            int NumberOfData = Oscilloscope.GetNumberOfData();
            int EndPos = Oscilloscope.GetEndPos();
            int shiftPos = Oscilloscope.GetInitNumberOfData();
            int EndPosShifted = EndPos - NumberOfData;
            double AxisValue = 0;
            int j = EndPosShifted;
            // Decimal separator written to the file; a comma is used only when fields are
            // separated by ';', so that 1.5 becomes 1,5; and cannot be mistaken for a field break.
            string cSeparator = ".";
            // A new NumberFormatInfo is culture-invariant, so its decimal separator is '.'
            // whatever the system culture; currentCentury holds that separator.
            System.Globalization.NumberFormatInfo currentNumberFormat = (new System.Globalization.NumberFormatInfo());
            string currentCentury = currentNumberFormat.NumberDecimalSeparator;
            if (separator == 59)//;
            {
                cSeparator = ",";
            }
			
			bool noSeparatorFixRequired = true;
            // True when the '.' produced by the invariant format is kept as it is.
            noSeparatorFixRequired = (currentCentury == cSeparator);


            bool bExists;

            try
            {
                // Read before StreamWriter creates or overwrites the file, so it reflects the
                // state before the write.
                bExists=new System.IO.FileInfo(filename).Exists;

                using (System.IO.StreamWriter FileWrite = new System.IO.StreamWriter(filename))
                {
                    //write header line
                    FileWrite.WriteLine(headerline);

                    //write data
                    for (; EndPosShifted < EndPos; EndPosShifted++)
                    {
                        // i counts every channel, used or not, so it matches the Oscilloscope
                        // channel numbers.
                        int i = 0;
                        bool flags = false;

                        foreach (ScopeLine item in channels)
                        {
                            flags = Oscilloscope.GetChUsed(i);

                            if (flags)
                            {
                                AxisValue = 0;
                                j = EndPosShifted;

                                // j is the buffer index; negative positions count back from
                                // InitNumberOfData.
                                if (j < 0) j += shiftPos;

                                if (Oscilloscope.GetData(i, j, ref AxisValue))
                                {
									if (noSeparatorFixRequired)
                                    {
                                        FileWrite.Write(Convert.ToString(AxisValue, new System.Globalization.NumberFormatInfo()));
                                    }
                                    else
                                    {
                                        FileWrite.Write(Convert.ToString(AxisValue, new System.Globalization.NumberFormatInfo()).Replace(currentCentury, cSeparator));
                                    }
                                    // The separator follows every value, so each line ends with
                                    // one.
                                    FileWrite.Write(separator);
                                }
                            }
                            i++;
                        }

                        // One line per sample position, whatever the number of used channels.
                        FileWrite.WriteLine();
                    }
                }
                NCTlib.VELRETOREventClass.EventFileModifiedFire(filename, bExists);
            }
            catch (Exception ex)
            {
                VELRETORMessageBox.Show(Bounds, ex.Message);
            }
        }

        /// <summary>
        /// Draws a dotted row at height y: a two-pixel dash every 10 pixels to the left and right
        /// of newPointX, skipping that column itself.
        /// </summary>
        private void DrawPoints(Bitmap bmp, int newPointX, int y)
        {
            for (int x = newPointX - 10; x >= 0; x -= 10)
            {
                VELRETORGraphics.DrawLine2P(bmp, new Point(x, y), new Point(x - 1, y), netPen.Color);
            }
            for (int x = newPointX + 10; x < PaintSize.Width; x += 10)
            {
                VELRETORGraphics.DrawLine2P(bmp, new Point(x, y), new Point(x - 1, y), netPen.Color);
            }
        }

        /// <summary>
        /// Returns a new clone of bmp that the caller owns and disposes. Only while netReDraw is
        /// set is the grid first painted into bmp: a black fill, a vertical centre line with ticks
        /// and dotted rows every 10 pixels up and down from the middle, and a horizontal centre
        /// axis with ticks every 10 pixels; later calls just clone the cached grid.
        /// </summary>
        private Bitmap DrawNet(Bitmap bmp)
        {
            if (this.netReDraw == true)
            {
                if (bmp == null)
                    bmp = new Bitmap(PaintSize.Width, PaintSize.Height);
                System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(bmp);
                g.Clear(Color.Black);
                g.Dispose();
                int midPointX = PaintSize.Width / 2;
                VELRETORGraphics.DrawLine2P(bmp, new Point(midPointX, 0), new Point(midPointX, bmp.Height), netPen.Color);
                for (int y = PaintSize.Height / 2; y >= 0; y -= 10)
                {
                    VELRETORGraphics.DrawLine2P(bmp, new Point(midPointX - 2, y), new Point(midPointX + 2, y), netPen.Color);
                    DrawPoints(bmp, midPointX, y);
                }
                for (int y = PaintSize.Height / 2; y < PaintSize.Height; y += 10)
                {
                    VELRETORGraphics.DrawLine2P(bmp, new Point(midPointX - 2, y), new Point(midPointX + 2, y), netPen.Color);
                    DrawPoints(bmp, midPointX, y);
                }
                for (int x = midPointX; x >= 0; x -= 10)
                {
                    VELRETORGraphics.DrawLine2P(bmp, new Point(x, PaintSize.Height / 2 - 2), new Point(x, PaintSize.Height / 2 + 2), netPen.Color);
                }
                for (int x = midPointX; x < PaintSize.Width; x += 10)
                {
                    VELRETORGraphics.DrawLine2P(bmp, new Point(x, PaintSize.Height / 2 - 2), new Point(x, PaintSize.Height / 2 + 2), netPen.Color);
                }
                VELRETORGraphics.DrawLine2P(bmp, new Point(0, PaintSize.Height / 2), new Point(PaintSize.Width - 1, PaintSize.Height / 2), netPen.Color);
                netReDraw = false;
            }
            // Cloning keeps bmp unmodified, so trace drawing on the result never touches the
            // template.
            return (Bitmap)bmp.Clone();
        }

        public bool DotsOnly
        {
            get
            {
                return fDotsOnly;
            }
            set
            {
                fDotsOnly = value;
            }
        }

        /// <summary>
        /// Bitmaps and the pen are disposed only when fKillThread is set, which KillThread does
        /// before aborting the painting thread.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing == true)
            {
                if (fKillThread == true)
                {
                    if (netPicture != null)
                        netPicture.Dispose();
                    if (m_bmpOffscreen != null)
                        m_bmpOffscreen.Dispose();
                    if (netPen != null)
                        netPen.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Starts acquisition and resets the sweep: column 0, zero wrap count, measurement running.
        /// Command becomes NoOperation, which the painting thread acts on at its next loop pass;
        /// RefreshAllEvent is not signalled here.
        /// </summary>
        public void Start()
        {
            lock (scopeLock)
            {
                Oscilloscope.Start();
                startY = 0;
                countCikl = 0;
                Command = eCmd.NoOperation;
                measStop = false;
            }
        }

        /// <summary>
        /// Starts the painting thread the first time a handle is created; bFirstRun prevents a
        /// second Start if the handle is recreated.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            bCreate = true;
            if (bFirstRun == true)
            {
                bFirstRun = false;
                PaintingThread.Start();
            }
            base.OnHandleCreated(e);
        }

        /// <summary>
        /// Records the new client size and asks the painting thread to rebuild its bitmaps;
        /// Continue wakes it if it is parked. The scroll range is recomputed afterwards because it
        /// depends on the width.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            lock (scopeLock)
            {
                Command = eCmd.Resize;
                PaintSize = ClientSize;
                Continue();
            }
            base.OnResize(e);
            setScroll();
        }

        /// <summary>
        /// Used by the DrawCont step: draws sample i of every channel onto the offscreen bitmap.
        /// </summary>
        private void DrawThisPoint(int width, int height, int i, bool od)
        {
            Graphics gr = Graphics.FromImage(m_bmpOffscreen);
            foreach (ScopeLine item in channels)
            {
                item.DrawRandom(gr, width, height, i, od);
            }
            gr.Dispose();
        }

        /// <summary>
        /// Draws columns startY to endY, clamped to the width, of every used channel into picture,
        /// and returns false if any channel reports failure or an exception occurs. Positions are
        /// absolute sample counts: once acquisition is ready, the end position and OffsetX are used
        /// as they are; otherwise the wrap counts are folded in, so counter 200 at cycle 2 with
        /// NumberOfData 1000 gives 2200, and OffsetX 300 with countCikl 2 gives 2300.
        /// </summary>
        private bool DrawAll(Bitmap picture, bool od, int startY, int endY,int countCikl)
        {
            try
            {
                bool retVal = true;
                if (endY >= picture.Width)
                    endY = picture.Width;
                int i = 0;
                int EndPosAbsData = 0;
                int AbsOffset = 0;
                bool vready = Oscilloscope.GetReady();
                bool vtrigged = Oscilloscope.GetTrigged();
                bool flag = false;
                if (vready == true)
                {
                    EndPosAbsData = Oscilloscope.GetEndPos();
                    AbsOffset = Convert.ToInt32(this.OffsetX);
                }
                else
                {
                    EndPosAbsData = Oscilloscope.GetCounter() + Oscilloscope.GetCountCikl() * NumberOfData;
                    AbsOffset = Convert.ToInt32(this.OffsetX) + countCikl * NumberOfData;
                }

                foreach (ScopeLine item in channels)
                {
                    flag = Oscilloscope.GetChUsed(i);
                    if (flag == true)
                    {
                        if (this.ManualTrig == false)
                        {
                            // Only an automatic trigger that has fired uses the trigger position
                            // as reference; untriggered or manual sweeps pass 0.
                            if (vtrigged == true)
                            {
                                //draw trigger level
                                if (startY == 0)
                                {
                                    if (Oscilloscope.GetTrig() == i)
                                    {
                                        // Red trigger line on the first chunk, for the trigger
                                        // channel: the centre column minus OffsetX converted to
                                        // pixels. OffsetX 100, BaseSampleRate 0.0001, PixelPerDiv
                                        // 50 and SecPerDivX 0.01 give 50 pixels, so x is 200 on a
                                        // 500-pixel bitmap.
                                        int x111 = Convert.ToInt32(-1 * this.OffsetX * this.BaseSampleRate * PixelPerDiv /
                                            this.SecPerDivX + picture.Width / 2);
                                        VELRETORGraphics.DrawLine2P(picture, new Point(x111, 0), new Point(x111, picture.Height),
                                            Color.Red);
                                    }
                                }
                                // The first trigger seen while running freezes the capture:
                                // measStop turns true, the offset returns to 0, a fresh grid
                                // replaces the offscreen bitmap and picture points to it, so later
                                // channels in this loop draw on the new bitmap. Once stopped,
                                // traces are drawn relative to GetTrigPosition.
                                if (measStop == false)
                                {
                                    measStop = true;
                                    OffsetX = 0;
                                    reDraw = true;
                                    if (m_bmpOffscreen != null)
                                        m_bmpOffscreen.Dispose();
                                    m_bmpOffscreen = DrawNet(netPicture);
                                    picture = m_bmpOffscreen;
                                }
                                else
                                    if (item.DrawAll(picture, od, Oscilloscope.GetTrigPosition(),
                                        EndPosAbsData, AbsOffset, startY, endY) == false)
                                        retVal = false;
                            }
                            else
                            {
                                if (item.DrawAll(picture, od, 0,
                                        EndPosAbsData, AbsOffset, startY, endY) == false)
                                    retVal = false;
                            }
                        }
                        else
                        {
                            if (item.DrawAll(picture, od, 0, EndPosAbsData, AbsOffset, startY, endY) == false)
                                retVal = false;
                        }

                    }



                    i++;
                }
                return retVal;
            }
            catch
            {
                return false;
            }
        }		

        /// <summary>
        /// Set once by KillThread; the painting loop and Dispose check it.
        /// </summary>
        private bool fKillThread = false;

        /// <summary>
        /// Runs at most once: under scopeLock it sets the flag and the event so a parked thread
        /// wakes, then aborts the thread.
        /// </summary>
        public void KillThread()
        {
            if (fKillThread == false)
            {
                lock (scopeLock)
                {
                    fKillThread = true;
                    RefreshAllEvent.Set();
                    PaintingThread.Abort();
                }
            }
        }

        /// <summary>
        /// Sample counter for the DrawCont step; that step returns to Wait when it reaches the
        /// width.
        /// </summary>
        private int cycleCounter = 0;

        /// <summary>
        /// Painting thread body. It creates the grid pen and initial bitmaps, then loops until
        /// fKillThread, executing the current Command and afterwards running Refresh on the UI
        /// thread through Invoke, which waits until the UI thread has processed it.
        /// </summary>
        private void DoPainting()
        {
            netPen = new Pen(Color.White);
            lock (scopeLock)
            {
                // Without a size no grid bitmap is made here; the Resize step creates one once
                // OnResize supplies PaintSize.
                if (PaintSize.Width == 0 || PaintSize.Height == 0)
                {
                    netPicture = null;
                }
                else
                {
                    if (netPicture != null)
                        netPicture.Dispose();
                    netPicture = new Bitmap(PaintSize.Width, PaintSize.Height);
                    m_bmpOffscreen = DrawNet(netPicture);
                }
                IndexReady NewData = new IndexReady(PaintSize.Width);
                Command = eCmd.Wait;
            }
            // Shows the initial grid before the loop starts.
            Invoke(new RefreshDelegate(this.Refresh));
            while (fKillThread == false)
            {
                int pintX;
                int paintY;
                // PaintSize is read without the lock, so one pass works with a single snapshot of
                // the size.
                pintX = PaintSize.Width;
                paintY = PaintSize.Height;
                switch (Command)
                {
                    // Same effect as Start, done on the painting thread.
                    case eCmd.Start:
                        lock (scopeLock)
                        {
                            Oscilloscope.Start();
                            startY = 0;
                            countCikl = 0;
                            measStop = false;
                            Command = eCmd.NoOperation;
                        }

                        break;

                    case eCmd.Resize:
                        lock (scopeLock)
                        {
                            // Tells the Oscilloscope API the new width in pixels.
                            Oscilloscope.SetCtrlWidth(pintX);
                            if (netPicture != null)
                                netPicture.Dispose();
                            if (pintX > 0 && paintY > 0)
                            {
                                netPicture = new Bitmap(pintX, paintY);
                            }
                            else
                            {
                                // A 1×1 bitmap keeps netPicture non-null when the control has no
                                // area, since DrawNet clones it.
                                netPicture = new Bitmap(1, 1);
                            }
                            // ResPicture is called on all three markers after the bitmap size
                            // changes.
                            markHorZ.ResPicture();
                            markHor1.ResPicture();
                            markVert.ResPicture();
                            // Forces DrawNet to paint the grid into the new bitmap instead of only
                            // cloning it.
                            netReDraw = true;
                            if (m_bmpOffscreen != null)
                                m_bmpOffscreen.Dispose();
                            m_bmpOffscreen = DrawNet(netPicture);
                            startY = 0;
                            Command = eCmd.NoOperation;
                        }
                        break;

                    // One sweep step: draws 51 columns from startY and advances by 50, so
                    // neighbouring chunks share a column. With width 500 the chunks run 0–51,
                    // 50–101 and so on up to 450–500, after which startY is 500 and the command
                    // becomes Wait. A failed DrawAll does not advance; it ends the sweep only when
                    // acquisition reports ready, otherwise the same chunk is tried again.
                    case eCmd.NoOperation:
                        lock (scopeLock)
                        {
                            if (m_bmpOffscreen != null)
                            {
                                if (reDraw == true)
                                {
                                    startY = 0;
                                    reDraw = false;
                                }
                                if (DrawAll(m_bmpOffscreen, DotsOnly, startY, startY + 51, countCikl) == true)
                                {
                                    startY += 50;
                                }else if(Oscilloscope.GetReady()==true)
                                {
                                    Command = eCmd.Wait;
                                }
                                if (startY >= m_bmpOffscreen.Width)
                                {
                                    Command = eCmd.Wait;
                                }
                            }
                        }
                        break;

                    case eCmd.Wait:

						// While stopped, clearRdy is reset right before blocking so the next
						// Continue signals again. While running, the offset instead advances by
						// one screen of samples: width 500, PixelPerDiv 50, SecPerDivX 0.01 and
						// BaseSampleRate 0.0001 give 1000, and with NumberOfData 3000 an offset of
						// 2500 becomes 3500, wraps to 500 and increments countCikl.
						if (this.measStop == true)
                        {
                            clearRdy = false;
                            RefreshAllEvent.WaitOne();
                        }
                        else
                        {
                            lock (scopeLock)
                            {
                                int capture = (int)(pintX / PixelPerDiv
                                    * SecPerDivX / BaseSampleRate);

                                OffsetX += (capture);
                                if (this.OffsetX > this.NumberOfData)
                                {
                                    OffsetX %= this.NumberOfData;
                                    countCikl++;
                                }
                            }
                        }

                        // Only Wait is turned into NoOperation, so a Resize set while the thread
                        // was blocked still runs next. While stopped, the offscreen bitmap is also
                        // reset to an empty grid before the new sweep.
                        lock (scopeLock)
                        {
                            if (fKillThread == false)
                            {
                                startY = 0;
                                if (Command == eCmd.Wait)
                                    Command = eCmd.NoOperation;

                                if (this.measStop == true)
                                {
                                    if (m_bmpOffscreen != null)
                                        m_bmpOffscreen.Dispose();
                                    m_bmpOffscreen = DrawNet(netPicture);
                                }
                            }
                        }

                        break;
                    // Draws one sample per pass with DrawThisPoint until cycleCounter reaches the
                    // width.
                    case eCmd.DrawCont:
                        lock (scopeLock)
                        {
                            int width = pintX;
                            int height = paintY;
                            DrawThisPoint(width, height, cycleCounter++, false);
                            if (cycleCounter == pintX)
                            {
                                Command = eCmd.Wait;
                            }
                        }
                        break;
                }

                // Any exception from the marshalled Refresh is ignored and the loop continues.
                if (fKillThread == false)
                {
                    try
                    {
                        Invoke(new RefreshDelegate(this.Refresh));
                    }
                    catch
                    {
                    }
                }
            }
        }

        private System.Random rand = new Random();
        private System.Globalization.NumberFormatInfo nfi = new System.Globalization.NumberFormatInfo();

        /// <summary>
        /// Runs on the UI thread under scopeLock so the painting thread cannot replace the bitmap
        /// during the copy. Markers are drawn into the offscreen bitmap only while no sweep step is
        /// pending; during a stopped sweep the markers' ResPicture is called instead. Without an
        /// offscreen bitmap the bare grid is shown.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            lock (scopeLock)
            {
                if (m_bmpOffscreen != null)
                {
                    if (Command != eCmd.NoOperation)
                    {
                        // The vertical marker uses OffsetX scaled by -(BaseSampleRate *
                        // PixelPerDiv / SecPerDivX), the same sample-to-pixel factor DrawAll uses
                        // for the trigger line; the horizontal markers use MouseDeltaY with scale
                        // 1.
                        markVert.DrawMarker(OffsetX,
                            (BaseSampleRate * PixelPerDiv / SecPerDivX) * -1.0, m_bmpOffscreen, false);
                        markHorZ.DrawMarker(MouseDeltaY, 1.0, m_bmpOffscreen, false);
                        // When the difference marker coincides with the zero marker it is removed
                        // once and takes over the zero marker's BackRGB.
                        if (markHor1.Position != markHorZ.Position)
                        {
                            markHor1.DrawMarker(MouseDeltaY, 1.0, m_bmpOffscreen, false);
                        }
                        else if (markDrawn == true)
                        {
                            markHor1.RemoveMarker(m_bmpOffscreen);
                            markHor1.BackRGB = markHorZ.BackRGB;
                            markDrawn = false;
                        }
                    }
                    else
                    {
                        if (this.measStop == true)
                        {
                            markVert.ResPicture();
                            markHorZ.ResPicture();
                            markHor1.ResPicture();
                        }
                    }
                    e.Graphics.DrawImage(m_bmpOffscreen, 0, 0);
                }
                else
                {
                    if (netPicture != null)
                        e.Graphics.DrawImage(netPicture, 0, 0);
                }
            }
            base.OnPaint(e);
        }

        private double fMouseDeltaY = 0;

        public double MouseDeltaY
        {
            get
            {
                return fMouseDeltaY;
            }
            set
            {
                // An equal value is ignored; a new one is stored under the lock and wakes the
                // painting thread.
                if (value != MouseDeltaY)
                {
                    lock (scopeLock)
                    {
                        fMouseDeltaY = value;
                    }
                    Continue();
                }
            }
        }

        bool bMouseDown = false;
        int MouseY = 0;
        int MouseX = 0;

        public delegate void GlobYOffsDel(Int32 offs);

        /// <summary>
        /// Remembers where a drag starts; OnMouseUp evaluates it.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            bMouseDown = true;
            MouseY = e.Y;
            MouseX = e.X;
            base.OnMouseDown(e);
        }

        public event GlobYOffsDel GlobOffsetEvent;

        /// <summary>
        /// A drag at least as horizontal as vertical becomes a new scroll position: the offset
        /// moves against the drag by the dragged fraction of the width times PageSample. With Width
        /// 500, a 100-pixel drag to the right and 1000 samples per page, an offset of 0 becomes
        /// -200. The result is clamped to the scroll range and raised through SetScrollValue only
        /// when it changed; OffsetX is not set here.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (bMouseDown == true)
            {
                int deltaX = e.X - MouseX;
                int deltaY = e.Y - MouseY;
                if (Math.Abs(deltaX) >= Math.Abs(deltaY))
                {
                    double newOffsetX = fOffsetX;
                    if (Width != 0)
                    {
                        newOffsetX = fOffsetX - ((double)deltaX / (double)Width) * PageSample();
                    }
                    if (newOffsetX > scrollMax) newOffsetX = scrollMax;
                    if (newOffsetX < scrollMin) newOffsetX = scrollMin;
                    if (fOffsetX != newOffsetX && SetScrollValue != null) SetScrollValue(Convert.ToInt32(newOffsetX));
                }
            }
            bMouseDown = false;
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Erases the background only on the first paint; later paints rely on OnPaint drawing the
        /// full bitmap without a prior clear.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (firstRun == true)
            {
                base.OnPaintBackground(e);
                firstRun = false;
            }
        }

        /// <summary>
        /// Stops the painting thread before the handle goes away, since that thread calls Invoke on
        /// this control.
        /// </summary>
        protected override void OnHandleDestroyed(EventArgs e)
        {
            KillThread();
            base.OnHandleDestroyed(e);
        }
    }
}
