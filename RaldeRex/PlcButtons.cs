using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Text;
using System.IO;
using NCTlib;

namespace RaldeRex
{
    /// <summary>
    /// Texts of the PLC buttons, one per language for each button (a bit of AlnoTo.PLC.PLCButtons.PLCButtonsState).
    /// Saved in the .plc like the messages and M codes; Compile writes &lt;plc&gt;.&lt;language&gt;.btn, lines "NN text".
    /// </summary>
    public class PlcButtons : PlcAddins
    {
        public delegate void EventmodifyDelegate(EventArgs e);
        public event EventmodifyDelegate Eventmodify;

        public const int NumberOfButtons = 32;
        const int RowHeight = 26;

        public ComboBox comboBox1 = new ComboBox();
        Panel HeaderPanel = new Panel();
        Label CHNumber = new Label();
        Label CHText = new Label();
        Panel MainPanel = new Panel();
        Label[] NumberLabels = new Label[NumberOfButtons];
        TextBox[] TextBoxes = new TextBox[NumberOfButtons];

        Dictionary<string, string[]> Texts = new Dictionary<string, string[]>();
        PlcMessageView.ClassCallback CallBack;
        VELRETORForm FatherForm = null;
        bool Refreshing = false;

        public PlcButtons()
        {
            SuspendLayout();
            MSG_Language.Culture = NCTlib.Language.Culture;
            comboBox1.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBox1.Dock = DockStyle.Top;
            comboBox1.SelectedIndexChanged += new EventHandler(comboBox1_SelectedIndexChanged);

            CHNumber.Text = MSG_Language.MSG_Number;
            CHNumber.BorderStyle = BorderStyle.FixedSingle;
            CHNumber.Location = new Point(0, 0);
            CHNumber.Size = new Size(60, RowHeight);
            CHText.Text = MSG_Language.MSG_Text_I;
            CHText.BorderStyle = BorderStyle.FixedSingle;
            CHText.Location = new Point(60, 0);
            CHText.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
            HeaderPanel.Dock = DockStyle.Top;
            HeaderPanel.Height = RowHeight;
            HeaderPanel.Controls.Add(CHNumber);
            HeaderPanel.Controls.Add(CHText);

            MainPanel.Dock = DockStyle.Fill;
            MainPanel.AutoScroll = true;
            for (int i = 0; i < NumberOfButtons; i++)
            {
                NumberLabels[i] = new Label();
                NumberLabels[i].Text = i.ToString("00");
                NumberLabels[i].BorderStyle = BorderStyle.Fixed3D;
                NumberLabels[i].Location = new Point(0, i * RowHeight);
                NumberLabels[i].Size = new Size(60, RowHeight);
                TextBoxes[i] = new TextBox();
                TextBoxes[i].Name = "Text_" + i.ToString();
                TextBoxes[i].Location = new Point(60, i * RowHeight);
                TextBoxes[i].Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
                TextBoxes[i].TextChanged += new EventHandler(Text_TextChanged);
                MainPanel.Controls.Add(NumberLabels[i]);
                MainPanel.Controls.Add(TextBoxes[i]);
            }

            Controls.Add(MainPanel);
            Controls.Add(HeaderPanel);
            Controls.Add(comboBox1);
            Name = "PlcButtons";
            ResumeLayout(false);
            SetRowWidths();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SetRowWidths();
        }

        void SetRowWidths()
        {
            int w = Math.Max(MainPanel.ClientSize.Width - 60 - SystemInformation.VerticalScrollBarWidth, 40);
            CHText.Width = w;
            for (int i = 0; i < NumberOfButtons; i++)
                TextBoxes[i].Width = w;
        }

        public void SetLanguageListItems(string[] LanguageList)
        {
            for (int i = 0; i < LanguageList.Length; i++)
            {
                comboBox1.Items.Add(LanguageList[i]);
                if (!Texts.ContainsKey(LanguageList[i]))
                    Texts.Add(LanguageList[i], NewTexts());
            }
            if (comboBox1.SelectedItem == null && comboBox1.Items.Count > 0)
            {
                if (NCTlib.Language.Culture != null && comboBox1.Items.Contains(NCTlib.Language.Culture.ToString()))
                    comboBox1.SelectedItem = NCTlib.Language.Culture.ToString();
                else
                    comboBox1.SelectedIndex = 0;
            }
        }

        static string[] NewTexts()
        {
            string[] texts = new string[NumberOfButtons];
            for (int i = 0; i < NumberOfButtons; i++)
                texts[i] = "";
            return texts;
        }

