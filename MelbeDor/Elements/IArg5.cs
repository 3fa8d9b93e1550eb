/*
 * Extends IArg4 with a fourth element index: its text, a string undo stack with an undo call, a
 * validity check and a read-only physical form.
 */
using MelbeDor;
using MelbeDor.PlcInterpreter;
using MelbeDor.Elements;
using System.Windows.Forms;
using MelbeDor.Undo;

namespace MelbeDor.Elements
{
    public interface IArg5 : IArg4
    {
        PlcArg SV4 { get; set; }
        UndoStack<string> Index4Stack { get; set; }
        string ElemIndex4th { get; set; }
        void UndoElemIndex4th();
        bool IsThisElemIndex4Ok(string s);
        string PhysicalIndex4 { get; }
    }
}
