/*
 * Fills the ladder editor's toolbar groups, each with one ToolBarIcon per ladder element type.
 * Each icon pairs an image with the element Type it stands for and a cursor value, and the first
 * icon added to a group also becomes that group's Icon. The rest of the form wiring works on
 * whichever ladder is active: it shows compile progress in the status bar, puts undo and redo
 * descriptions on their menu items, mirrors the current element label, and deletes the focused
 * selection. After a cut, the delete first works out which rows the clipboard held so that those
 * rows can be compacted afterwards.
 */
using System.Drawing;
using System.Windows.Forms;
using CalraDor;
			


using NCTlib;
using MelbeDor.Elements;
using MelbeDor.Icons;
using static MelbeDor.BaseLadderDiagramCtrl;

namespace MelbeDor
{
	public partial class PlcForm : CalraDor.TouchForm
	{ 

		#region CreateGroups
		/// <summary>
		/// Builds fixcompGroup from six icons, with CompareRelay first, so CompareRelay is also the
		/// group's face Icon. The fixcompGroup object and its iconList must already exist before
		/// this runs, or the first Add throws NullReferenceException. Nothing here clears iconList,
		/// so a second call would append a second copy of all six icons.
		/// </summary>
		private void CreateFixCompGroup()
		{
			// One local is reused for every icon, but each block assigns a new ToolBarIcon before
			// setting it. Without that new, every Add would put the same instance in the list, and
			// the last block's settings would show through all the entries.
			ToolBarIcon TempIco ;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.CprIcon;
			TempIco.Elem = typeof(CompareRelay);
            // The enum value is stored as a plain int, so whatever reads Cursor_type compares
            // numbers rather than enum members.
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			fixcompGroup.iconList.Add(TempIco);
			// The group's Icon and the list's first entry are the same object, so a later change
			// to one shows in the other.
			fixcompGroup.Icon = TempIco;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.CneIcon;
			TempIco.Elem = typeof(Cne);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			fixcompGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.CltIcon;
			TempIco.Elem = typeof(Clt);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			fixcompGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.CleIcon;
			TempIco.Elem = typeof(Cle);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			fixcompGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.CgtIcon;
			TempIco.Elem = typeof(Cgt);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			fixcompGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.CgeIcon;
			TempIco.Elem = typeof(Cge);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			fixcompGroup.iconList.Add(TempIco);
		}
		/// <summary>
		/// Builds floatcompGroup the same way as the fixed-compare group: six icons, with Fleq
		/// first and used as the group Icon. Add order sets the order of iconList.
		/// </summary>
		private void CreateFloatCompGroup()
		{
			ToolBarIcon TempIco ;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FleqIcon;
			TempIco.Elem = typeof(Fleq);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatcompGroup.iconList.Add(TempIco);
			floatcompGroup.Icon = TempIco;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FlneIcon;
			TempIco.Elem = typeof(Flne);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatcompGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FlltIcon;
			TempIco.Elem = typeof(Fllt);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatcompGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FlleIcon;
			TempIco.Elem = typeof(Flle);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatcompGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FlgtIcon;
			TempIco.Elem = typeof(Flgt);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatcompGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FlgeIcon;
			TempIco.Elem = typeof(Flge);
            TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatcompGroup.iconList.Add(TempIco);
		}
			// other group
		private void CreateTimGroup()
		{
			// This method names the enum as BaseLadderDiagramCtrl.cursorTypes, while other methods
			// use the short cursorTypes. The using static directive at the top makes both forms
			// name the same nested enum, so the stored values are the same.
			ToolBarIcon TempIco ;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.TmrIcon;
			TempIco.Elem = typeof(Tmr);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			timGroup.iconList.Add(TempIco);
			// Tmr is added first, so it is the face of timGroup. The counter types NewCnt and
			// NewCntR share this group with the timer types.
			timGroup.Icon = TempIco;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.TmdIcon;
			TempIco.Elem = typeof(Tmd);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			timGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.TpulseIcon;
			TempIco.Elem = typeof(Tpulse);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			timGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.NewCntIcon;
			TempIco.Elem = typeof(NewCnt);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			timGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.NewCntrIcon;
			TempIco.Elem = typeof(NewCntR);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			timGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.ShtrIcon;
			TempIco.Elem = typeof(Shtr);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			timGroup.iconList.Add(TempIco);
		}
		private void CreateMsgGroup()
		{
			// Builds msgGroup from six icons, with Msg first. The images and types come in pairs
			// here (MsgIcon with Msg, MsgfIcon with MsgFloat, and so on), so a row added here
			// needs both its image and its type set.
			ToolBarIcon TempIco ;
			
			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MsgIcon;
			TempIco.Elem = typeof(Msg);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			msgGroup.iconList.Add(TempIco);
			// Msg becomes the group's face Icon because its instance is both the first list entry
			// and the Icon.
			msgGroup.Icon = TempIco;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MsgfIcon;
			TempIco.Elem = typeof(MsgFloat);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			msgGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.AlrIcon;
			TempIco.Elem = typeof(Alr);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			msgGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.AlrfIcon;
			TempIco.Elem = typeof(Alrf);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			msgGroup.iconList.Add(TempIco);
				
			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.RemIcon;
			TempIco.Elem = typeof(Rem);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			msgGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.RemfIcon;
			TempIco.Elem = typeof(Remf);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			msgGroup.iconList.Add(TempIco);
		}
		private void CreateMovGroup()
		{
			// movGroup is the largest palette group in this code, with sixteen icons: Mov first,
			// then through to MWrite. FPMov sits in this group, not in floatGroup, so anything
			// that looks for an element by its group will find it here.
			ToolBarIcon TempIco ;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MovIcon;
			TempIco.Elem = typeof(Mov);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);
			movGroup.Icon = TempIco;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MvnIcon;
			TempIco.Elem = typeof(Mvn);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPMovIcon;
			TempIco.Elem = typeof(FPMov);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);
		
			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.AshlIcon;
			TempIco.Elem = typeof(Ashl);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.AshrIcon;
			TempIco.Elem = typeof(Ashr);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.ArtlIcon;
			TempIco.Elem = typeof(Artl);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.ArtrIcon;
			TempIco.Elem = typeof(Artr);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MacrIcon;
			// The image name and the type name differ in case here (MacrIcon with MacR); the
			// pairing is set only by these two lines.
			TempIco.Elem = typeof(MacR);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MacwIcon;
			TempIco.Elem = typeof(MacW);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.RegWIcon;
			TempIco.Elem = typeof(RegW);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MaxWIcon;
			TempIco.Elem = typeof(MaxW);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.SchWIcon;
			TempIco.Elem = typeof(SchW);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.ScpIcon;
			TempIco.Elem = typeof(Scp);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MoveCommandIcon;
			TempIco.Elem = typeof(MoveCommand);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MReadIcon;
			TempIco.Elem = typeof(MRead);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MWriteIcon;
			TempIco.Elem = typeof(MWrite);
			TempIco.Cursor_type = (int)BaseLadderDiagramCtrl.cursorTypes.YellowNameCursor;
			movGroup.iconList.Add(TempIco);

		}
		private void CreateAdbGroup()
		{
			// Builds adbGroup from fourteen icons, with NewAdd first. The group holds both the
			// New-prefixed types and the plain Add, Subtract, Multiply and Divide types as
			// separate entries, each with its own image.
			ToolBarIcon TempIco ;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.NewAddIcon;
			TempIco.Elem = typeof(NewAdd);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);
			adbGroup.Icon = TempIco;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.NewSubIcon;
			TempIco.Elem = typeof(NewSub);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.NewMulIcon;
			TempIco.Elem = typeof(NewMul);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.NewDivIcon;
			TempIco.Elem = typeof(NewDiv);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.AddIcon;
			TempIco.Elem = typeof(Add);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.SubtractIcon;
			TempIco.Elem = typeof(Subtract);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.MultiplyIcon;
			TempIco.Elem = typeof(Multiply);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.DivideIcon;
			TempIco.Elem = typeof(Divide);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.NegIcon;
			TempIco.Elem = typeof(Neg);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.NewAndIcon;
			TempIco.Elem = typeof(NewAnd);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.NewOrIcon;
			TempIco.Elem = typeof(NewOr);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.NewXorIcon;
			TempIco.Elem = typeof(NewXor);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.CMPIcon;
			// The Compare type uses the CMPIcon image. As elsewhere, the link between an image and
			// a type exists only in these assignments, not in any shared naming rule.
			TempIco.Elem = typeof(Compare);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.CmpxIcon;
			TempIco.Elem = typeof(Cmpx);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			adbGroup.iconList.Add(TempIco);
		}
		private void CreateFloatGroup()
		{
			// Builds floatGroup from fifteen icons, with FPAdd first and used as the group Icon.
			// FPCmp uses FPCompareIcon, and FPLog uses FPlogIcon, whose spelling differs, so
			// search by the exact names when editing.
			ToolBarIcon TempIco ;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPAddIcon;
			TempIco.Elem = typeof(FPAdd);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);
			floatGroup.Icon = TempIco;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPSubtractIcon;
			TempIco.Elem = typeof(FPSubtract);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPMultiplyIcon;
			TempIco.Elem = typeof(FPMultiply);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPDivideIcon;
			TempIco.Elem = typeof(FPDivide);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPCompareIcon;
			TempIco.Elem = typeof(FPCmp);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPPwrIcon;
			TempIco.Elem = typeof(FPPwr);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPSqrtIcon;
			TempIco.Elem = typeof(FPSqrt);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPSinIcon;
			TempIco.Elem = typeof(FPSin);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPCosIcon;
			TempIco.Elem = typeof(FPCos);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPTanIcon;
			TempIco.Elem = typeof(FPTan);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPAsinIcon;
			TempIco.Elem = typeof(FPAsin);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPAcosIcon;
			TempIco.Elem = typeof(FPAcos);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPAtanIcon;
			TempIco.Elem = typeof(FPAtan);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPExpIcon;
			TempIco.Elem = typeof(FPExp);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPlogIcon;
			TempIco.Elem = typeof(FPLog);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			floatGroup.iconList.Add(TempIco);
		}
		private void CreateConvertGroup()
		{
			// Builds convertGroup from six icons, with BIN first, followed by BCD, FPFlt, FPFix,
			// FPDeg and FPRad.
			ToolBarIcon TempIco ;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.BINIcon;
			TempIco.Elem = typeof(BIN);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			convertGroup.iconList.Add(TempIco);
			convertGroup.Icon = TempIco;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.BCDIcon;
			TempIco.Elem = typeof(BCD);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			convertGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPFltIcon;
			TempIco.Elem = typeof(FPFlt);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			convertGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPFixIcon;
			TempIco.Elem = typeof(FPFix);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			convertGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			// The image and type names are not parallel in this pair or the next (FPRad2DegIcon
			// goes with FPDeg, and FPDed2RadIcon goes with FPRad). Keep each pair together exactly
			// as written when reordering.
			TempIco.MyImage		=LadderImages.FPRad2DegIcon;
			TempIco.Elem = typeof(FPDeg);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			convertGroup.iconList.Add(TempIco);

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.FPDed2RadIcon;
			TempIco.Elem = typeof(FPRad);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			convertGroup.iconList.Add(TempIco);
		}


		private void CreateToolGroup()
		{
			// Builds toolGroup from two icons. Rot comes first and is the face Icon, and Custom
			// comes second.
			ToolBarIcon TempIco ;

			TempIco	= new ToolBarIcon();
			TempIco.MyImage		=LadderImages.RotIcon;
			TempIco.Elem = typeof(Rot);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			toolGroup.iconList.Add(TempIco);
			toolGroup.Icon = TempIco;

			// the icon whose click opens NewCustomBox (LadderDiagramCtrl.OnMouseDown); the boxes made join this group
			TempIco = new ToolBarIcon();
			TempIco.MyImage = LadderImages.CustomIcon;
			TempIco.Elem = typeof(Custom);
			// Custom is the only icon in this code whose cursor value comes from
			// ApplicationCF.TouchCursors rather than cursorTypes. Both values are cast to int into
			// the same field, so the reader of Cursor_type receives numbers from two different
			// enums.
			TempIco.Cursor_type = (int)ApplicationCF.TouchCursors.Custom;
			toolGroup.iconList.Add(TempIco);
		}
		/// <summary>
		/// Create the icons for the Sbs group
		/// </summary>
		private void CreateSbsGroup()
		{
			// Six icons, with SBS first and used as the group Icon, followed by SBN, RET, END, Jmp
			// and Jme, all using the yellow-name cursor.
			ToolBarIcon TempIco;

			TempIco = new ToolBarIcon();
			TempIco.MyImage     = LadderImages.SBSIcon;
			TempIco.Elem        = typeof(SBS);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			sbsGroup.iconList.Add(TempIco);
			sbsGroup.Icon = TempIco;

			TempIco = new ToolBarIcon();
			TempIco.MyImage     = LadderImages.SBNIcon;
			TempIco.Elem        = typeof(SBN);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			sbsGroup.iconList.Add(TempIco);

			TempIco = new ToolBarIcon();
			TempIco.MyImage     = LadderImages.RETIcon;
			TempIco.Elem        = typeof(RET);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			sbsGroup.iconList.Add(TempIco);

			TempIco = new ToolBarIcon();
			TempIco.MyImage     = LadderImages.EndIcon;
			TempIco.Elem        = typeof(END);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			sbsGroup.iconList.Add(TempIco);

			TempIco = new ToolBarIcon();
			TempIco.MyImage     = LadderImages.JmpIcon;
			TempIco.Elem        = typeof(Jmp);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			sbsGroup.iconList.Add(TempIco);

			TempIco = new ToolBarIcon();
			TempIco.MyImage     = LadderImages.JmeIcon;
			TempIco.Elem        = typeof(Jme);
			TempIco.Cursor_type = (int)cursorTypes.YellowNameCursor;
			sbsGroup.iconList.Add(TempIco);
		}
		#endregion CreateGroups



		/// <summary>
		/// Reads ActiveLadder on every access and stores nothing itself, so callers always get
		/// whichever ladder is active at that moment.
		/// </summary>
		public LadderDiagramCtrl TheLadderDiagram
		{
			get
			{
				return ActiveLadder;
			}
		}


		#region Change of MenuItems
		private void ldc_WaitCursorOff()
		{
			// Restores the normal cursor first, then shows the ready text. Refresh repaints the
			// status bar at once, so the text appears even if the UI thread stays busy and pending
			// paint messages are not handled yet.
			WaitCursorOff();
			myStatusBar.Text = PLC_Language.State_Ready;
			myStatusBar.Refresh();		
		}

		private void ldc_WaitCursorOn() 
		{
			// The compiling text is set and painted before the wait cursor turns on, so the
			// message is already visible when the wait begins.
			myStatusBar.Text = PLC_Language.State_Compiling+"...";
			myStatusBar.Refresh();		
			WaitCursorOn();	
		}

		private void ldc_CompileError(string err) 
		{
			// Each reported error is appended in arrival order. Nothing here clears errorList, so
			// errors from earlier compiles stay in the list until something else empties it.
			errorList.Add(err);
		}

		private void theUndoEngine_ShowUndoMessage(string msg)
		{
			// Builds the menu text from the description. For example, a msg of "Delete" gives
			// "Undo: Delete  (Ctrl+Z)", with two spaces before the shortcut. A null msg joins as
			// an empty string.
			miUndo.Text = "Undo: "+msg+"  (Ctrl+Z)";
		}

		private void theUndoEngine_ShowRedoMessage(string msg)
		{
			// Same format as the undo text, using the Ctrl+Y shortcut. For example, a msg of
			// "Paste" gives "Redo: Paste  (Ctrl+Y)".
			miRedo.Text = "Redo: "+msg + "  (Ctrl+Y)";
		}
		#endregion Change of MenuItems

		#region ViewPoint related functions
		/// <summary>
		/// Reads and writes miCurrElem.Text directly. There is no backing field, so the menu item's
		/// text is the only copy of the value.
		/// </summary>
		public string CurrentElemLab
		{
			get 
			{
				return miCurrElem.Text;
			}
			set 
			{
				miCurrElem.Text = value;
			}
		}
		#endregion ViewPoint related functions

		/// <summary>
		/// The public delete entry always passes false for usePrivateClipboard, so row bounds after
		/// a cut are read from the shared clipboard.
		/// </summary>
		public void DelButton_Command(bool AfterCut)
		{
			ExecuteDelete(AfterCut, false);
		}

		/// <summary>
		/// Deletes whatever ActiveLadder prepares for deletion. After a cut, it also compacts the
		/// rows that the cut elements occupied. The method returns without doing anything when
		/// nothing has yellow focus. u and l start at 0 and change only when the clipboard has
		/// elements.
		/// </summary>
		private void ExecuteDelete(bool AfterCut, bool usePrivateClipboard)
		{
			if (ActiveLadder.YellowFocused == null) return;
			int u=0;
			int l=0;
			// Any exception from either branch, including the plain delete, is caught here and
			// shown as the same "Cut error" message box, and execution continues.
			try
			{
				if (AfterCut)
				{ // keep tabs on area to
					// The first clipboard element seeds both bounds. The loop then widens u down
					// to the smallest row Y and l up to the largest. For example, elements on rows
					// 5, 3 and 7 give u = 3 and l = 7. Null entries are skipped inside the loop.
					if (ActiveLadder.getClipBoard(usePrivateClipboard).Length > 0) {
						u = ActiveLadder.getClipBoard(usePrivateClipboard)[0].myIndex.Y;
						l = ActiveLadder.getClipBoard(usePrivateClipboard)[0].myIndex.Y;
						foreach (LadderElement ladderE 	in ActiveLadder.getClipBoard(usePrivateClipboard))
						{
							if (ladderE != null)
							{
								if (u > ladderE.myIndex.Y)
									u = ladderE.myIndex.Y;
								if (l < ladderE.myIndex.Y)
									l = ladderE.myIndex.Y;
							}
						}
					}
					// C# evaluates arguments left to right, so PrepareDelete runs before
					// PrepareLast, and both run before DeleteItems gets their results.
					DeleteItems(ActiveLadder.PrepareDelete(), ActiveLadder.PrepareLast());
					// ClearEmptyPlace runs only when the clipboard holds elements, so the default
					// bounds of 0 and 0 are never passed for an empty clipboard. The clipboard is
					// read again here, after DeleteItems has run.
					if (ActiveLadder.getClipBoard(usePrivateClipboard).Length > 0)
						ActiveLadder.ClearEmptyPlace(u,l);
				}
				else {
					// Without a cut, the same prepared items are deleted, but no row range is
					// worked out and ClearEmptyPlace is not called.
					DeleteItems(ActiveLadder.PrepareDelete(), ActiveLadder.PrepareLast());
				}
			}
			catch
			{ VELRETORMessageBox.Show(this, "Cut error"); }
		}
	}
}
