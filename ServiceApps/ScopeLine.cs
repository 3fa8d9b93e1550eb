/*
 * Draws one channel of the oscilloscope sample buffer read through Direct.Service.Oscilloscope.
 * DrawRandom plots one pixel column at a time onto a Graphics, and DrawAll and DrawAll3 draw a
 * whole column range into a Bitmap. Each path turns a pixel column into a sample index using the
 * owning OscilloscopeCtrl's PixelPerDiv, SecPerDivX, BaseSampleRate and offset. It turns the
 * sample value into a y pixel using unitPerDivY, OffsetY and the mouse drag. lastPoint and
 * lastPointValid carry the previous point between calls, so that successive points are joined into
 * a line.
 */
using System;
using System.Windows.Forms;

using AlnoTo;
using Direct = AlnoTo.Direct;

namespace ServiceApps
{
	#region Kanallinie
	/// <summary>
	/// Beschreibung für ScopeLine.
	/// </summary>
	internal class ScopeLine
	{
		/// <summary>
		/// Channel number passed to every GetData call; channel 0 also draws the trigger marker in
		/// NormalDrawPoint.
		/// </summary>
		int fCh;
		OscilloscopeCtrl fOscilloscopeCtrl;
		/// <summary>
		/// Measured in divisions and multiplied by PixelPerDiv when drawn: an offset of 1.5 at 40
		/// px/div moves the trace 60 px.
		/// </summary>
		double fOffsetY = 0; //Versatz in Y-Richtung in Div
		/// <summary>
		/// Sample values are divided by this, so a value of 0 would divide by zero; every drawing
		/// path returns before scaling when it is 0.
		/// </summary>
		double fUnitPerDivY = 1.0;// die Y-Einheit = Ausgang / DivY -> mV/Div letzt: divide the result by fUnitPerDivY

		public ScopeLine(int iCh, OscilloscopeCtrl iOscilloscopeCtrl)
		{
			fCh = iCh;
			fOscilloscopeCtrl = iOscilloscopeCtrl;
		}

		/// <summary>
		/// Abruf/Zuordnung der Linienfarbe
		/// </summary>
		public System.Drawing.Color Color
		{
			get {
				// The colour lives only in the trace pen, so changing it affects every later draw
				// on this line.
				return pen.Color;
			}
			set {
				pen.Color = value;
			}
		}

		/// <summary>
		/// Abruf/Zuordnung der Y-Einheit
		/// </summary>
		public double unitPerDivY
		{
			get {
				return fUnitPerDivY;
			}
			set {
				fUnitPerDivY = value;
			}
		}

		/// <summary>
		/// Abruf/Zuordnung des Y-Offset
		/// </summary>
		public double OffsetY
		{
			get {
				return fOffsetY;
			}
			set {
				fOffsetY = value;
			}
		}

		/// <summary>
		/// The red pen is used only for the vertical trigger marker; pen draws the trace itself.
		/// </summary>
		System.Drawing.Pen trigPen = new System.Drawing.Pen(System.Drawing.Color.Red);
		System.Drawing.Pen pen = new System.Drawing.Pen(System.Drawing.Color.Black);

		void DrawTrig(System.Drawing.Graphics g, System.Drawing.Point newPoint, int height)
		{
			g.DrawLine(trigPen, newPoint.X, 0, newPoint.X, height);
		}

		/// <summary>
		/// Shared by DrawLine, DrawAll and DrawAll3: the end of the previous segment, valid only
		/// while lastPointValid is true.
		/// </summary>
		System.Drawing.Point lastPoint;
		bool lastPointValid = false;

		/// <summary>
		/// Last Point unsichtbar machen
		/// </summary>
		public void ResetLastPointValid()
		{
			// Call this before a new sweep so the first point is not joined to the last point of
			// the previous sweep.
			lastPointValid = false;
		}

