/*
 * Turns the address of an OUT element into interpreter code. The constructor lets the address be a
 * bit taken from a register, and InterpreterCode picks a numeric code from the address's type and
 * modifier. Auto addresses go straight into CommandArg.Save with code 64 and the auto argument,
 * with every other operand slot set to zero or None. All other addresses go through CreateCode
 * with a code chosen from 61, 62 or 63.
 */
using MelbeDor.PlcInterpreter;


namespace MelbeDor.Commands
{
	public class OutCmd : OutTypeCommands
	{
		
		/// <summary>
		/// The first base argument is the tail flag that SBNCmd passes through; OUT always passes
		/// false.
		/// </summary>
		public OutCmd(PlcArg addr,int nrLine)
            : base(false, addr, nrLine)
		{

            fStringAddress.TypeEnable.BitFromRegister = true;
		}

        public override void InterpreterCode(CommandArg ca)
		{
            // tip stays 0 when the address is neither BitAndOffset nor has a None or DirectQuery
            // modifier, because the switch has no default.
            int tip = 0;
            if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.Auto))
            {
                ca.Save(64,
                    fStringAddress.AutoArg, 0, 0,
                    PlcArg.PlcArgTypeEnum.None,
                    PlcArg.PlcArgModifierEnum.None, 0, 0, 0,
                    PlcArg.PlcArgTypeEnum.None,
                    PlcArg.PlcArgModifierEnum.None, 0, 0, 0,
                    PlcArg.PlcArgTypeEnum.None,
                    PlcArg.PlcArgModifierEnum.None, 0,
                    false,
                    0,
                    0,0,
                    0, 0, 0, 0, 0,
                    0, PlcArg.PlcArgTypeEnum.None,
                    PlcArg.PlcArgModifierEnum.None,
                    0, 0.0, 0, 0, 0,
                    PlcArg.PlcArgTypeEnum.None,
                    PlcArg.PlcArgModifierEnum.None,
                    0, 0.0, false);
            }
            else
            {
                // BitAndOffset takes priority over the modifier, so such an address gets 63
                // whatever its modifier is.
                if (fStringAddress.IsType(PlcArg.PlcArgTypeEnum.BitAndOffset) == true)
                {
                    tip = 63;
                }
                else
                {
                    switch (fStringAddress.PlcArgModifier)
                    {
                        case PlcArg.PlcArgModifierEnum.None:
                            tip = 61;
                            break;

                        case PlcArg.PlcArgModifierEnum.DirectQuery:
                            tip = 62;
                            break;
                    }
                }
            // Only the non-Auto branch reaches CreateCode, because the Auto branch has already
            // written its code with Save.
            CreateCode(ca, tip);
            }
		}
    
        public override string MnemonicCommandName
        {
            get{ return "OUT";}
        }
    }
}
