using System.IO;
using System.Windows.Forms;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;
using MelbeDor.Commands;
using MelbeDor.Elements;

namespace MelbeDor
{
	/// <summary>
	/// Summary description for TailForOptTailRel.
	/// </summary>
	public class TailForOptTailRel : TailF1A4
	{
        public TailForOptTailRel(LadderElement iParent)
            : base(iParent)
		{
		}
        public TailForOptTailRel(LadderElement iParent, bool iValue)
            : base(iParent, iValue)
		{
		}

		public override void Open(BinaryReader br)
		{
			if(Parent.FileVersion > 12) // Since this the first version on which 
						   // there is a correct neighbour handling
			{
				fValue = br.ReadBoolean();
			}
			else
			{
				fValue = true;  //Default in older versions
			}
            if (fValue)
            {
                Parent.NeighBourEnabled[(int)LadderElement.Direction.Right] = true;
            }
            else
            {
                Parent.NeighBourEnabled[(int)LadderElement.Direction.Right] = false;
            }
        }


        public override TailF1A4 Clone(LadderElement iCloneParent)
        {
            return new TailForOptTailRel(iCloneParent, fValue);
        }

	}
}