		void DrawLine(System.Drawing.Graphics g, System.Drawing.Point newPoint, int height, bool dotsOnly)
		{
			// Dot mode draws a one-pixel stub and leaves lastPoint untouched. Y is measured upward
			// from the vertical centre, so the code subtracts it from height / 2.
			if (dotsOnly) { 
				g.DrawLine(pen, newPoint.X, height / 2 - newPoint.Y, newPoint.X+ 1, height / 2 - newPoint.Y);
			} else {
				if (lastPointValid) { 
					// The segment ends at X + 1 so that consecutive columns overlap, with no
					// one-pixel gaps between them.
					g.DrawLine(pen, lastPoint.X, height / 2 - lastPoint.Y, newPoint.X + 1, height / 2 - newPoint.Y);
				}
				lastPoint = newPoint;
				lastPointValid = true;
			}
		}
		/// <summary>
		/// Maximum berechnen
		/// </summary>
		/// <returns></returns>
		public static double GetMax(int ch)
		{
			// Scans every stored sample of channel ch and returns the largest magnitude; samples
			// -3 and 2 give 3. It returns 0 when there is no data or GetData fails for all
			// samples.
			int NumberOfData = Direct.Service.Oscilloscope.GetNumberOfData();
			double max = 0;
			double vy;
			for (int i = 0; i < NumberOfData; i++)
			{
				vy = 0.0;
				if (Direct.Service.Oscilloscope.GetData(ch, i, ref vy)) { 
					if (max < Math.Abs(vy)) max = Math.Abs(vy);
				}
			}
			return max;
		}

		void NormalDrawPoint(System.Drawing.Graphics g, int i, int width, int height, bool dotsOnly)
		{
			// Nothing is drawn until the trigger has fired, because the sample index is measured
			// from the trigger position.
			if (Direct.Service.Oscilloscope.GetTrigged()) // wurde der Trigger ausgeloesst
			{
				double offsetX = fOscilloscopeCtrl.OffsetX;
				double pixelPerDiv = fOscilloscopeCtrl.PixelPerDiv;
				double secPerDiv = fOscilloscopeCtrl.SecPerDivX;
				double baseSampleRate = fOscilloscopeCtrl.BaseSampleRate;
				int NumberOfData = fOscilloscopeCtrl.NumberOfData;

				double mouseDeltaY = -1.0* fOscilloscopeCtrl.MouseDeltaY;
				int trigPosition = Direct.Service.Oscilloscope.GetTrigPosition(); // Trigger Sekundenbasiert
				bool trig = Direct.Service.Oscilloscope.GetTrig() != 0;// Trigger Abfrage	

				System.Drawing.Point newPoint;
				// Columns are counted from the centre of the width, so the trigger sample is drawn
				// in the middle of the screen.
				int i2 = i - (width / 2);
				// Converts the pixel distance to a sample count: 25 px at 50 px/div with
				// SecPerDivX / BaseSampleRate = 100 gives 50 samples, plus offsetX.
				double num = ((double)i2) / ((double)pixelPerDiv) * ((double)secPerDiv) / ((double)baseSampleRate) + offsetX;
				int num2 = trigPosition + Convert.ToInt32(num);
				if (num2 < NumberOfData) {
					double vy= 0.0;
					bool bVy= Direct.Service.Oscilloscope.GetData(fCh,num2, ref vy);// zu ermittelnde Y-Wert

					// A failed read or a zero scale skips the point without changing lastPoint, so
					// the next valid point connects across the gap.
					if ((unitPerDivY == 0) || (!bVy)) return;
					newPoint = new System.Drawing.Point(i, Convert.ToInt32(vy * pixelPerDiv / unitPerDivY + OffsetY * pixelPerDiv + mouseDeltaY));// Zeichenwert auf dem Display
					// neuen Punkt zeichnen
					DrawLine(g, newPoint, height, dotsOnly);
					// Trigger zeichnen
					if (fCh == 0)
					{
						// Maps the horizontal offset back to pixels: offsetX = -50 samples at 100
						// samples and 50 px per division gives +25 px from the centre.
						double linePosition = (-1.0 * offsetX) * baseSampleRate * pixelPerDiv / secPerDiv;
						int drawPosition = 0;
						try{
							// A huge or NaN position would throw in Convert.ToInt32, so the marker
							// falls back to column 0.
							drawPosition = Convert.ToInt32(linePosition + width / 2);
						}catch{drawPosition = 0;} // Convert Fehler abfangen
						g.DrawLine(trigPen, drawPosition, 0, drawPosition,height);
					}
				}
			}
		}
		void ManualDrawPoint(System.Drawing.Graphics g, int i, int height, bool dotsOnly)
		{
			double offsetX = fOscilloscopeCtrl.OffsetX;
			double pixelPerDiv = fOscilloscopeCtrl.PixelPerDiv;
			double secPerDiv = fOscilloscopeCtrl.SecPerDivX;
			double baseSampleRate = fOscilloscopeCtrl.BaseSampleRate;
			int NumberOfData = fOscilloscopeCtrl.NumberOfData;
			double mouseDeltaY = -1.0* fOscilloscopeCtrl.MouseDeltaY;

			System.Drawing.Point newPoint;
			// In manual mode columns start at the left edge and there is no trigger reference, so
			// the index is just the scaled column plus offsetX.
			double num = ((double)i) / ((double)pixelPerDiv) * ((double)secPerDiv) / ((double)baseSampleRate) + offsetX;
			int num2 = Convert.ToInt32(num);
			if (num2 < NumberOfData) {
				{
					double vy= 0.0;
					bool bVy= Direct.Service.Oscilloscope.GetData(fCh,num2, ref vy);// zu ermittelnde Y-Wert

					if ((unitPerDivY == 0) || (!bVy)) return;
					newPoint = new System.Drawing.Point(i, Convert.ToInt32(vy * pixelPerDiv / unitPerDivY + OffsetY * pixelPerDiv + mouseDeltaY));// Zeichenwert auf dem Display
					// neuen Punkt zeichnen
					DrawLine(g, newPoint, height, dotsOnly);
				}
			}
		}

