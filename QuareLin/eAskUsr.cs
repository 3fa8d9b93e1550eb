using System;

namespace QuareLin
{
	/// <summary>Questions and error messages still shown to the user during one symbol import or paste.</summary>
	[Flags]
	public enum eAskUsr
	{
		SymbExistOverwriteAsk = 0x001,
		Show_NCSymbPasteErr   = 0x002,
		Show_InvalidAddress   = 0x004,
		Show_InvalidBase      = 0x008,
		Show_InvalidRefOffs   = 0x010,
		Show_InvalidRefBit    = 0x020,
		Show_InvalidSymbName  = 0x040,
		Show_OverwriteErr     = 0x080,
		Show_NCSymbOwrErr     = 0x100,
		AllEnable             = 0x1FF
	}
}
