/*
 * Turns an ALRF element's address and three arguments into interpreter code. It reuses the
 * four-argument message base and only supplies the ALRF code and its mnemonic.
 */
using System;
using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;

namespace MelbeDor
{
	public class AlrfCmd : MsgBase4ArgCmd
    {
		public AlrfCmd(bool iTail, PlcArg addr, 
			PlcArg arg1, PlcArg arg2, PlcArg arg3, int nrLine)
			: base(iTail, addr, arg1, arg2, arg3, nrLine)
		{
			fDeltaSp = 0;
		}
        /// <summary>
        /// יוצר קוד להצגת הפקודה
        /// </summary>
        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, ALRF);
        }

		public override String MnemonicCommandName {
			get { return "ALRF"; }
		}
    }
}
