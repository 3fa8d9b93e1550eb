using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
{
    public interface IArg4 : IArg3
    {
        PlcArg SV3 { get; set; }
        UndoStack<string> Index3Stack { get; set; }
        string ElemIndex3rd { get; set; }
        void UndoElemIndex3rd();
        bool IsThisElemIndex3Ok(string s);
        string PhysicalIndex3 { get; }
    }
}