        public void SetFatherForm(VELRETORForm iFatherForm)
        {
            FatherForm = iFatherForm;
        }

        public void SetCallBack(PlcMessageView.ClassCallback callback)
        {
            CallBack = callback;
        }

        public bool EditDisabled
        {
            get { return CallBack == null || CallBack(); }
            set { SetEditDisabled(value); }
        }

        public void SetEditDisabled(bool iDisable)
        {
            for (int i = 0; i < NumberOfButtons; i++)
                TextBoxes[i].ReadOnly = iDisable;
        }

        string[] CurrentTexts
        {
            get
            {
                if (comboBox1.SelectedItem == null)
                    return null;
                return Texts[comboBox1.SelectedItem.ToString()];
            }
        }

        void ShowTexts()
        {
            Refreshing = true;
            string[] texts = CurrentTexts;
            for (int i = 0; i < NumberOfButtons; i++)
                TextBoxes[i].Text = texts == null ? "" : texts[i];
            Refreshing = false;
        }

        void comboBox1_SelectedIndexChanged(object sender, EventArgs e)
        {
            ShowTexts();
        }

        void Text_TextChanged(object sender, EventArgs e)
        {
            if (Refreshing)
                return;
            string[] texts = CurrentTexts;
            if (texts == null)
                return;
            int i = Convert.ToInt32(((TextBox)sender).Name.Split('_')[1]);
            texts[i] = TextBoxes[i].Text;
            if (Eventmodify != null)
                Eventmodify(new EventArgs());
        }

        public void Clear()
        {
            List<string> languages = new List<string>(Texts.Keys);
            foreach (string lang in languages)
                Texts[lang] = NewTexts();
            ShowTexts();
        }

        public void ScrollWheel(int Clicks, int Delta)
        {
            int y = -MainPanel.AutoScrollPosition.Y;
            if (Delta < 0) y += RowHeight;
            else y -= RowHeight;
            if (y < 0) y = 0;
            MainPanel.AutoScrollPosition = new Point(0, y);
        }

        static string GetLine(int i, string text)
        {
            return i.ToString("00") + " " + text;
        }

        public void Compile(string fileName)
        {
            if (fileName.Length > 4 && fileName.Substring(fileName.Length - 3, 3).ToLower() == "plc")
                fileName = fileName.Remove(fileName.Length - 4, 4);
            for (int k = 0; k < comboBox1.Items.Count; k++)
            {
                string lang = comboBox1.Items[k].ToString();
                string btnFile = fileName + "." + lang + ".btn";
                try
                {
                    bool exist = new FileInfo(btnFile).Exists;
                    using (StreamWriter sw = new StreamWriter(btnFile, false, Encoding.UTF8, 512))
                    {
                        string[] texts = Texts[lang];
                        for (int i = 0; i < NumberOfButtons; i++)
                            if (texts[i].Length > 0)
                                sw.WriteLine(GetLine(i, texts[i]));
                    }
                    VELRETOREventClass.EventFileModifiedFire(btnFile, exist);
                }
                catch (Exception ex)
                {
                    VELRETORMessageBox.Show(Bounds, ex.Message);
                }
            }
        }

        public void Save(BinaryWriter bw, string fileName)
        {
            for (int k = 0; k < comboBox1.Items.Count; k++)
            {
                string lang = comboBox1.Items[k].ToString();
                bw.Write(lang);
                string[] texts = Texts[lang];
                for (int i = 0; i < NumberOfButtons; i++)
                    if (texts[i].Length > 0)
                        bw.Write(GetLine(i, texts[i]));
                bw.Write("EndLanguageButtonsText");
            }
            bw.Write("EndAllButtonsText");
        }

        public override void Open(BinaryReader br, int fileVersion)
        {
            Clear();
            base.Open(br, fileVersion);
            string line = br.ReadString();
            while (line != "EndAllButtonsText")
            {
                string lang = line;
                string[] texts = NewTexts();
                line = br.ReadString();
                while (line != "EndLanguageButtonsText")
                {
                    int i = Convert.ToInt32(line.Substring(0, 2));
                    if (0 <= i && i < NumberOfButtons)
                        texts[i] = line.Substring(3);
                    line = br.ReadString();
                }
                if (Texts.ContainsKey(lang))
                    Texts[lang] = texts;
                line = br.ReadString();
            }
            ShowTexts();
        }
    }
}
