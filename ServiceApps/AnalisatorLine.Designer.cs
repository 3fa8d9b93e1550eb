using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace ServiceApps
{
    public class AnalisatorLine : UserControl
    {
        private DigitalSignalCtrl.delTriggerValueChanged triggerValueChanged; 

        public AnalisatorLine()
        {
            InitializeComponent();
            digitalSignalCtrl1.TriggerValueChanged +=new DigitalSignalCtrl.delTriggerValueChanged(digitalSignalCtrl1_TriggerValueChanged);
            
        }

        public event DigitalSignalCtrl.delTriggerValueChanged TriggerValueChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                triggerValueChanged += value;
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                triggerValueChanged -= value;
            }
        }
         

        private void digitalSignalCtrl1_TriggerValueChanged(int val)
        {
            if (triggerValueChanged != null)
                triggerValueChanged(val); 
        }
        private void digitalSignalCtrl1_DisplayRedDigit(bool value)
        {
            if (value == true)
                DispRedLineLab.Text = "1";
            else
                DispRedLineLab.Text = "0";
        }

        public string SetBitBoxText
        {
            get
            {
                return pickAndTranslateBox1.SetBitBoxText;
            }
            set
            {
                pickAndTranslateBox1.SetBitBoxText = value;
            }
        }
        public bool IsEmpty
        {
            get
            {
                return ((SetBitBoxText == "") && 
                        (this.pickAndTranslateBox1.p1box.Text == "") &&
                        (this.pickAndTranslateBox1.p2box.Text == "")
                        );
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.TriggerCheck = new CheckBox();
            this.MustTrueBox = new CheckBox();
            this.DispRedLineLab = new Label();
            this.digitalSignalCtrl1 = new DigitalSignalCtrl();
            this.pickAndTranslateBox1 = new PickAndTranslateBox();
            this.SuspendLayout();
            // 
            // TriggerCheck
            // 
            this.TriggerCheck.Location = new Point(466, 3);
            this.TriggerCheck.Name = "TriggerCheck";
            this.TriggerCheck.Size = new Size(60, 20);
            this.TriggerCheck.TabIndex = 1;
            this.TriggerCheck.Text = "Trig";
            // 
            // MustTrueBox
            // 
            this.MustTrueBox.Location = new Point(515, 3);
            this.MustTrueBox.Name = "MustTrueBox";
            this.MustTrueBox.Size = new Size(60, 20);
            this.MustTrueBox.TabIndex = 3;
            this.MustTrueBox.Text = "True";
            // 
            // DispRedLineLab
            // 
            this.DispRedLineLab.Location = new Point(978, 3);
            this.DispRedLineLab.Name = "DispRedLineLab";
            this.DispRedLineLab.Size = new Size(22, 20);
            this.DispRedLineLab.Text = "0";
            // 
            // digitalSignalCtrl1
            // 
            this.digitalSignalCtrl1.Location = new Point(581, 2);
            this.digitalSignalCtrl1.Name = "digitalSignalCtrl1";
            this.digitalSignalCtrl1.Size = new Size(391, 25);
            this.digitalSignalCtrl1.TabIndex = 2;
            this.digitalSignalCtrl1.DisplayRedDigit += new DigitalSignalCtrl.DisplayRedDigitDelegate(this.digitalSignalCtrl1_DisplayRedDigit);
            // 
            // pickAndTranslateBox1
            // 
            this.pickAndTranslateBox1.Location = new Point(3, 2);
            this.pickAndTranslateBox1.Name = "pickAndTranslateBox1";
            this.pickAndTranslateBox1.Size = new Size(460, 27);
            this.pickAndTranslateBox1.TabIndex = 8;
            // 
            // AnalisatorLine
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.pickAndTranslateBox1);
            this.Controls.Add(this.DispRedLineLab);
            this.Controls.Add(this.MustTrueBox);
            this.Controls.Add(this.digitalSignalCtrl1);
            this.Controls.Add(this.TriggerCheck);
            this.Name = "AnalisatorLine";
            this.Size = new Size(1000, 30);
            this.ResumeLayout(false);
        }

        #endregion
        private IContainer components;
        public CheckBox TriggerCheck;
        public CheckBox MustTrueBox;
        public DigitalSignalCtrl digitalSignalCtrl1;
        private Label DispRedLineLab;
        public PickAndTranslateBox pickAndTranslateBox1;
    }
}
