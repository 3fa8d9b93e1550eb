namespace MelbeDor.Commands
{
	using MelbeDor.PlcInterpreter; 

	/// <summary>
	/// Klasse der REM-Message (send Error-Handling message), implementiert einen Blockkontakt
	/// </summary>
    public class RemCmd : MsgBase4ArgCmd
    {
        #region Konstruktor
        /// <summary>
        /// Create a MNEMONICs-command
        /// </summary>
        public RemCmd(bool iTail, PlcArg addr, PlcArg arg1, PlcArg arg2,PlcArg arg3, int nrLine)
            : base(iTail, addr, arg1, arg2,arg3, nrLine)
        {
            fDeltaSp = 0;
        }
        #endregion

        #region Other methods and properties
        public override void InterpreterCode(CommandArg ca)
        {
            CreateCode(ca, REMARK);
        }

        public override string MnemonicCommandName
        {
            get
            {
                return "REM";
            }
        }
        #endregion
    } // RemCmd
}
