using System.Windows.Forms;
using NCTlib;
namespace CalraDor
{
	public partial class StyleForm : TouchForm
	{
		private enum eBBOXCmdSt : int
		{
			CmdEmpty = 0,
			CmdWait,
			CmdRun,
			CmdFinish,
			FNameErr = 254,
			BuffFull = 255,
		};

		private enum eSecurCmd: int
		{ ReadC = 0, WriteMast_R, WriteDist_R, WriteDKey_R,
		 WriteMast_D, WriteDist_D, WriteDKey_D, ReadR,
		 // the file commands that StyleForm.cs's status display names, numbered after the codes above
		 WriteOpt_F, WritePay_F, WriteMast_F, ReadOpt_F, ReadPay_F, ReadMast_F,
		 NONE = 0x7FFFFFFF  };

		public delegate void EventValueApplyDelegate(bool cancel);
		private delegate void ProcExitedDelegate();

	}
}
