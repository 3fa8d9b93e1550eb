namespace MelbeDor.Elements
{
    /// <summary>
    /// base-class for the word operations on integers: result, 1st and 2nd operand
    /// </summary>
    public abstract class IntegerAddBase : AddBase
    {
        public IntegerAddBase(LadderDiagramCtrl par) : base(par)
        {
            fName.TypeEnable.Register = true;
            arg1.TypeEnable.Register = true;
            arg1.TypeEnable.Constant = true;
            arg2.TypeEnable.Register = true;
            arg2.TypeEnable.Constant = true;
        }
    }
}
