/*
 * Base for elements whose two operands take registers or double constants but not plain constants,
 * with a register result that may be indirect. Values are drawn as doubles. When a float is
 * possible, a converted double is appended to the physical name.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using MelbeDor.Undo;
using MelbeDor.PlcInterpreter;

namespace MelbeDor.Elements
{
	/// <summary>
	/// Summary description for FPAddBase.
	/// </summary>
	public abstract class FPAddBase: InsertDrainF1A3
	{
		public FPAddBase(LadderDiagramCtrl par) : base(par)
		{
			fName.TypeEnable.Register = true;
			SV.TypeEnable.Register = true;
			SV2.TypeEnable.Register = true;
			SV.TypeEnable.DoubleConstant = true;
			SV2.TypeEnable.DoubleConstant = true;
			SV.TypeEnable.Constant = false;
			SV2.TypeEnable.Constant = false;
            fName.ModifierEnable.Indirect = true; 
		}

		protected override void DrawValue(Graphics g, Point current) 
		{
			DrawDoubleValue(g, current);
		}

		protected override string GetValueFromPhysicalName(string fPhysicalName,bool FloatPossible) 
		{
			if(!FloatPossible)
                return base.GetValueFromPhysicalName(fPhysicalName, FloatPossible);
			// Converting to double value
			string st = fPhysicalName.Split('.') [0];
			double d;
			try
			{
				d = PhysNameToDoubleValue(Convert.ToInt32(st));
				fPhysicalName = fPhysicalName + " = " + d.ToString() ;
			}
			catch
			{
			}
			return fPhysicalName;
		}
	}
}
