/*
 * Routes reads and writes of milling tool offset data to one of two backends, chosen on each call
 * by Direct.Config.HMIClientMode: ToolCompMillSerialize when it is true, and ToolCompMillDLL
 * otherwise. The data covers length and radius values in geometry and wear forms, a Q value and a
 * comment. Every method is a pass-through that forwards chIndex, offsetIndex and the value
 * argument unchanged and returns the backend's Int32 status as it is. Checking and reporting
 * failures is left to callers. Getters fill their ref parameter, and setters take the value as an
 * argument.
 */
using System;
using System.Runtime.InteropServices;


namespace AlnoTo.Direct.Channel
{
	/// <summary>
	/// 工具補正ライブラリを定義します。
	/// </summary>
    public class ToolCompMill
    {
        /// <summary>
        /// 工具補正量(長さ_形状)の値を取得します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正量(長さ_形状)の値</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 GetLGeom(Int32 chIndex, Int32 offsetIndex, ref double Value)
        {
            // The mode flag is read on every call, so changing Direct.Config.HMIClientMode
            // redirects the very next access without any re-initialisation here.
            if (Direct.Config.HMIClientMode == true)
            {
                // In client mode the request goes through the serialize backend; Value is passed
                // by ref so that backend's write lands in the caller's variable.
                return ToolCompMillSerialize.GetToolOffsetMill_LGeom(chIndex, offsetIndex, ref Value);
            }
            else
            {
                // Otherwise the DLL wrapper is used; both branches take the same argument order:
                // channel, offset number, value.
                return ToolCompMillDLL.GetToolOffsetMill_LGeom(chIndex, offsetIndex, ref Value);
            }
        }

        /// <summary>
        /// 工具補正量(長さ_形状)の値を設定します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正量(長さ_形状)の値</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 SetLGeom(Int32 chIndex, Int32 offsetIndex, double Value)
        {
            // Setters split the same way, and the status is whatever the selected backend returns,
            // without conversion.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.SetToolOffsetMill_LGeom(chIndex, offsetIndex, Value);
            }
            else
            {
                return ToolCompMillDLL.SetToolOffsetMill_LGeom(chIndex, offsetIndex, Value);
            }
        }

