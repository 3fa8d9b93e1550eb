/*
 * Exposes the total-life table as static getters. Each forwards to SumLifeTableSerialize when
 * Config.HMIClientMode is true and to SumLifeTableDLL otherwise, calling the backend's
 * getTotalLife_ method of the same suffix. Row-based getters take an index i.
 */
using System;

namespace AlnoTo.Direct.ToolManagement
{
    public class SumLifeTable
    {
        /// <summary>
        /// Reads the number of used rows, which callers can use to bound the index i of the other
        /// getters.
        /// </summary>
        public static Int32 get_NumbUsedRow()
        {
            if (Config.HMIClientMode)
                return SumLifeTableSerialize.getTotalLife_NumbUsedRow();
            else
                return SumLifeTableDLL.getTotalLife_NumbUsedRow();
        }

        public static Int32 get_ToolTypeNumb(Int32 i)
        {
            if (Config.HMIClientMode)
                return SumLifeTableSerialize.getTotalLife_ToolTypeNumb(i);
            else
                return SumLifeTableDLL.getTotalLife_ToolTypeNumb(i);
        }

        public static Int32 get_NumbOfTools(Int32 i)
        {
            if (Config.HMIClientMode)
                return SumLifeTableSerialize.getTotalLife_NumbOfTools(i);
            else
                return SumLifeTableDLL.getTotalLife_NumbOfTools(i);
        }

        /// <summary>
        /// The 64-bit value comes back through oValue, and the Int32 return is a separate result.
        /// get_LifeMax and get_LifeNotice work the same way.
        /// </summary>
        public static Int32 get_LifeCount(Int32 i, ref Int64 oValue)
        {
            if (Config.HMIClientMode)
                return SumLifeTableSerialize.getTotalLife_LifeCount(i, ref oValue);
            else
                return SumLifeTableDLL.getTotalLife_LifeCount(i, ref oValue);
        }

        public static Int32 get_LifeMax(Int32 i, ref Int64 oValue)
        {
            if (Config.HMIClientMode)
                return SumLifeTableSerialize.getTotalLife_LifeMax(i, ref oValue);
            else
                return SumLifeTableDLL.getTotalLife_LifeMax(i, ref oValue);
        }

        public static Int32 get_LifeNotice(Int32 i, ref Int64 oValue)
        {
            if (Config.HMIClientMode)
                return SumLifeTableSerialize.getTotalLife_LifeNotice(i, ref oValue);
            else
                return SumLifeTableDLL.getTotalLife_LifeNotice(i, ref oValue);
        }

        /// <summary>
        /// Unlike the count, max and notice getters, the state is the Int32 return value itself,
        /// with no ref output.
        /// </summary>
        public static Int32 get_LifeState(Int32 i)
        {
            if (Config.HMIClientMode)
                return SumLifeTableSerialize.getTotalLife_LifeState(i);
            else
                return SumLifeTableDLL.getTotalLife_LifeState(i);
        }
    }
}
