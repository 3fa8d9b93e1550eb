/*
 * Defines a right-hand command flagged as Kamu. Its Merge absorbs an immediately following "AND
 * LD" by returning itself, and returns null for anything else.
 */
using MelbeDor.Elements;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Commands
{
	public class KamuCmd : PlcCommand
	{
		public KamuCmd(int nrLine)
			: base(nrLine)
		{
		}

		public override bool IsKamu
		{
			get { return true; }
		}

        public override bool IsRightHandCommand
        {
            get { return true; }
        }

		public override PlcCommand Merge(PlcCommand newLine)
		{
			//Hack for reducing compiled result
			if (newLine.MnemonicCommandName == "AND LD")
				return this;
			return null;
		}
	}
}
