using System;
using System.Windows.Forms;
using AlnoTo;
using AlnoTo.PLC;
using NCTlib;


using System.ComponentModel;


namespace MelbeDor
{
	public class SymbolicSetView : MelbeDor.SymbolicListView
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private ColumnHeader h7 = new ColumnHeader();
		private ColumnHeader h8 = new ColumnHeader();
		private ColumnHeader h9 = new ColumnHeader();
		private ColumnHeader h10 = new ColumnHeader();
		private ColumnHeader h11 = new ColumnHeader();




		public SymbolicSetView() : base()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			h7.Text="Bit";
			h8.Text="Float";
			h9.Text="Int";
			h10.Text="Uint";
			h11.Text="Hex";
			h7.Width=60;
			h8.Width=60;
			h9.Width=60;
			h10.Width=60;
			h11.Width=60;

			Columns.Insert(1,h7);
			Columns.Insert(2,h8);
			Columns.Insert(3,h9);
			Columns.Insert(4,h10);
			Columns.Insert(5,h11);
			this.ContextMenu=null;

		}
		public void SetAnotherValue()
		{
			if (Items.Count > 0)
			{
				this.SuspendLayout();
				for(int i = 0; i < Items.Count; i++)
				{
					string[] ss = StringExtract(i);
					if(this.Items[i].SubItems[1].Text != ss[0])
						this.Items[i].SubItems[1].Text = ss[0]; //access this item to set the value
					if(Items[i].SubItems[2].Text != ss[1])
						Items[i].SubItems[2].Text = ss[1]; //access this item to set the value
					if(Items[i].SubItems[3].Text != ss[2])
						Items[i].SubItems[3].Text = ss[2]; //access this item to set the value
					if(this.Items[i].SubItems[4].Text != ss[3])
						this.Items[i].SubItems[4].Text = ss[3]; //access this item to set the value
					if(this.Items[i].SubItems[5].Text != ss[4])
						this.Items[i].SubItems[5].Text = ss[4]; //access this item to set the value

				}
				this.ResumeLayout();
			}
		}

		public string[] StringExtract(int i)
		{
			string[] str = new string[5];

			try
			{
				string foo = this.Items[i].SubItems[6].Text;
				String[] s0 = foo.Split('.');
				if(s0.Length>0 && s0[0].Length>0 &&  s0[0][0]>='0' && s0[0][0]<='9')
				{
					int n = Convert.ToInt32(s0[0]);
					int val = PLCStates.PlcMemory[n];

					if(s0.Length>1)
					{
						NCTlib.CMath.IntBits ibits = new CMath.IntBits(0);
						ibits.IntNumber = val;
						int bit = Convert.ToInt32(s0[1]);
						str[0] = ibits[bit].ToString();
						str[1] = "";
						str[2] = "";
						str[3] = "";
						str[4] = "";
					}
					else
					{
						str[0]="";
						if(n < Config.NumberPlcMemSize)
							if(n+1>Config.NumberPlcMemSize-1 || n+1<0)
							{
								str[1]="err";
							}
							else
							{
								int valH = PLCStates.PlcMemory[n+1];
								FloatConverter fcf = new FloatConverter(val, valH);
								str[1] = fcf.dVal.ToString().Replace(",",".");
							}
						else
							str[1]="";
						str[2] = val.ToString();
						str[3] = (unchecked((UInt32)val)).ToString();
						str[4] = String.Format("{0:X}",val);
						
					}
				}
			}
			catch (Exception e)
			{
				string message = e.Message;
				str[0]="err";

				str[1]="err";
				str[2]="err";
				str[3]="err";
				str[4]="err";
			}
			return str;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion

		public override bool SetFilter(ref PlcSymb.tPlcSymb PlcSymb)
		{
			return base.SetFilter(ref PlcSymb);
		}
	}
}