		public void DrawRandom(System.Drawing.Graphics g, int width, int height, 
			int i, bool dotsOnly)
		{
			// The two paths differ only in the zero reference: manual plots from the left edge,
			// and normal plots around the trigger at the centre.
			if (fOscilloscopeCtrl.ManualTrig) {
				ManualDrawPoint(g, i, height, dotsOnly);
				return;
			} else {
				NormalDrawPoint(g, i, width, height, dotsOnly);
			}
		}

		/// <summary>
		/// Alle Messpunkte Zeichnen
		/// </summary>
		/// <returns></returns>
		public bool DrawAll3(System.Drawing.Bitmap picture, bool od, int trigPosition, int endPosition, int aktPos, int startY, int endY)
		{
			// Returns false to tell the caller nothing was drawn, instead of dividing by zero
			// later.
			if (unitPerDivY == 0) {
				return false;// Fehler Division durch 0
			}
			double pixelPerDiv = fOscilloscopeCtrl.PixelPerDiv;
			double secPerDiv = fOscilloscopeCtrl.SecPerDivX;
			double baseSampleRate = fOscilloscopeCtrl.BaseSampleRate;
			int NumberOfData = fOscilloscopeCtrl.NumberOfData;

			double mouseDeltaY = -1.0* fOscilloscopeCtrl.MouseDeltaY;
			// Trigger Abfrage entfällt mit: neue Abfrage Routine + x -- Position ohne aeltere Abegrenzung

			bool drawPoint = true;// wird auf nein gesetzt, wenn der ausserhalb des Triggers liegt
			System.Drawing.Point newPoint;
			int numX, num;
			double vy;// zu ermittelnde Y-Wert
			// Each bitmap pass starts a fresh polyline, independent of earlier calls.
			lastPointValid = false;
			int offsetV = 0;
			// With a trigger, column picture.Width / 2 corresponds to the trigger sample; in
			// manual mode column 0 does.
			if (!fOscilloscopeCtrl.ManualTrig) offsetV = picture.Width / 2;
			for (int i = startY; i < endY; i++)
			{
				drawPoint = true;
				numX = i - offsetV;
				// Same pixel-to-sample conversion as NormalDrawPoint, but aktPos replaces
				// OscilloscopeCtrl.OffsetX.
				num = Convert.ToInt32(((double)numX) / ((double)pixelPerDiv) * ((double)secPerDiv) / ((double)baseSampleRate) + aktPos);
				int num2 = trigPosition + num;
				if (!Direct.Service.Oscilloscope.GetReady())
				{
					// While recording is still running, reaching endPosition means the remaining
					// samples do not exist yet, so the pass stops and reports false. Otherwise the
					// index is folded into the buffer length. C# % keeps the sign, so negative
					// values are handled below.
					if (endPosition <= num2) {
						return false;
					}
					num2 = num2 % NumberOfData;
				}
				// The buffer is circular. When the trigger lies before endPosition, only indices
				// below endPosition are valid, and a negative index wraps to the end of the
				// buffer. Example with NumberOfData 1000, trigger 100, end 600: index -50 becomes
				// 950, which is above 600, so it is drawn.
				if (trigPosition <= endPosition) { //trigPosition liegt zeitl vor allDataPos
					if (num2 >= endPosition) {
						drawPoint = false;
					} else if (num2 < 0) { //Wrapped
						num2 += NumberOfData;
						if (num2 <= endPosition) {
							drawPoint = false;
						}
					}
				} else {//trigPosition liegt zeitl nach allDataPos
					// When the trigger lies after endPosition, valid data runs past the buffer end
					// and wraps. Example with trigger 800, end 300: index 1050 becomes 50, which
					// is below 300, so it is drawn.
					if (num2 <= endPosition) {
						drawPoint = false;
					} else if (num2 >= NumberOfData) { //Wrapped
						num2 -= NumberOfData;
						if (num2 >= endPosition) {
							drawPoint = false;
						}
					}
				}
				
				vy = 0.0;
				if (drawPoint && Direct.Service.Oscilloscope.GetData(fCh,num2, ref vy)) // zu ermittelnde Y-Wert
				{
					// The y coordinate is flipped around the bitmap centre: a value of 2.5 at 50
					// px/div, a scale of 1 and a height of 400 gives row 200 - 125 = 75.
					newPoint = new System.Drawing.Point(i, Convert.ToInt32(picture.Height / 2 - (vy * pixelPerDiv / unitPerDivY + OffsetY * pixelPerDiv + mouseDeltaY)));// Zeichenwert auf dem Display
					// gueltige Pixelkoordinaten??? dazu Ziel Picturebox
					if ((newPoint.X >= 0) && (newPoint.X < picture.Width) && (newPoint.Y >= 0) && (newPoint.Y < picture.Height)) {
						picture.SetPixel(newPoint.X, newPoint.Y, pen.Color);
					}
					// neuen Punkt zeichnen
					if (!od) {// mit Linie
						if (lastPointValid) {
							NCTlib.VELRETORGraphics.DrawLine2P(picture, lastPoint, newPoint, pen.Color);
						}
					}
					lastPoint = newPoint;
					lastPointValid = true;
				}
			}
			return true;
		}

