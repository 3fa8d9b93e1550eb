/*
 * Builds interpreter code for the ALR command from an address and three arguments through the
 * four-argument message base. Unlike ALRF, it also accepts a register plus offset in the second
 * argument.
 */
using System;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public class AlrCmd : MsgBase4ArgCmd
    {
		public AlrCmd(bool iTail, PlcArg addr, 
			PlcArg arg1, PlcArg arg2, PlcArg arg3, int nrLine)
			: base(iTail, addr, arg1, arg2, arg3, nrLine)
		{
			this.Arg2.TypeEnable.RegisterAndOffset = true;
			fDeltaSp = 0;
		}
        /// <summary>
        /// יוצר קוד להצגת הפקודה
        /// </summary>
        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, ALR);
        }

		public override String MnemonicCommandName {
			get { return "ALR"; }
		}
    }
}
