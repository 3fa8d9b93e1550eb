/*
 * Routes every pattern-table call to PatternTableSerialize when Config.HMIClientMode is true and
 * to PatternTableDLL otherwise, passing arguments, ref outputs and return values through
 * unchanged. The flag is read on each call, so a mode change takes effect on the very next call
 * with no reinitialisation. Both backends therefore have to offer the same signatures for every
 * member here.
 */
namespace AlnoTo.Direct.ToolManagement
{
    public class PatternTable
    {
        /// <summary>
        /// The five ref outputs go by reference to the chosen backend, so whatever it writes
        /// reaches the caller, and the int result is the backend's own.
        /// </summary>
        public static int getPattern_all(int i, ref byte oLeftSize, ref byte oRightSize, ref byte oUpperSize, ref byte oLowerSize, ref byte oFigureType)
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.getPattern_all(i, ref oLeftSize, ref oRightSize, ref oUpperSize, ref oLowerSize, ref oFigureType);
            else
                return PatternTableDLL.getPattern_all(i, ref oLeftSize, ref oRightSize, ref oUpperSize, ref oLowerSize, ref oFigureType);
        }
        /// <summary>
        /// Returns sbyte, while setPattern_Left takes a byte; any conversion between the two
        /// happens in the backend, not here.
        /// </summary>
        public static sbyte getPattern_Left(int i)
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.getPattern_Left(i);
            else
                return PatternTableDLL.getPattern_Left(i);
        }
        public static sbyte getPattern_Right(int i)
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.getPattern_Right(i);
            else
                return PatternTableDLL.getPattern_Right(i);
        }
        /// <summary>
        /// UseMutex defaults to true and is forwarded as given to either backend; the same holds
        /// for each single-field setter below.
        /// </summary>
        public static int setPattern_all(int i, byte iLeftSize, byte iRightSize, byte iUpperSize, byte iLowerSize, byte iFigureType, bool UseMutex = true)
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.setPattern_all(i, iLeftSize, iRightSize, iUpperSize, iLowerSize, iFigureType, UseMutex);
            else
                return PatternTableDLL.setPattern_all(i, iLeftSize, iRightSize, iUpperSize, iLowerSize, iFigureType, UseMutex);
        }
        public static int setPattern_Left(int i, byte iLeftSize, bool UseMutex = true)
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.setPattern_Left(i, iLeftSize, UseMutex);
            else
                return PatternTableDLL.setPattern_Left(i, iLeftSize, UseMutex);
        }
        public static int setPattern_Right(int i, byte iRightSize, bool UseMutex = true)
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.setPattern_Right(i, iRightSize, UseMutex);
            else
                return PatternTableDLL.setPattern_Right(i, iRightSize, UseMutex);
        }
        public static int setPattern_Upper(int i, byte iUpperSize, bool UseMutex = true)
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.setPattern_Upper(i, iUpperSize, UseMutex);
            else
                return PatternTableDLL.setPattern_Upper(i, iUpperSize, UseMutex);
        }
        public static int setPattern_Lower(int i, byte iLowerSize, bool UseMutex = true)
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.setPattern_Lower(i, iLowerSize, UseMutex);
            else
                return PatternTableDLL.setPattern_Lower(i, iLowerSize, UseMutex);
        }
        public static int setPattern_Figure(int i, byte iFigure, bool UseMutex = true)
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.setPattern_Figure(i, iFigure, UseMutex);
            else
                return PatternTableDLL.setPattern_Figure(i, iFigure, UseMutex);
        }
        /// <summary>
        /// Takes no arguments; the count comes from whichever backend the mode selects.
        /// </summary>
        public static int getPattern_TableLength()
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.getPattern_TableLength();
            else
                return PatternTableDLL.getPattern_TableLength();
        }
        /// <summary>
        /// Unlike the other setters, this one has no UseMutex parameter, so callers cannot choose
        /// it here.
        /// </summary>
        public static int setPattern_InitTable()
        {
            if (Config.HMIClientMode)
                return PatternTableSerialize.setPattern_InitTable();
            else
                return PatternTableDLL.setPattern_InitTable();
        }
        /// <summary>
        /// 現在使用中のカートリッジの種別を取得します。
        /// </summary>
        public static byte getMatrixCartridgeUsed()
        {
            // Routed by Config.HMIClientMode like every other member; the byte comes unchanged
            // from the selected backend.
            if (Config.HMIClientMode)
                return PatternTableSerialize.getMatrixCartridgeUsed();
            else
                return PatternTableDLL.getMatrixCartridgeUsed();
        }
    }
}
