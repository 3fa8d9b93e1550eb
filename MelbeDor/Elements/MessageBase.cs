/*
 * Base for message elements. It enables constant, register and register-plus-offset input on all
 * four arguments (fName, SV, SV2, SV3). It also turns off value drawing and value invalidation for
 * the element.
 */
namespace MelbeDor.Elements
{
	using System.Drawing;
    
    /// <summary>
    /// Oberklasse fuer Definitionen fuer Messages
    /// </summary>
    public abstract class MessageBase : InsertDrainF1A4
    {
        #region Konstruktor
        public MessageBase(LadderDiagramCtrl par) : base(par)
        {
            fName.TypeEnable.Constant               = true;
			fName.TypeEnable.Register               = true;
			fName.TypeEnable.RegisterAndOffset      = true;

			SV.TypeEnable.Constant                  = true;
			SV.TypeEnable.Register                  = true;
			SV.TypeEnable.RegisterAndOffset         = true;

			SV2.TypeEnable.Constant                 = true;
			SV2.TypeEnable.Register                 = true;
			SV2.TypeEnable.RegisterAndOffset        = true;
		
            SV3.TypeEnable.Constant                 = true;
			SV3.TypeEnable.Register                 = true;
			SV3.TypeEnable.RegisterAndOffset        = true;
        }
        #endregion

        /// <summary>
        /// Draws nothing, so no value appears on these elements.
        /// </summary>
        protected override void DrawValue(Graphics g, Point current)
        {
        }

        /// <summary>
        /// Returns false for any state of the element.
        /// </summary>
        public override bool InvalidateValue()
        {
            return false;
        }

    } // MessageBase
}