        /// <summary>
        /// 工具補正量(長さ_磨耗)の値を取得します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正量(長さ_磨耗)の値</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 GetLWear(Int32 chIndex, Int32 offsetIndex, ref double Value)
        {
            // Length wear uses the same routing; only the backend method differs from the geometry
            // getter.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.GetToolOffsetMill_LWear(chIndex, offsetIndex, ref Value);
            }
            else
            {
                return ToolCompMillDLL.GetToolOffsetMill_LWear(chIndex, offsetIndex, ref Value);
            }
        }

        /// <summary>
        /// 工具補正量(長さ_磨耗)の値を設定します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正量(長さ_磨耗)の値</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 SetLWear(Int32 chIndex, Int32 offsetIndex, double Value)
        {
            // Writes the length wear value to the backend picked by the current mode.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.SetToolOffsetMill_LWear(chIndex, offsetIndex, Value);
            }
            else
            {
                return ToolCompMillDLL.SetToolOffsetMill_LWear(chIndex, offsetIndex, Value);
            }
        }

        /// <summary>
        /// 工具補正量(半径_形状)の値を取得します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正量(半径_形状)の値</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 GetRGeom(Int32 chIndex, Int32 offsetIndex, ref double Value)
        {
            // Radius geometry is read the same way, through the ref Value of the selected backend.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.GetToolOffsetMill_RGeom(chIndex, offsetIndex, ref Value);
            }
            else
            {
                return ToolCompMillDLL.GetToolOffsetMill_RGeom(chIndex, offsetIndex, ref Value);
            }
        }

        /// <summary>
        /// 工具補正量(半径_形状)の値を設定します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正量(半径_形状)の値</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 SetRGeom(Int32 chIndex, Int32 offsetIndex, double Value)
        {
            // Same split as the other setters, so a mode change between a read and this write
            // sends the two calls to different backends.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.SetToolOffsetMill_RGeom(chIndex, offsetIndex, Value);
            }
            else
            {
                return ToolCompMillDLL.SetToolOffsetMill_RGeom(chIndex, offsetIndex, Value);
            }

        }

        /// <summary>
        /// 工具補正量(半径_磨耗)の値を取得します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正量(半径_磨耗)の値</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 GetRWear(Int32 chIndex, Int32 offsetIndex, ref double Value)
        {
            // Radius wear read; Value keeps its prior content unless the selected backend writes
            // it.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.GetToolOffsetMill_RWear(chIndex, offsetIndex, ref Value);
            }
            else
            {
                return ToolCompMillDLL.GetToolOffsetMill_RWear(chIndex, offsetIndex, ref Value);
            }
        }

        /// <summary>
        /// 工具補正量(半径_磨耗)の値を設定します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正量(半径_磨耗)の値</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 SetRWear(Int32 chIndex, Int32 offsetIndex, double Value)
        {
            // Radius wear write, forwarded unchanged to the chosen backend.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.SetToolOffsetMill_RWear(chIndex, offsetIndex, Value);
            }
            else
            {
                return ToolCompMillDLL.SetToolOffsetMill_RWear(chIndex, offsetIndex, Value);
            }
        }

        /// <summary>
        /// 工具補正番号(Q値)の値を取得します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正番号(Q値)の値</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 GetQValue(Int32 chIndex, Int32 offsetIndex, ref Int32 Value)
        {
            // Unlike the offset amounts, the Q value is an Int32, so the caller's variable must be
            // Int32 too.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.GetToolOffsetMill_QValue(chIndex, offsetIndex, ref Value);
            }
            else
            {
                return ToolCompMillDLL.GetToolOffsetMill_QValue(chIndex, offsetIndex, ref Value);
            }
        }

        /// <summary>
        /// 工具補正番号(Q値)の値を設定します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正番号(Q値)の値</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 SetQValue(Int32 chIndex, Int32 offsetIndex, Int32 Value)
        {
            // Forwards the Int32 Q value to the selected backend and returns its status.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.SetToolOffsetMill_QValue(chIndex, offsetIndex, Value);
            }
            else
            {
                return ToolCompMillDLL.SetToolOffsetMill_QValue(chIndex, offsetIndex, Value);
            }
        }

        /// <summary>
        /// 工具補正コメントを取得します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正コメント</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 GetComment(Int32 chIndex, Int32 offsetIndex, ref IntPtr Value)
        {
            // The comment comes back as a raw pointer, not a string; the caller has to turn it
            // into a managed string, and the encoding is decided by the backend.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.GetToolOffsetMill_Comment(chIndex, offsetIndex, ref Value);
            }
            else
            {
                return ToolCompMillDLL.GetToolOffsetMill_Comment(chIndex, offsetIndex, ref Value);
            }
        }

        /// <summary>
        /// 工具補正コメントを設定します。
        /// </summary>
        /// <param name="chIndex">チャネル番号。</param>
		/// <param name="offsetIndex">工具補正番号</param>
		/// <param name="Value">工具補正コメント</param>
		/// <returns>true：成功、false:失敗</returns>
		public static Int32 SetComment(Int32 chIndex, Int32 offsetIndex, [MarshalAs(UnmanagedType.LPWStr)] string Value)
        {
            // Each backend receives the same managed string object as passed in.
            if (Direct.Config.HMIClientMode == true)
            {
                return ToolCompMillSerialize.SetToolOffsetMill_Comment(chIndex, offsetIndex, Value);
            }
            else
            {
                return ToolCompMillDLL.SetToolOffsetMill_Comment(chIndex, offsetIndex, Value);
            }
        }
    }
}
