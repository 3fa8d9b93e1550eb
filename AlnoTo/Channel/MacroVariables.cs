/*
 * Exposes macro variables of three kinds as static objects whose indexers read and write through
 * native calls in Direct.Channel.MacroVariables. The 33 kind is keyed by index, level and channel,
 * and the 100 and 500 kinds by index and channel. Each kind groups three accessor objects, one
 * each for the value, the null flag and the comment, so a caller writes, for example,
 * MacroVariables.Variable100.Value[5, 0] = 1.5. The accessor objects keep no data of their own:
 * every get or set goes straight to the native layer. A failed native call never throws; it passes
 * a tagged message with the indices to Messages.SetMsgFromCSharp.
 */
using System;
using System.Runtime.InteropServices;
using AlnoTo.Direct.Common;

namespace AlnoTo.Channel
{
	/// <summary>
	///マクロ自変数を取得・設定するクラス群を定義します。
	/// </summary>
	public class MacroVariables
    {
        /// <summary>
        /// マクロ自変数33にアクセスするためのフィールド。
        /// </summary>
        public static CVariable33 Variable33 = new CVariable33();

        /// <summary>
        /// マクロ自変数100にアクセスするためのフィールド。
        /// </summary>
        public static CVariable100 Variable100 = new CVariable100();

        /// <summary>
        /// マクロ自変数500にアクセスするためのフィールド。
        /// </summary>
        public static CVariable500 Variable500 = new CVariable500();

        #region 自変数:自変数を格納するクラス定義
        /// <summary>
        /// 自変数を処理するクラス
        /// </summary>
        public class CVariable33
        {
            /// <summary>
            /// 変数の値にアクセスするためのプロパティー。
            /// </summary>
            public CLocalValue Value = new CLocalValue();

            /// <summary>
            /// 変数のヌルにアクセスするためのプロパティー。
            /// </summary>
            public CLocalNull Null = new CLocalNull();

            /// <summary>
            /// 変数のコメントにアクセスするためのプロパティー。
            /// </summary>
            public CLocalComment Comment = new CLocalComment();
        }

        /// <summary>
        /// マクロ自変数33の値を処理するクラス。
        /// </summary>
        /// <remarks>
        /// このクラスでは次のインデクサを定義しています。
        /// [I, L, C] 64ビット浮動小数点数値。
        /// </remarks>
        public class CLocalValue
        {
            /// <summary>
            /// マクロ自変数33の値を取得・設定するインデクサです。
            /// </summary>
            /// <param name="Index">マクロ変数インデックス。</param>
            /// <param name="Level">マクロ変数レベル。</param>
            /// <param name="ChIndex">チャネル番号。</param>
            /// <returns>マクロ変数の値。</returns>
            public double this[int Index, int Level, int ChIndex]
            {
                // Reads one variable addressed by all three indices; nothing is cached, so two
                // reads in a row make two native calls.
                get
                {
                    // A ref argument must be initialised before the call; this local is only
                    // handed back when the native call reports success.
                    double value = 0.0;

                    // Convert.ToBoolean turns the native status into a flag, so for a numeric
                    // status any nonzero result counts as a successful read.
                    if (Convert.ToBoolean(Direct.Channel.MacroVariables.GetLocalValue(Index, Level, ChIndex, ref value)))
                    {
                        return value;
                    }
                    else
                    {
                        // The tag "Macroindex 01" names this accessor, and the indices are
                        // appended without separators: Index 3, Level 1, ChIndex 0 gives
                        // "Macroindex 01 I:3L:1C:0".
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 01 I:" + Index + "L:" + Level + "C:" + ChIndex);
                        // Returning 0.0 on failure means a caller cannot tell a failed read from a
                        // variable that really holds zero.
                        return 0.0;
                    }
                }
                // The setter cannot report failure back to the caller; the value is passed to the
                // native side once, with no retry.
                set
                {
                    // A failed status only produces the message tagged 02; the assignment
                    // expression itself still completes normally.
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.SetLocalValue(Index, Level, ChIndex, value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 02 I:" + Index + "L:" + Level + "C:" + ChIndex);
                    }
                }
            }
        }