		public bool DrawAll(System.Drawing.Bitmap picture, bool od, int trigPosition, int endPosition, int aktPos, int startY, int endY)
		{
			if (unitPerDivY == 0) {
				return false;// Fehler Division durch 0
			}
			double pixelPerDiv = fOscilloscopeCtrl.PixelPerDiv;
			double secPerDiv = fOscilloscopeCtrl.SecPerDivX;
			double baseSampleRate = fOscilloscopeCtrl.BaseSampleRate;
			int NumberOfData = fOscilloscopeCtrl.NumberOfData;
			// Despite its name, this is the number of samples per pixel: 0.01 s/div / (0.0001 * 50
			// px/div) = 2.
			double sampleRate = secPerDiv / (baseSampleRate * pixelPerDiv);

			double mouseDeltaY = -1.0* fOscilloscopeCtrl.MouseDeltaY;
			// Trigger Abfrage entfällt mit: neue Abfrage Routine + x -- Position ohne aeltere Abegrenzung

			bool drawPoint = true;// wird auf nein gesetzt, wenn der ausserhalb des Triggers liegt
			System.Drawing.Point newPoint;
			int num, numX;
			double vy;// zu ermittelnde Y-Wert
			lastPointValid = false;
			int offsetV = 0;
			if (!fOscilloscopeCtrl.ManualTrig) offsetV = picture.Width / 2;
			// For dense data, each division is split into PixelPerDiv / 2 slots, and each slot
			// covers dPtsPerPixel samples; 50 px/div and 100 samples/div give 25 slots of 4
			// samples.
			int pixPerPoint = Convert.ToInt32(pixelPerDiv / 2);
			int dPtsPerPixel = Convert.ToInt32(secPerDiv / baseSampleRate / pixPerPoint);
			for (int i = startY; i < endY;)
			{
				drawPoint = true;
				// At most one sample per pixel: one point is drawn and the column then jumps by 1
				// / sampleRate pixels, so 0.25 samples per pixel steps 4 pixels.
				if (sampleRate <= 1) {//Anzahl der Sampleperioden per Pixel ist kleiner als 1
					numX = i - offsetV;
					num = Convert.ToInt32(((double)numX) / ((double)pixelPerDiv) * ((double)secPerDiv) / ((double)baseSampleRate) + aktPos);
					int num2 = trigPosition + num;
					if (!Direct.Service.Oscilloscope.GetReady()) {
						if (endPosition <= num2) {
							return false;
						}
						num2 = num2 % NumberOfData;
					}
					if (trigPosition <= endPosition) { //trigPosition liegt zeitl vor allDataPos
						if (num2 >= endPosition) {
							drawPoint = false;
						} else if (num2 < 0) { //Wrapped
							num2 += NumberOfData;
							if (num2 <= endPosition) {
								drawPoint = false;
							}
						}
					} else {//trigPosition liegt zeitl nach allDataPos
						if (num2 <= endPosition) {
							drawPoint = false;
						} else if (num2 >= NumberOfData) { //Wrapped
							num2 -= NumberOfData;
							if (num2 >= endPosition) {
								drawPoint = false;
							}
						}
					}
					vy = 0.0;
					if (drawPoint && Direct.Service.Oscilloscope.GetData(fCh, num2, ref vy)) // zu ermittelnde Y-Wert
					{
						newPoint = new System.Drawing.Point(i, Convert.ToInt32(picture.Height / 2 - (vy * pixelPerDiv / unitPerDivY + OffsetY * pixelPerDiv + mouseDeltaY)));// Zeichenwert auf dem Display
						// gueltige Pixelkoordinaten??? dazu Ziel Picturebox
						if ((newPoint.X >= 0) && (newPoint.X < picture.Width) && (newPoint.Y >= 0) && (newPoint.Y < picture.Height)) {
							picture.SetPixel(newPoint.X, newPoint.Y, pen.Color);
						}
						// neuen Punkt zeichnen
						if (!od) {// mit Linie
							if (lastPointValid) {
								NCTlib.VELRETORGraphics.DrawLine2P(picture, lastPoint, newPoint, pen.Color);
							}
						}
						lastPoint = newPoint;
						lastPointValid = true;
					}
					i += Convert.ToInt32(1 / sampleRate);
				} else {//Anzahl der Sampleperioden per Pixel ist groesser als 1
					numX = i - offsetV;
					num = Convert.ToInt32(((double)numX) / ((double)pixelPerDiv) * ((double)secPerDiv) / ((double)baseSampleRate) + aktPos);
					int num2 = trigPosition + num;
					if (!Direct.Service.Oscilloscope.GetReady()) {
						// Stops early if the last sample this division block would read is not
						// recorded yet, not just its first sample.
						if (endPosition <= (num2 + pixPerPoint * dPtsPerPixel)) {
							return false;
						}
						num2 = num2 % NumberOfData;
					}
					if (trigPosition <= endPosition) { //trigPosition liegt zeitl vor allDataPos
						if (num2 >= endPosition) {
							drawPoint = false;
						} else if (num2 < 0) { //Wrapped
							num2 += NumberOfData;
							if (num2 <= endPosition) {
								drawPoint = false;
							}
						}
					} else {//trigPosition liegt zeitl nach allDataPos
						if (num2 <= endPosition) {
							drawPoint = false;
						} else if (num2 >= NumberOfData) { //Wrapped
							num2 -= NumberOfData;
							if (num2 >= endPosition) {
								drawPoint = false;
							}
						}
					}
					bool abort = false;
					// A read failure inside a slot ends the whole division block, because later
					// slots would read further into missing data.
					for (int j = 0; j < pixPerPoint; j++) {//ein Pixel-Bereich
						if (abort) break;//const-Pixel
						double maxD = 0;
						double minD= 0;
						int maxCoord = i + (j * 2 + 0);
						int minCoord = i + (j * 2 + 1);
						bool minMaxFirst = true;
						bool n = true;
						// Collects the minimum and maximum of the slot's samples. minMaxFirst
						// tracks whether the last new extreme was a minimum (true) or a maximum
						// (false).
						for (int k= j * dPtsPerPixel; k < (j + 1) * dPtsPerPixel; k++) {//je:1-div = 1-points
							double val = 0;
							if (Direct.Service.Oscilloscope.GetData(fCh, num2 + k, ref val))
							{// gueltige Werte
								if (n) {//1.Wert
									maxD = val;
									minD = val;
									n = false;
								} else {
									if (maxD < val) {
										maxD = val;
										minMaxFirst = false;
									}
									if (minD > val) {
										minD = val;
										minMaxFirst = true;
									}
								}
							} else {
								abort = true;
								break;
							}
						}
						// Each slot uses two adjacent columns, i + 2j and i + 2j + 1. When the
						// maximum came last, the two columns are swapped so the drawn order
						// follows the order in time.
						if (!minMaxFirst) {
							maxCoord++;
							minCoord--;
						}
						if (drawPoint && !n) { // Koordinatenullpunkt liegt in der Mitte der y-Achse
							// letzt: diff = FS (5 Div /2 = 2,5)
							// letzt: (max/min)_val = -FS (U = 5 V) .. +FS (U = +2,5 V)
							// * (div/unitPerDivY) = div
							// * (pixelPerDiv)		= pixel
							// + OffsetY * pixelPerDiv	= Verschiebung
							// + mouseDeltaY			= Verschiebung an der Maus
							System.Drawing.Point maxPoint = new System.Drawing.Point(maxCoord, Convert.ToInt32(picture.Height / 2 - (minD * pixelPerDiv / unitPerDivY + OffsetY * pixelPerDiv + mouseDeltaY)));
							System.Drawing.Point minPoint = new System.Drawing.Point(minCoord, Convert.ToInt32(picture.Height / 2 - (maxD * pixelPerDiv / unitPerDivY + OffsetY * pixelPerDiv + mouseDeltaY)));
							// In dot mode lastPoint still records the later of the two points, so
							// switching back to line mode continues from the correct end.
							if (od) {// ohne Linie
								// gueltige Pixelkoordinaten??? dazu Ziel Picturebox
								if ((maxPoint.X >= 0) && (maxPoint.X < picture.Width) && (maxPoint.Y >= 0) && (maxPoint.Y < picture.Height)) {
									picture.SetPixel(maxPoint.X, maxPoint.Y, pen.Color);
								}
								// gueltige Pixelkoordinaten??? dazu Ziel Picturebox
								if ((minPoint.X >= 0) && (minPoint.X < picture.Width) && (minPoint.Y >= 0) && (minPoint.Y < picture.Height)) {
									picture.SetPixel(minPoint.X, minPoint.Y, pen.Color);
								}
								if (minMaxFirst) {
									lastPoint = maxPoint;
								} else {
									lastPoint = minPoint;
								}
								lastPointValid = true;
							} else {
								// In line mode the first extreme is joined to the previous point,
								// then a vertical stroke joins it to the second extreme, which
								// becomes lastPoint.
								if (minMaxFirst) {
									if (lastPointValid) {
										NCTlib.VELRETORGraphics.DrawLine2P(picture, lastPoint, minPoint, pen.Color);
									} else {
										// gueltige Pixelkoordinaten??? dazu Ziel Picturebox
										if ((minPoint.X >= 0) && (minPoint.X < picture.Width) && (minPoint.Y >= 0) && (minPoint.Y < picture.Height)) {
											picture.SetPixel(minPoint.X, minPoint.Y, pen.Color);
										}
									}
									lastPoint = minPoint;
									lastPointValid = true;
									NCTlib.VELRETORGraphics.DrawLine2P(picture, lastPoint, maxPoint, pen.Color);
									lastPoint = maxPoint;
								} else {
									if (lastPointValid) {
										NCTlib.VELRETORGraphics.DrawLine2P(picture, lastPoint, maxPoint, pen.Color);
									} else {
										// gueltige Pixelkoordinaten??? dazu Ziel Picturebox
										if ((maxPoint.X >= 0) && (maxPoint.X < picture.Width) && (maxPoint.Y >= 0) && (maxPoint.Y < picture.Height)) {
											picture.SetPixel(maxPoint.X, maxPoint.Y, pen.Color);
										}
									}
									lastPoint = maxPoint;
									lastPointValid = true;
									NCTlib.VELRETORGraphics.DrawLine2P(picture, lastPoint, minPoint, pen.Color);
									lastPoint = minPoint;
								}
							}
						}
					}
					// One block consumes a full division's worth of columns, that is, pixPerPoint
					// slots of two columns each.
					i += Convert.ToInt32(pixelPerDiv);
				}
			}
			return true;
		}



	}

	#endregion
}
