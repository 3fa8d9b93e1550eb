using System;
using System.Windows.Forms;

namespace QuareLin
{
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.Run(new PCForm(args));
		}
	}
}
