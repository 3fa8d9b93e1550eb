using System.Drawing;
using System.IO;
using MelbeDor.PlcInterpreter;
using MelbeDor.Undo;

namespace MelbeDor.Elements
{
    /// <summary>
    /// Second argument (SV) of an element, kept by AbstractArg2 and handed on by the FeetNArgM elements.
    /// </summary>
    public interface IArg2
    {
        PlcArg SV { get; set; }
        UndoStack<string> IndexStack { get; set; }
        string ElemIndex { get; set; }
        void UndoElemIndex();
        bool IsThisElemIndexOk(string s);
        string PhysicalIndex { get; }
        bool Compare(LadderElement le);
        void OnDoubleClick();
        void Save(BinaryWriter bw);
        void Open(BinaryReader br);
        void DrawIndex(Graphics g, Point current);
    }
}