        /// <summary>
        /// マクロ自変数33のヌルを処理するクラス。
        /// </summary>
        /// <remarks>
        /// このクラスでは次のインデクサを定義しています。
        /// [I, L, C] バイト値。
        /// </remarks>
        public class CLocalNull
        {
            /// <summary>
            /// マクロ自変数33のヌルを取得・設定するインデクサです。
            /// </summary>
            /// <param name="Index">マクロ変数インデックス。</param>
            /// <param name="Level">マクロ変数レベル。</param>
            /// <param name="ChIndex">チャネル番号。</param>
            /// <returns>マクロ変数のヌル。</returns>
            public byte this[int Index, int Level, int ChIndex]
            {
                get
                {
                    // Starts at 0, and this is what the caller receives if the native call leaves
                    // it untouched.
                    byte value = 0;
                
                    // Unlike the value getter, there is no early return on success; the failure
                    // branch only adds a message tagged 03.
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.GetLocalNull(Index, Level, ChIndex, ref value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 03 I:" + Index + "L:" + Level + "C:" + ChIndex);
                    }
                    // Reached on both paths, so after a failed read the caller still gets whatever
                    // is in value, normally 0.
                    return value;
                }
                set
                {
                    // Writes the null byte through SetLocalNull; a failure is reported with tag 04
                    // and otherwise ignored.
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.SetLocalNull(Index, Level, ChIndex, value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 04 I:" + Index + "L:" + Level + "C:" + ChIndex);
                    }
				}
			}
        }

        /// <summary>
        /// マクロ自変数33のコメントを処理するクラス。
        /// </summary>
        /// <remarks>
        /// このクラスでは次のインデクサを定義しています。
        /// [I, L, C] 文字列値。
        /// </remarks>
        public class CLocalComment
        {
            /// <summary>
            /// マクロ自変数33のコメントを取得・設定するインデクサです。
            /// </summary>
            /// <returns>マクロ変数のコメント。</returns>
            /// <param name="Index">マクロ変数インデックス。</param>
            /// <param name="Level">マクロ変数レベル。</param>
            /// <param name="ChIndex">チャネル番号。</param>
            public string this[int Index, int Level, int ChIndex]
            {
                get
                {
                    return "";
                }
                set
                {
                }
            }
        }
		#endregion

        /// <summary>
        /// 自変数を処理するクラス。
        /// </summary>
        public class CVariable100
        {
            /// <summary>
            /// 変数の値にアクセスするプロパティー。
            /// </summary>
			public CVariable100_Value Value = new CVariable100_Value();
			/// <summary>
			/// 変数のヌルにアクセスするプロパティー。
			/// </summary>
			public CVariable100_Null Null = new CVariable100_Null();
			/// <summary>
			/// 変数のコメントにアクセスするプロパティー。
			/// </summary>
			public CVariable100_Comment Comment = new CVariable100_Comment();
		}

		/// <summary>
		/// マクロ自変数100の値を処理するクラス。
        /// </summary>
        /// <remarks>
        /// このクラスでは次のインデクサを定義しています。
        /// [I, C] 64ビット浮動小数点数値。
        /// </remarks>
        public class CVariable100_Value
        {
            /// <summary>
            /// マクロ自変数100の値を取得・設定するインデクサです。
            /// </summary>
            /// <param name="Index">マクロ変数インデックス。</param>
            /// <param name="ChIndex">チャネル番号。</param>
            /// <returns>マクロ変数の値。</returns>
			public double this[int Index, int ChIndex]
			{
				// Same pattern as the three-index value accessor, but the variable is addressed
				// only by Index and ChIndex and goes through the global native calls.
				get
				{
                    double value = 0.0;

                    // The status is checked with Convert.ToBoolean, so for a numeric status a
                    // nonzero result means value now holds the variable.
                    if (Convert.ToBoolean(Direct.Channel.MacroVariables.GetGlobalValue(Index, ChIndex, ref value)))
                    {
                        return value;
                    }
                    else
					{
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 07 I:" + Index + "C:" + ChIndex);
                        // As with the three-index accessor, 0.0 doubles as the failure result, so
                        // zero alone does not prove the read worked.
                        return 0.0;
					}
				}
				set
				{
                    // Failures here carry tag 08; nothing is thrown and the caller is not told.
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.SetGlobalValue(Index, ChIndex, value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 08 I:" + Index + "C:" + ChIndex);
					}
				}
			}
		}

