using AlnoTo.Direct;


namespace AlnoTo.Direct.Channel
{
    /// <summary>
    /// Pouzito pouze v Control systemu
    /// </summary>
    public class ActiveToolComp
    {
        #region Length Compensation
        /// <summary>
        /// NCLib: RefreshG37Cell
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="cell"></param>
        /// <returns></returns>
        public static int SetLengthCorrCell(int ch, int cell)
        {
            if (Config.HMIClientMode) return ActiveToolCompSerialize.SetLengthCorrCell(ch, cell);
            return ActiveToolCompDLL.SetLengthCorrCell(ch, cell);
        }

        /// <summary>
        /// NCLib: SetToolOffsetX
        /// G51 axis val
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="ax"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static int GetLengthValue(int ch, int ax, ref double val)
        {
            if (Config.HMIClientMode) return ActiveToolCompSerialize.GetLengthValue(ch, ax,ref val);
            return ActiveToolCompDLL.GetLengthValue(ch, ax, ref val);
        }

        /// <summary>
        /// NCLib: SetToolOffsetX
        /// G51 axis val
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="ax"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static int SetLengthValue(int ch, int ax, double val)
        {
            if (Config.HMIClientMode) return ActiveToolCompSerialize.SetLengthValue(ch, ax, val);
            return ActiveToolCompDLL.SetLengthValue(ch, ax, val);
        }

        /// <summary>
        /// NCLib: none
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="ax"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static byte GetLengthIndex(int ch, int ax, ref int val)
        {
            if (Config.HMIClientMode) return ActiveToolCompSerialize.GetLengthIndex(ch, ax, ref val);
            return ActiveToolCompDLL.GetLengthIndex(ch, ax, ref val);
        }

        /// <summary>
        /// NCLib: SetToolCorrBC
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="ax"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static byte SetLengthIndex(int ch, int ax, int val)
        {
            if (Config.HMIClientMode) return ActiveToolCompSerialize.SetLengthIndex(ch, ax, val);
            return ActiveToolCompDLL.SetLengthIndex(ch, ax, val);
        }
        /// <summary>
        /// NCLib: ToolIndex
        /// </summary>
        /// <param name="ch"></param>
        /// <param name="tn"></param>
        /// <param name="li"></param>
        /// <returns></returns>
        public static byte GetToolIndex(int ch, ref int tn, ref int li)
        {
            if (Config.HMIClientMode) return ActiveToolCompSerialize.GetToolIndex(ch, ref tn, ref li);
            return ActiveToolCompDLL.GetToolIndex(ch, ref tn, ref li);
        }

        public static byte SetToolIndex(int ch, int tn, int li)
        {
            if (Config.HMIClientMode) return ActiveToolCompSerialize.SetToolIndex(ch, tn, li);
            return ActiveToolCompDLL.SetToolIndex(ch, tn, li);
        }
        /// <summary>
        /// NCLib: SetWorkShiftTrans , SetWorkShiftRot, SetWorkShiftScale
        /// </summary>
        /// <param name="shift"></param>
        /// <param name="phax"></param>
        /// <param name="val"></param>
        /// <returns></returns>
        public static byte SetWorkShiftSet(bool shift, int phax, double val)
        {
            if (Config.HMIClientMode) return ActiveToolCompSerialize.SetWorkShiftSet(shift, phax, val);
            return ActiveToolCompDLL.SetWorkShiftSet(shift, phax, val);
        }
        #endregion

        #region Correction
        public static int RefreshWorkOffsAndToolComp(int iCh , bool iWorkOffs, bool iToolComp) {
            if (Config.HMIClientMode) return -1;
            return ActiveToolCompDLL.RefreshWorkOffsAndToolComp(iCh, iWorkOffs, iToolComp);
        }
        #endregion




    }

}
