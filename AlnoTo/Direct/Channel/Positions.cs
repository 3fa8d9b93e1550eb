using System;

namespace AlnoTo.Direct.Channel
{
    /// <summary>
    /// Class that provides position and offset in channel, their axis and following actions
    /// </summary>
    public class Positions
    {
        /// <summary>
        /// Definition of structure that allows control and ordering axis of offset and position
        /// </summary>
        public struct tAxPosOffs
        {
            public Double iNullPoint;   /* Nulovy bod souradnice */
            public Double iLengthCorr;   /* Delkova korekce */
            public Double iRadiusCorr;   /* Polomerova korekce */
            public Double iAbsPosition;   /* Absolutni poloha */
            public Double iNullShift;   /* Posun vuci nule (nazev sporny, posun o hodnotu, ktera je zobrazovana vedle polohy) */
            /* U osy Paralle je obsazena delaka posunuti od start- koncovy bod */
            /* U osy AxClny je obsazen polomer bodu, kterym se posouva */

            public Double NullSet;   /* Nastaveni nuly na soure - na RTU kde se provadi posun, tak se nastavi NullSet = 0 */                                       
            /* aby se ma /PC nenastavilo NullSet s velikosti posunuti */

            public Double iEndPosition;   /* Koncova poloha posunuti od-do (doplneno - u os zdvojenych vytvorena) - nepouzivano? */

            public int Sizeof
            {
                get { return 56; }
            }
        };

        /// <summary>
        /// Calls GetOffsetsAndRemaind() through channels offsets core
        /// </summary>
        /// <param name="ax"></param>
        /// <param name="oAxisCoords"></param>
        /// <returns></returns>
        public static byte GetOffsetsAndRemaind(int ax, ref tAxPosOffs oAxisCoords)
        {
            if (Config.HMIClientMode)
                return PositionsSerialize.GetOffsetsAndRemaind(ax, ref oAxisCoords);
            else
                return PositionsDLL.GetOffsetsAndRemaind(ax, ref oAxisCoords);
        }
        
        /// <summary>
        /// Calls GetAxisProp() trough channels offsets core
        /// </summary>
        /// <param name="ch">Actual channel</param>
        /// <param name="Ax">Actual axis</param>
        /// <param name="p">Axis properties</param>
        public static void GetAxisProp(int ch, int Ax, ref int p)
        {
            if (Config.HMIClientMode)
                PositionsSerialize.GetAxisProp(ch, Ax, ref p);
            else
                PositionsDLL.GetAxisProp(ch, Ax, ref p);
        }
        
        /// <summary>
        /// Calls GetAxisNumber() trough channels offsets core
        /// </summary>
        /// <param name="ch">Number of channel</param>
        /// <returns> Returns length of axis </returns>
        public static int GetAxisNumber(int ch)
        {
            if (Config.HMIClientMode)
                return PositionsSerialize.GetAxisNumber(ch);
            else
                return PositionsDLL.GetAxisNumber(ch);
        }
        
        /// <summary>
        /// Calls GetAxisChange() trough channels offsets core
        /// </summary>
        /// <param name="ch"></param>
        /// <returns></returns>
        public static bool GetAxisChange(int ch)
        {
            if (Config.HMIClientMode)
                return PositionsSerialize.GetAxisChange(ch);
            else
                return PositionsDLL.GetAxisChange(ch);
        }

        /// <summary>
        /// Calls GetTouchPosition() trough channels offsets core
        /// </summary>
        /// <param name="ch">Number of channel</param>
        /// <param name="ax">Number of axis</param>
        /// <param name="dir">Direction</param>
        /// <param name="val">Value of actual position</param>
        /// <returns></returns>
        public static bool GetTouchPosition(int ch, int ax, ref bool dir, ref double val)
        {
            if (Config.HMIClientMode)
                return PositionsSerialize.GetTouchPosition(ch, ax, ref dir, ref val);
            else
                return PositionsDLL.GetTouchPosition(ch, ax, ref dir, ref val);
        }       

        /// <summary>
        /// Calls GetPolarAxisIndex() trough channels offsets core
        /// </summary>
        /// <param name="ch">Number of channel</param>
        /// <param name="ax1">Primary axis</param>
        /// <param name="ax2">Secondary axis</param>
        /// <returns></returns>
        public static byte GetPolarAxisIndex(int ch, ref int ax1, ref int ax2)
        {
            if (Config.HMIClientMode)
                return PositionsSerialize.GetPolarAxisIndex(ch, ref ax1, ref ax2);
            else
                return PositionsDLL.GetPolarAxisIndex(ch, ref ax1, ref ax2);
        }

        /// <summary>
        /// Calls GetCylindricalAxisIndex() trough channels offsets core
        /// </summary>
        /// <param name="ch">Number of channel</param>
        /// <param name="cylSize"></param>
        /// <param name="ax1">Primary axis</param>
        /// <param name="ax2">Secondary axis</param>
        /// <returns></returns>
        public static byte GetCylindricalAxisIndex(int ch, ref double cylSize, ref int ax1, ref int ax2)
        {
            if (Config.HMIClientMode)
                return PositionsSerialize.GetCylindricalAxisIndex(ch, ref cylSize, ref ax1, ref ax2);
            else
                return PositionsDLL.GetCylindricalAxisIndex(ch, ref cylSize, ref ax1, ref ax2);
        }
        
        /// <summary>
        /// Calls GetBasicRotationInfo() trough channels offsets core
        /// </summary>
        /// <param name="ch">Number of channel</param>
        /// <param name="rotVal">Value of rotation</param>
        /// <param name="ax1">Primary axis</param>
        /// <param name="ax2">Secondary axis</param>
        /// <returns></returns>
        public static bool GetBasicRotationInfo(int ch, ref double rotVal, ref int ax1, ref int ax2)
        {
            if (Config.HMIClientMode)
                return PositionsSerialize.GetBasicRotationInfo(ch, ref rotVal, ref ax1, ref ax2);
            else
                return PositionsDLL.GetBasicRotationInfo(ch, ref rotVal, ref ax1, ref ax2);
        }
    }
}