        /// <summary>
        /// マクロ自変数100のヌルを処理するクラス。
        /// </summary>
        /// <remarks>
        /// このクラスでは次のインデクサを定義しています。
        /// [I, C] バイト値。
        /// </remarks>
        public class CVariable100_Null
        {
            /// <summary>
            /// マクロ自変数100のヌルを取得・設定するインデクサです。
            /// </summary>
            /// <param name="Index">マクロ変数インデックス。</param>
            /// <param name="ChIndex">チャネル番号。</param>
            /// <returns>マクロ変数のヌル。</returns>
            public byte this[int Index, int ChIndex]
            {
                get
                {
                    byte value = 0;

                    // Failure adds a message tagged 09, but the getter still falls through and
                    // returns the local.
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.GetGlobalNull(Index, ChIndex, ref value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 09 I:" + Index + "C:" + ChIndex);
                    }
                    // Returned whether or not the read succeeded.
                    return value;
                }
                set
                {
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.SetGlobalNull(Index, ChIndex, value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 10 I:" + Index + "C:" + ChIndex);
                    }
				}
			}
        }

        /// <summary>
        /// マクロ自変数100のコメントを処理するクラス。
        /// </summary>
        /// <remarks>
        /// このクラスでは次のインデクサを定義しています。
        /// [I, C] 文字列値。
        /// </remarks>
        public class CVariable100_Comment
        {
            /// <summary>
            /// マクロ自変数100のコメントを取得・設定するインデクサです。
            /// </summary>
            /// <returns>マクロ変数のコメント。</returns>
            /// <param name="Index">マクロ変数インデックス。</param>
            /// <param name="ChIndex">チャネル番号。</param>
            public string this[int Index, int ChIndex]
            {
                get
                {
                    // The native getter hands back a pointer to the text rather than a managed
                    // string.
                    IntPtr value;

                    // Starts as IntPtr.Zero so that a pointer left unset by the native call stays
                    // a null pointer.
                    value = IntPtr.Zero;

                    if (Convert.ToBoolean(Direct.Channel.MacroVariables.GetGlobalComment(Index, ChIndex, ref value)))
                    {
                        // Marshal.PtrToStringUni copies UTF-16 characters up to the terminating
                        // null into a new managed string; the native memory is not released here,
                        // and a zero pointer gives null rather than "".
                        return Marshal.PtrToStringUni(value);
                    }
                    else
					{
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 11 I:" + Index + "C:" + ChIndex);
                    }
                    // The empty string is the failure result, so a failed read and an empty
                    // comment look alike to the caller.
                    return "";
                }
                set
                {
                    // The managed string goes to SetGlobalComment as passed; its marshalling is
                    // set by that method's own declaration.
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.SetGlobalComment(Index, ChIndex, value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 12 I:" + Index + "C:" + ChIndex);
                    }
                }
            }
        }

        /// <summary>
        /// 自変数を処理するクラス。
        /// </summary>
        public class CVariable500
        {
            /// <summary>
            /// 変数の値にアクセスするプロパティー。
            /// </summary>
			public CVariable500_Value Value = new CVariable500_Value();
			/// <summary>
            /// 変数のヌルにアクセスするプロパティー。
			/// </summary>
			public CVariable500_Null Null = new CVariable500_Null();
			/// <summary>
			/// 変数のコメントにアクセスするプロパティー。
			/// </summary>
			public CVariable500_Comment Comment = new CVariable500_Comment();
		}

