using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
{
    public interface IArg3 : IArg2
    {
        PlcArg SV2 { get; set; }
        UndoStack<string> Index2Stack { get; set; }
        string ElemIndex2nd { get; set; }
        void UndoElemIndex2nd();
        bool IsThisElemIndex2Ok(string s);
        string PhysicalIndex2 { get; }
    }
}
