/*
 * Base for floating-point ladder functions. fName takes a register with an indirect modifier, and
 * SV takes a register or double constant but not an integer constant. Values are drawn as doubles,
 * and physical names get their double value appended.
 */
using System;
using MelbeDor;
using MelbeDor.Commands;
using MelbeDor.PlcInterpreter;
using System.Drawing;

namespace MelbeDor.Elements
{
    public abstract class FloatingPointFunction : InsertDrainF1A2
    {
        public FloatingPointFunction(LadderDiagramCtrl par)
            : base(par)
        {
            fName.TypeEnable.Register = true;
            fName.ModifierEnable.Indirect = true;
            SV.TypeEnable.Register = true;
            SV.TypeEnable.DoubleConstant = true;
            SV.TypeEnable.Constant = false;
        }

        protected override void DrawValue(Graphics g, Point current)
        {
            DrawDoubleValue(g, current);
        }

        protected override string GetValueFromPhysicalName(string fPhysicalName, bool FloatPossible)
        {
            // Without FloatPossible, the base formatting is used unchanged.
            if (FloatPossible == false) return base.GetValueFromPhysicalName(fPhysicalName, FloatPossible);
            string[] result;
            // The text before the first '.' is parsed as an integer reference and looked up with
            // PhysNameToDoubleValue. For example, "100" becomes "100 = 3.5" if that value is 3.5.
            // If the parse or lookup throws, the name is returned unchanged.
            result = fPhysicalName.Split('.');
            string RefnummerStr = result[0];
            try
            {
                int Refnummer = Convert.ToInt32(RefnummerStr);
                double mem = PhysNameToDoubleValue(Refnummer);
                fPhysicalName = fPhysicalName + " = " + mem.ToString();
            }
            catch { }
            return fPhysicalName;
        }
        
    }
}
