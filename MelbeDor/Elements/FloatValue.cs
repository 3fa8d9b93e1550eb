/*
 * Base for float-valued elements whose InvalidateValue repaints and returns true only when
 * FltValue's text differs from Value; equal text, or an InvalidFloatValueException, returns false.
 */
namespace MelbeDor.Elements
{
	public abstract class FloatValue : FloatingPointFunction
	{
		public FloatValue(LadderDiagramCtrl par)
			: base(par)
		{
		}

		public override bool InvalidateValue()
		{
			bool retVal;
			try
			{
				if (FltValue.ToString() != this.Value)
				{
					Invalidate();
					retVal = true;
				}
				else
				{
					return false;
				}
			}
			catch (InvalidFloatValueException)
			{
				retVal = false;
			}
			return retVal;
		}
	}
}
