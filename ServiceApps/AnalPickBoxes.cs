/*
 * Panel of analyser rows under a fixed header of eight labels. Each row pairs a
 * PickAndTranslateBox for a signal with a Trig and a True checkbox, held in three parallel arrays
 * of length NrOfBoxes. Setting NrOfBoxes rebuilds every row, and setting Lead re-spaces the rows.
 * Save writes each row as the box's own data followed by two boolean lines, and Open reads the
 * same sequence, so both sides must use the same row count. Every box validation and checkbox
 * change goes to one handler, which raises Validated with the row number taken from the sender's
 * Name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.ComponentModel.Design;
using System.Xml.Serialization;

using NCTlib;
using CalraDor;


namespace ServiceApps
{
    internal class AnalPickBoxes : System.Windows.Forms.Control
    {
        /// <summary>
        /// Parallel arrays indexed by row; the one-element initial arrays hold nulls until the
        /// constructor's InitBoxes replaces them.
        /// </summary>
        public PickAndTranslateBox[] Boxes = new PickAndTranslateBox[1];
        public CheckBox[] Trigs = new CheckBox[1];
        public CheckBox[] Trues = new CheckBox[1];
        private Label[] labels = new Label[8];
        /// <summary>
        /// Vertical pitch between rows in pixels; it starts at 0, so all rows overlap at y 20 until
        /// Lead is set.
        /// </summary>
        private int fLead;
        private int fNrOfBoxes = 1;
        /// <summary>
        /// Selects the header text of the two right-hand columns; it does not change the checkboxes
        /// themselves.
        /// </summary>
        private bool bHex = false;
        private Size BoxSize;
        private Size CheckSize;

        public AnalPickBoxes()
        {
            SuspendLayout();
            // The box size is divided by Config.ScaleDPI; with a value of 1 each box is 440 by 27,
            // while the header labels use fixed pixels.
            BoxSize = new Size(Convert.ToInt32(440 / Config.ScaleDPI), Convert.ToInt32(27 / Config.ScaleDPI));
            CheckSize = new Size(30, 20);
            for (int i = 0; i < 8; i++)
            {
                labels[i] = new Label();
                Controls.Add(labels[i]);
            }
            InitBoxes();
            labels[0].Bounds = new Rectangle(0, 0, 138, 20);
            labels[1].Bounds = new Rectangle(140, 0, 122, 20);
            labels[2].Bounds = new Rectangle(272, 0, 10, 20);
            labels[3].Bounds = new Rectangle(282, 0, 42, 20);
            labels[4].Bounds = new Rectangle(325, 0, 65, 20);
            labels[5].Bounds = new Rectangle(390, 0, 46, 20);
            // At scale 1 these two headers sit over the checkboxes, which start at x 445
            // (BoxSize.Width + 5) and x 475.
            labels[6].Bounds = new Rectangle(440, 0, 30, 20);
            labels[7].Bounds = new Rectangle(470, 0, 30, 20);
            labels[0].Text = "  SetBitBox";
            labels[0].TextAlign = ContentAlignment.TopLeft;
            labels[1].Text = "SymbolicLabel";
            labels[1].TextAlign = ContentAlignment.TopCenter;
            labels[2].Text = ",";
            labels[3].Text = "index";
            labels[3].TextAlign = ContentAlignment.TopCenter;
            labels[4].Text = "Address";
            labels[4].TextAlign = ContentAlignment.TopCenter;
            labels[5].Text = "Bit";
            labels[5].TextAlign = ContentAlignment.TopCenter;
            if (bHex)
            {
                labels[6].Text = "Hex";
                labels[7].Text = "";
            }
            else
            {
                labels[6].Text = "Trig";
                labels[7].Text = "True";
            }
            ResumeLayout();
        }

        public void Open(StreamReader sr)
        {
            // For row i > 0, NoWarning stays true only while all earlier boxes report DataIsGood;
            // once one is bad, every later box is opened with NoWarning false.
            bool enable = true;
            for (int i = 0; i < NrOfBoxes; i++)
            {
                if (i == 0)
                {
                    Boxes[i].NoWarning = true;
                }
                else
                {
                    enable = enable && Boxes[i - 1].DataIsGood;
                    Boxes[i].NoWarning = enable;
                }
                Boxes[i].Open(sr);
                // Each row's box data is followed by two lines parsed with Convert.ToBoolean:
                // "True" or "False" in any case work, other text throws FormatException, and a
                // missing line (null at end of stream) gives false. Setting Checked fires
                // CheckStateChanged, so Validated may be raised for the row here.
                Trigs[i].Checked = Convert.ToBoolean(sr.ReadLine());
                Trues[i].Checked = Convert.ToBoolean(sr.ReadLine());
                // Once row i is loaded, the previous box is reset to NoWarning true; after the
                // loop the last box gets the same.
                if (i > 0) Boxes[i - 1].NoWarning = true;
            }
            if (NrOfBoxes > 0) Boxes[NrOfBoxes - 1].NoWarning = true;
            // Called with this control as sender, so listeners get index -1 unless this control's
            // own Name parses as an integer.
            AnalPickBoxes_Validated(this, new EventArgs());
        }

        public void SetInitControls()
        {
            for (int i = 0; i < NrOfBoxes; i++)
            {
                Boxes[i].SetInitControls();
                Trigs[i].Checked = false;
                Trues[i].Checked = false;
            }
            AnalPickBoxes_Validated(this, new EventArgs());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                foreach (PickAndTranslateBox part in Boxes)
                    if (part != null) part.Dispose();
                foreach (CheckBox part in Trigs)
                    if (part != null) part.Dispose();
                foreach (CheckBox part in Trues)
                    if (part != null) part.Dispose();
            }
            base.Dispose(disposing);
        }



        public void Save(StreamWriter sw)
        {
            // Writes exactly the sequence Open reads, row by row: box data, then the Trig line,
            // then the True line.
            for (int i = 0; i < NrOfBoxes; i++)
            {
                Boxes[i].Save(sw);
                sw.WriteLine(Trigs[i].Checked.ToString());
                sw.WriteLine(Trues[i].Checked.ToString());
            }
        }

        public int NrOfBoxes
        {
            get { return fNrOfBoxes; }
            // Rebuilding replaces every row with a new empty one, so the count must be set before
            // Open loads data.
            set
            {
                fNrOfBoxes = value;
                SuspendLayout();
                InitBoxes();
                ResumeLayout();
                Refresh();
            }
        }

        public int Lead
        {
            get
            {
                return fLead;
            }
            // Moves the existing rows to y = i * Lead + 20; for example, Lead 30 puts row 2 at y
            // 80.
            set
            {
                fLead = value;
                SuspendLayout();
                SetSizes();
                ResumeLayout();
                Refresh();
            }
        }

        public bool VisibleHex
        {
            get
            {
                return bHex;
            }
            // Changes only the two column headers; the Trig and True checkboxes remain in place.
            set
            {
                bHex = value;
                if (bHex)
                {
                    labels[6].Text = "Hex";
                    labels[7].Text = "";
                }
                else
                {
                    labels[6].Text = "Trig";
                    labels[7].Text = "True";
                }
            }
        }


        public override Color BackColor
        {
            // Colours reach the labels and the boxes but not the Trig and True checkboxes;
            // ForeColor below works the same way.
            set
            {
                base.BackColor = value;
                foreach (Label label in labels)
                    label.BackColor = value;
                foreach (PickAndTranslateBox box in Boxes)
                    box.BackColor = value;
            }
            get
            {
                return base.BackColor;
            }
        }

        public override Color ForeColor
        {
            set
            {
                base.ForeColor = value;
                foreach (Label label in labels)
                    label.ForeColor = value;
                foreach (PickAndTranslateBox box in Boxes)
                    box.ForeColor = value;
            }
            get
            {
                return base.ForeColor;
            }
        }

        /// <summary>
        /// This Validated event hides the inherited Control.Validated and carries a row index
        /// instead of EventArgs: the row number, or -1 when the sender's Name is not a number.
        /// </summary>
        public delegate void ValidatedDelegate(int index);
        public event ValidatedDelegate Validated;
        public event PickAndTranslateBox.delGetPlcForm GetPlcForm;

        /// <summary>
        /// Relays each box's request for the PlcForm to this control's own GetPlcForm subscriber,
        /// returning null when there is none.
        /// </summary>
        private MelbeDor.PlcForm AnalPickBoxes_GetPlcForm()
        {
            if (GetPlcForm != null) return GetPlcForm();
            return null;
        }


        private void SetSizes()
        {
            for (int i = 0; i < fNrOfBoxes; i++)
            {
                Boxes[i].Bounds = new Rectangle(0, i * fLead + 20, BoxSize.Width, BoxSize.Height);
                // The checkboxes are centred on the box: with a 27-pixel box and a 20-pixel check
                // the offset is (27 - 20) / 2 = 3, so row 0's checks sit at y 23.
                Trigs[i].Bounds = new Rectangle(BoxSize.Width + 5, i * fLead + (BoxSize.Height - CheckSize.Height) / 2 + 20, CheckSize.Width, CheckSize.Height);
                Trues[i].Bounds = new Rectangle(BoxSize.Width + 5 + CheckSize.Width, i * fLead + (BoxSize.Height - CheckSize.Height) / 2 + 20, CheckSize.Width, CheckSize.Height);
            }
        }

        private void InitBoxes()
        {
            foreach (Control part in Boxes)
            { Controls.Remove(part); if (part != null) part.Dispose(); }
            foreach (Control part in Trigs)
            { Controls.Remove(part); if (part != null) part.Dispose(); }
            foreach (Control part in Trues)
            { Controls.Remove(part); if (part != null) part.Dispose(); }
            Boxes = new PickAndTranslateBox[fNrOfBoxes];
            Trigs = new CheckBox[fNrOfBoxes];
            Trues = new CheckBox[fNrOfBoxes];
            for (int i = 0; i < fNrOfBoxes; i++)
            {
                Boxes[i] = new PickAndTranslateBox();
                Boxes[i].Bounds = new Rectangle(0, i * fLead + 20, BoxSize.Width, BoxSize.Height);
                Boxes[i].GetPlcForm += new PickAndTranslateBox.delGetPlcForm(AnalPickBoxes_GetPlcForm);

                Trigs[i] = new CheckBox();
                Trigs[i].Text = "";
                Trigs[i].Bounds = new Rectangle(BoxSize.Width + 5, i * fLead + (BoxSize.Height - CheckSize.Height) / 2 + 20, CheckSize.Width, CheckSize.Height);
                Trues[i] = new CheckBox();
                Trues[i].Text = "";
                Trues[i].Bounds = new Rectangle(BoxSize.Width + 5 + CheckSize.Width, i * fLead + (BoxSize.Height - CheckSize.Height) / 2 + 20, CheckSize.Width, CheckSize.Height);
                Boxes[i].Validated += new EventHandler(AnalPickBoxes_Validated);
                // The row index stored as Name is what AnalPickBoxes_Validated parses to tell
                // listeners which row changed.
                Boxes[i].Name = i.ToString();
                Trigs[i].CheckStateChanged += new EventHandler(AnalPickBoxes_Validated);
                Trigs[i].Name = i.ToString();
                Trues[i].CheckStateChanged += new EventHandler(AnalPickBoxes_Validated);
                Trues[i].Name = i.ToString();
                Controls.Add(Boxes[i]);
                Controls.Add(Trigs[i]);
                Controls.Add(Trues[i]);
            }
        }

        private void AnalPickBoxes_Validated(object sender, EventArgs e)
        {
            int index = -1;
            try
            {
                // Any failure, such as a non-numeric Name, a null sender or a sender that is not a
                // Control, leaves index at -1.
                index = Convert.ToInt32(((Control)sender).Name);
            }
            catch { }
            if (Validated != null) Validated(index);
        }









    }
}
