/*
 * A user control that shows a scrolling window of PLC memory as LineCtrl rows under bit and byte
 * heading labels. The scroll bar value is the address of the top row, and row i shows register
 * value + i. On resize, SetLinesLocation works out how many rows fit and sets NumberOfLines, which
 * adds or removes rows and their event subscriptions. Key and wheel input move the selection
 * through SelectedLineIndex, which scrolls the view when the selection passes an edge. Row events
 * are passed on through PlcSetBit, PlcSetReg and SelectedLineChanged.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using NCTlib;

namespace ServiceApps
{
	internal class IOTestCtrl : UserControl
	{
		VScrollBar vScrollBar1;
		/// <summary>
		/// Width in pixels kept free on the right for the scroll bar, so each row is Width -
		/// scrollsize wide.
		/// </summary>
		int scrollsize = 18;

		/// <summary>
		/// Bit labels read 0 to 9 repeating (i % 10), and the four byte labels sit above bit
		/// columns 0, 10, 20 and 30.
		/// </summary>
		VELRETORLabel[] BitTitelLabel = new VELRETORLabel[32];
		VELRETORLabel[] ByteTitelLabel = new VELRETORLabel[4];

		public int LastNumberOfLines = 0;
		/// <summary>
		/// Rows past the count stay in Lines after removal and are reused when the count grows
		/// again. Zero, negative or unchanged values do nothing. LargeChange keeps its default of
		/// 10, so the highest reachable value is Maximum - 9, which equals NumberPlcMemSize - rows.
		/// For example, 1000 registers and 20 rows give a top row of at most 980.
		/// </summary>
		int NumberOfLines
		{
			set
			{
				if ((value > 0) && (value != LastNumberOfLines))
				{
					if (value > LastNumberOfLines)
					{
						for (int i = LastNumberOfLines; i < value; i++)
						{
							if (Lines[i] == null)
							{
								Lines[i] = new LineCtrl();
							}

							Controls.Add(Lines[i]);

							// Numbers the row by its absolute register address.
							Lines[i].RegisterName = (int)((uint)vScrollBar1.Value + (uint)i);
							Lines[i].Index = i;
							Lines[i].IsActive = false;
							Lines[i].ValueChanged += new LineCtrl.ValueChangedDelegate(l_ValueChanged);
							Lines[i].PlcSetBit += new LineCtrl.PlcSetBitDelegate(l_PlcSetBit);
							Lines[i].PlcSetReg += new LineCtrl.PlcSetRegDelegate(l_PlcSetReg);

							// Only row 0 reports the column positions that the heading labels are
							// laid out from.
							if (i == 0)
							{
								Lines[i].EventBitsLocationChanged += new LineCtrl.EventBitsLocationChangedDelegate(IOTestCtrl_EventBitsLocationChanged);
							}
						}
					}
					else
					{
						for (int i = value; i < LastNumberOfLines; i++)
						{
							// Unsubscribing with a new delegate works because delegates compare
							// equal by target and method.
							Lines[i].ValueChanged -= new LineCtrl.ValueChangedDelegate(l_ValueChanged);
							Lines[i].PlcSetBit -= new LineCtrl.PlcSetBitDelegate(l_PlcSetBit);
							Lines[i].PlcSetReg -= new LineCtrl.PlcSetRegDelegate(l_PlcSetReg);
							Controls.Remove(Lines[i]);
						}
					}

					LastNumberOfLines = value;
					if (vScrollBar1.Value < 0)
					{
						vScrollBar1.Value = 0;
					}
					if (vScrollBar1.Value > Config.NumberPlcMemSize - LastNumberOfLines)
					{
						vScrollBar1.Value = Config.NumberPlcMemSize - LastNumberOfLines;
					}

					vScrollBar1.Maximum = Config.NumberPlcMemSize - LastNumberOfLines + 9;
				}
			}
		}

		public void ScrollWheel(int Clicks, int Delta)
		{
			if (vScrollBar1 == null) return;

			// A standard wheel notch of 120 gives -3, so turning the wheel forward moves up three
			// rows.
			Delta /= (0 - 40);
			
			int value = vScrollBar1.Value + Delta;
			// Maximum - LargeChange + 1 is the highest value the user can reach, so a step past
			// either end is clamped to that end.
			if ((value >= vScrollBar1.Minimum) && (value < vScrollBar1.Maximum - vScrollBar1.LargeChange + 1))
			{
				vScrollBar1.Value += Delta;
			}
			else
			{
				if (value < 0)
					vScrollBar1.Value = vScrollBar1.Minimum;
				else
					vScrollBar1.Value = vScrollBar1.Maximum - vScrollBar1.LargeChange + 1;
			}
		}

		void IOTestCtrl_EventBitsLocationChanged(List<int> LocationList, EventArgs e)
		{
			// Label size comes from the row font: a 10 pt font gives 12 by 15 pixels.
			int Height = (int)(Lines[0].Font.Size * 1.5);
			int Width = Height - 3;
			Size size = new Size(Width, Height);

			for (int i = 0; i < LocationList.Count; i++)
			{
				BitTitelLabel[i].Font = Lines[0].Font;
				BitTitelLabel[i].Size = size;
				// Bit labels sit one row height down, and byte labels sit at the top above every
				// tenth bit column.
				BitTitelLabel[i].Location = new Point(LocationList[i], Lines[0].Height);

				if (i % 10 == 0)
				{
					ByteTitelLabel[i / 10].Font = Lines[0].Font;
					ByteTitelLabel[i / 10].Size = size;
					ByteTitelLabel[i / 10].Location = new Point(LocationList[i], 0);
				}
			}
		}

		#region IO transfere events
		public delegate int PlcSetBitDelegate(int addr, int mask, int value);
		public event PlcSetBitDelegate PlcSetBit;

		public delegate int PlcSetRegDelegate(int addr, int value);
		public event PlcSetRegDelegate PlcSetReg;

		/// <summary>
		/// Passes the row's request on to the subscriber, and returns 0 when there is none.
		/// </summary>
		int l_PlcSetReg(int addr, int value)
		{
			if (PlcSetReg != null)
			{
				return PlcSetReg(addr, value);
			}
			else
			{
				return 0;
			}
		}

		int l_PlcSetBit(int addr, int mask, int value)
		{
			if (PlcSetBit != null)
			{
				return PlcSetBit(addr, mask, value);
			}
			else
			{
				return 0;
			}
		}
		#endregion


		void StartChanged()
		{
            // Renumbers the visible rows from the current top address.
            for (int i = 0; i < LastNumberOfLines; i++)
            {
                Lines[i].RegisterName = (int)((uint)vScrollBar1.Value + (uint)i);
            }
		}

		/// <summary>
		/// Fixed capacity, so at most 1000 rows can be shown.
		/// </summary>
		public LineCtrl[] Lines = new LineCtrl[1000];

		#region MyRegion

		public int GetAbsolutSelectedLineIndex()
		{
			// Turns the visible row index into an absolute register address.
			return fSelectedLineIndex + vScrollBar1.Value;
		}

		public void SetAbsolutSelectedLineIndex(int LineIndex, int bitindex)
		{
			// Scrolls so the target lands in the middle of the view, clamped to the reachable
			// range. For example, with 20 rows, address 100 gives a top of 90 and selects row 10.
			int newIndex = LineIndex - (int)(LastNumberOfLines / 2);
			if (newIndex > vScrollBar1.Maximum - 9)
				newIndex = vScrollBar1.Maximum - 9;

			if (newIndex < vScrollBar1.Minimum)
				newIndex = (int)vScrollBar1.Minimum;
			
			vScrollBar1.Value = newIndex;

			SelectedLineIndex = LineIndex - vScrollBar1.Value;

			// A bit index outside 0 to 31 falls back to 0, and the cursor is stored reversed, so
			// bit 0 gives cursor 31.
			if (bitindex < 0 || bitindex > 31)
				bitindex = 0;
			SelectedBitIndex = 31 - bitindex;
		}

		public void SetAbsolutSelectedLineIndex(int LineIndex)
		{
			SetAbsolutSelectedLineIndex(LineIndex, 0);
		}

		public int GetSelectedLineIndex()
		{
			return fSelectedLineIndex;
		}

		public void SetSelectedLineIndex(int LineIndex)
		{
			SelectedLineIndex = LineIndex;
		}

		int SelectedLineIndex
		{
			get
			{
				return fSelectedLineIndex;
			}
			set
			{
				// The two early returns stop the selection at the very first and very last
				// register.
				if (value == fSelectedLineIndex)
					return;
				if (value < 0 && vScrollBar1.Value == 0 && fSelectedLineIndex == 0)
					return;
				if ((value >= LastNumberOfLines) && (vScrollBar1.Value >= vScrollBar1.Maximum - 9) && (fSelectedLineIndex == LastNumberOfLines - 1))
					return;

				// Moving past an edge scrolls by the overshoot and pins the selection to the edge
				// row. For example, with 20 rows, Down on row 19 scrolls one line and keeps row
				// 19. Changing the scroll value here first fires vScrollBar1_ValueChanged, which
				// sets the selection too.
				if (value < 0)
				{
					vScrollBar1.Value += value;
					value = 0;
				}
				if (value > LastNumberOfLines - 1)
				{
					vScrollBar1.Value += value - LastNumberOfLines + 1;
					value = LastNumberOfLines - 1;
				}

				if (0 <= value && value < LastNumberOfLines)
				{
					// The old row is switched off before the index changes, so only one row is
					// active.
					SelectedLine.IsActive = false;
					fSelectedLineIndex = value;
					SelectedLine.IsActive = true;
					if (SelectedLineChanged != null)
					{
						SelectedLineChanged(SelectedLine.RegisterValue);
					}
				}
			}
		}
		int fSelectedLineIndex;
		/// <summary>
		/// Top address at the last scroll, used to keep the same register selected while the view
		/// moves.
		/// </summary>
		int OldScrValue;

		void PageUp()
		{
			// With less than a page above, it jumps to the top and selects the first row.
			if (LastNumberOfLines < vScrollBar1.Value)
			{
				vScrollBar1.Value -= LastNumberOfLines;
			}
			else
			{
				vScrollBar1.Value = 0;
				SelectedLineIndex = 0;
			}

		}
		void PageDown()
		{
			// Scrolls down one page, capped at the last top address. When the view is already at
			// the bottom, it selects the last row instead.
			if (vScrollBar1.Value < Config.NumberPlcMemSize - LastNumberOfLines)
			{
				vScrollBar1.Value = Math.Min(vScrollBar1.Value + LastNumberOfLines, Config.NumberPlcMemSize - LastNumberOfLines);
			}
			else
			{
				vScrollBar1.Value = Config.NumberPlcMemSize - LastNumberOfLines;
				SelectedLineIndex = LastNumberOfLines - 1;
			}

		}
		public void GeneralKeyDown(KeyEventArgs e)
		{
			switch (e.KeyCode)
			{
				case Keys.Down:
					SelectedLineIndex++;
					break;

				case Keys.Up:
					SelectedLineIndex--;
					break;

				case Keys.PageDown:
					PageDown();
					break;

				case Keys.PageUp:
					PageUp();
					break;

				case Keys.Right:
					SelectedBitIndex++;
					break;

				case Keys.Left:
					SelectedBitIndex--;
					break;

				case Keys.Home:
					// Home and End jump only with Ctrl alone held.
					if (!e.Alt && e.Control && !e.Shift)
					{
						SetAbsolutSelectedLineIndex(0);
					}
					break;

				case Keys.End:
					if (!e.Alt && e.Control && !e.Shift)
					{
						SetAbsolutSelectedLineIndex(Config.NumberPlcMemSize-1);
					}
					break;
			}
		}
		#endregion

		#region OnSelected
		public delegate void SelectedLineChangedDelegate(uint val);
		public event SelectedLineChangedDelegate SelectedLineChanged;

		public LineCtrl SelectedLine
		{
			get
			{
				// Indexed by visible row, not by address.
				return Lines[SelectedLineIndex];
			}
		}

		public int SelectedBitIndex
		{
			get
			{
				return SelectedLine.Cursor;
			}

			set
			{
				SelectedLine.Cursor = value;
			}
		}
		#endregion

		/// <summary>
		/// Starts at 1x1, so the first resize to any other width lays out the rows.
		/// </summary>
		Size LastSize = new Size(1,1);
		public IOTestCtrl()
		{
			InitializeComponent();

			// Creates row 0 before OnResize and SetLinesLocation read Lines[0].
			NumberOfLines = 1;
			Lines[0].IsActive = true;
			Lines[0].Cursor = -1;

			vScrollBar1.ValueChanged += new EventHandler(vScrollBar1_ValueChanged);

			for (int i = 0; i < BitTitelLabel.Length; i++)
			{
				BitTitelLabel[i] = new VELRETORLabel();
				Controls.Add(BitTitelLabel[i]);

				BitTitelLabel[i].Text = (i % 10).ToString();
				BitTitelLabel[i].Font = Font;
			}

			for (int i = 0; i < ByteTitelLabel.Length; i++)
			{
				ByteTitelLabel[i] = new VELRETORLabel();
				Controls.Add(ByteTitelLabel[i]);

				ByteTitelLabel[i].Text = i.ToString();
				ByteTitelLabel[i].Font = Font;
			}

		}

		void vScrollBar1_ValueChanged(object sender, EventArgs e)
		{
			for (int i = 0; i < LastNumberOfLines; i++)
			{
				Lines[i].RegisterName = (int)((uint)vScrollBar1.Value + (uint)i);
			}

			// Keeps the same register selected. For example, row 5 at top 100 becomes row 2 at top
			// 103, and is clamped to 0 at top 110.
			int newLineIndex = (fSelectedLineIndex + OldScrValue) - vScrollBar1.Value;

			if (newLineIndex >= LastNumberOfLines)
			{
				newLineIndex = LastNumberOfLines - 1;
			}

			if (newLineIndex < 0)
			{
				newLineIndex = 0;
			}

			SelectedLineIndex = newLineIndex;


			OldScrValue = vScrollBar1.Value;
		}

		void l_ValueChanged(uint val)
		{
			if (SelectedLineChanged != null)
			{
				SelectedLineChanged(val);
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// A width change also records the height, so the second check fires only when just the
			// height changed.
			if ((this.Width != LastSize.Width) && (Lines[0] != null))
			{
				Lines[0].Width = this.Width - scrollsize;
				SetLinesLocation();
				LastSize.Width = this.Width;
				LastSize.Height = this.Height;
			}
			if ((this.Height != LastSize.Height) && (Lines[0] != null))
			{
				SetLinesLocation();
			}
			base.OnResize(e);
		}

		void SetLinesLocation()
		{
			// Two row slots are kept for the heading labels. For example, a height of 600 with
			// 20-pixel rows gives 24 rows, and the spare space is spread as gaps of 2 pixels.
			NumberOfLines = (Height / (Lines[0].Height + 3)) - 2;
			int hoehe = ((this.Height - ((LastNumberOfLines + 2) * Lines[0].Height)) / (LastNumberOfLines + 3));
			for (int i = 0; i < LastNumberOfLines; i++)
			{
				Lines[i].Width = this.Width - scrollsize;
				Lines[i].Location = new Point(0, (i + 2) * Lines[0].Size.Height + i * hoehe);
				Lines[i].Invalidate();
			}

			// The scroll bar runs from below the two heading rows to the bottom edge.
			vScrollBar1.Bounds = new Rectangle(Width - scrollsize, Lines[0].Height * 2, scrollsize, ClientRectangle.Height - Lines[0].Height * 2);
			Invalidate();
		}

		#region Vom Designer Editor


		private void InitializeComponent()
		{
			this.vScrollBar1 = new System.Windows.Forms.VScrollBar();
			this.SuspendLayout();
			// 
			// vScrollBar1
			// 
			this.vScrollBar1.Location = new System.Drawing.Point(83, 38);
			this.vScrollBar1.Name = "vScrollBar1";
			this.vScrollBar1.Size = new System.Drawing.Size(18, 100);
			this.vScrollBar1.TabIndex = 3;
			this.vScrollBar1.ValueChanged += new System.EventHandler(this.vScrollBar1_ValueChanged);
			this.vScrollBar1.GotFocus += new System.EventHandler(this.vScrollBar1_GotFocus);
			// 
			// IOTestCtrl
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.vScrollBar1);
			this.Name = "IOTestCtrl";
			this.ResumeLayout(false);

		}
		#endregion

		private void vScrollBar1_GotFocus(object sender, EventArgs e)
		{
			// Moves focus from the scroll bar back to this control.
			Focus();
		}
	}
}