		/// <summary>
		/// マクロ自変数500の値を処理するクラス。
        /// </summary>
        /// <remarks>
        /// このクラスでは次のインデクサを定義しています。
        /// [I, C] 64ビット浮動小数点数値。
        /// </remarks>
		public class CVariable500_Value
		{
            /// <summary>
            /// マクロ自変数500の値を取得・設定するインデクサです。
            /// </summary>
            /// <param name="Index">マクロ変数インデックス。</param>
            /// <param name="ChIndex">チャネル番号。</param>
            /// <returns>マクロ変数の値。</returns>
			public double this[int Index, int ChIndex]
			{
				get
				{
                    double value = 0.0;

                    // Calls the same GetGlobalValue with the same (Index, ChIndex) pair as the
                    // 100-kind value accessor; only the message tags 13 and 14 set the two apart
                    // in reports.
                    if (Convert.ToBoolean(Direct.Channel.MacroVariables.GetGlobalValue(Index, ChIndex, ref value)))
                    {
                        return value;
                    }
                    else
					{
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 13 I:" + Index + "C:" + ChIndex);
                        // 0.0 again stands for both a failed read and a genuine zero.
                        return 0.0;
					}
				}
				set
				{
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.SetGlobalValue(Index, ChIndex, value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 14 I:" + Index + "C:" + ChIndex);
                    }
				}
			}
		}

        /// <summary>
        /// マクロ自変数500のヌルを処理するクラス。
        /// </summary>
        /// <remarks>
        /// このクラスでは次のインデクサを定義しています。
        /// [I, C] バイト値。
        /// </remarks>
        public class CVariable500_Null
        {
            /// <summary>
            /// マクロ自変数500のヌルを取得・設定するインデクサです。
            /// </summary>
            /// <param name="Index">マクロ変数インデックス。</param>
            /// <param name="ChIndex">チャネル番号。</param>
            /// <returns>マクロ変数のヌル。</returns>
            public byte this[int Index, int ChIndex]
            {
                get
                {
                    byte value = 0;

                    // Failure adds a message tagged 15, and the local is returned anyway on the
                    // next line.
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.GetGlobalNull(Index, ChIndex, ref value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 15 I:" + Index + "C:" + ChIndex);
                    }
                    return value;
                }
                set
                {
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.SetGlobalNull(Index, ChIndex, value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 16 I:" + Index + "C:" + ChIndex);
                    }
				}
			}
        }

        /// <summary>
        /// マクロ自変数500のコメントを処理するクラス。
        /// </summary>
        /// <remarks>
        /// このクラスでは次のインデクサを定義しています。
        /// [I, C] 文字列値。
        /// </remarks>
        public class CVariable500_Comment
        {
            /// <summary>
            /// マクロ自変数500のコメントを取得・設定するインデクサです。
            /// </summary>
            /// <returns>マクロ変数のコメント。</returns>
            /// <param name="Index">マクロ変数インデックス。</param>
            /// <param name="ChIndex">チャネル番号。</param>
            public string this[int Index, int ChIndex]
            {
                get
                {
                    IntPtr value;

                    value = IntPtr.Zero;

                    // On success the pointer is copied into a managed string; on failure a message
                    // tagged 17 is sent and "" is returned.
                    if (Convert.ToBoolean(Direct.Channel.MacroVariables.GetGlobalComment(Index, ChIndex, ref value)))
                    {
                        return Marshal.PtrToStringUni(value);
                    }
                    else
					{
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 17 I:" + Index + "C:" + ChIndex);
                    }
                    return "";
                }
                set
                {
                    // Tag 18 marks a failed comment write; the caller gets no result.
                    if (!Convert.ToBoolean(Direct.Channel.MacroVariables.SetGlobalComment(Index, ChIndex, value)))
                    {
                        Messages.SetMsgFromCSharp(Messages.tMsgT.tDraw, 9, 902, 0, 0, 0, 0, "Macroindex 18 I:" + Index + "C:" + ChIndex);
					}
				}
			}
		}
	}
}
