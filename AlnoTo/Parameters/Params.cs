/*
 * Builds static tables of channels, axes and spindles by reading machine parameters through
 * AlnoTo.Direct.Parameters.Params when Init runs. Init must run before any array element is read,
 * because the arrays are only sized at type load and their elements stay null until then. The
 * channel pass runs first and fills a per-channel setting that the axis pass then uses to derive
 * each axis increment. Spindles are read last and do not depend on either table. A negative return
 * from a parameter read counts as failure, and the affected field then keeps its default.
 */
namespace AlnoTo.Parameters
{
    using AlnoTo.Direct.Common;
    using AlnoTo.Direct.Development;
    using AlnoTo.Direct.Parameters;
    using System;

    public class Params
    {
        /// <summary>
        /// One entry per configured axis, indexed from zero; every element is created by Init.
        /// </summary>
        public static Ax[] Axis = new Ax[AlnoTo.Direct.Config.NumberOfAxes];
        public static bool[] ArrayAxisUsed = new bool[AlnoTo.Direct.Config.NumberOfAxes];
        public static bool[] ArrayChannelsUsed = new bool[AlnoTo.Direct.Config.NumberOfChannels];
        public static bool[] ArraySpindlesUsed = new bool[AlnoTo.Direct.Config.NumberOfSpindles];
        /// <summary>
        /// Derived step value per axis; only set for axes assigned to a channel, otherwise it stays
        /// at its previous or default value.
        /// </summary>
        public static int[] AxIncrement = new int[AlnoTo.Direct.Config.NumberOfAxes];
        public static Ch[] Channel = new Ch[AlnoTo.Direct.Config.NumberOfChannels];
        public static int[] ChIncrement = new int[AlnoTo.Direct.Config.NumberOfChannels];
        public static bool[] ChInchDet = new bool[AlnoTo.Direct.Config.NumberOfChannels];
        /// <summary>
        /// Allocated per spindle by Init, while the parameter values are stored in SpindleNew.
        /// </summary>
        public static Ax[] Spindle = new Ax[AlnoTo.Direct.Config.NumberOfSpindles];
        public static Ax[] SpindleNew = new Ax[AlnoTo.Direct.Config.NumberOfSpindles];

        /// <summary>
        /// Reads every channel, then every axis, then every spindle from the machine parameter
        /// source. The order matters because axis increments index the per-channel values that the
        /// channel loop leaves in numArray.
        /// </summary>
        public static void Init()
        {
            long num = 0L;
            TypeCode empty = TypeCode.Empty;
            string str = string.Empty;
            string str2 = string.Empty;
            int num4 = 0;
            int ret;
            // Per-channel setting, kept local so the axis loop can reuse it; it always ends up
            // between 1 and 16.
            int[] numArray = new int[AlnoTo.Direct.Config.NumberOfChannels];
            uint num5 = 0;
            while (num5 < AlnoTo.Direct.Config.NumberOfChannels)
            {
                Channel[num5] = new Ch();
                bool flag = false;
                str2 = string.Empty;
                uint num6 = 0;
                if (AlnoTo.Direct.Parameters.Params.GetInt64(0x68, num5, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty) >= 0)
                {
                    flag = Convert.ToBoolean(num);
                }
                Channel[num5].Ind = flag;
                str2 = string.Empty;
                if (AlnoTo.Direct.Parameters.Params.GetInt64(1, num5, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty) >= 0)
                {
                    // The stored value is shifted by one into FormTypeEnum, so 0 gives Lathe, 1
                    // gives Mill, and -1 gives None.
                    Channel[num5].Type = (FormTypeEnum) Convert.ToUInt32((num + 1L));
                }
                if (AlnoTo.Direct.Parameters.Params.GetInt64(0, num5, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty) >= 0)
                {
                    num6 = Convert.ToUInt32(num);
                }
                // A channel counts as used only when its read value is positive; a failed read
                // leaves num6 at zero, so the channel is not used.
                if (num6 > 0)
                {
                    Channel[num5].Used = true;
                }
                else
                {
                    Channel[num5].Used = false;
                }
                if (AlnoTo.Direct.Parameters.Params.GetString(3, num5, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref str) >= 0)
                {
                    Channel[num5].Name = str;
                }
                str2 = string.Empty;
                ret = AlnoTo.Direct.Parameters.Params.GetInt64(0x69, num5, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                if (ret >= 0)
                {
                    num4 = Convert.ToInt32(num);
                }
                else
                {
                    num4 = 2;
                }
                // Only successful reads in the range 1..16 are kept; anything else falls back to
                // setting 2 with increment 3.
                if ((ret >= 0) && ((num4 > 0) && (num4 < 0x11)))
                {
                    numArray[num5] = num4;
                    // Increment starts at 2 and grows with the setting: 2 gives 3, 3 gives 2, 4
                    // gives 4, 8 gives 5, 16 gives 6, and other in-range values such as 5 stay at
                    // 2.
                    ChIncrement[num5] = 2;
                    switch (numArray[num5])
                    {
                        case 3:
                        {
                            break;
                        }
                        case 2:
                        {
                            ChIncrement[num5]++;
                            break;
                        }
                        default:
                        {
                            if (numArray[num5] != 4)
                            {
                                if (numArray[num5] == 8)
                                {
                                    ChIncrement[num5] += 3;
                                    break;
                                }
                                if (numArray[num5] == 0x10)
                                {
                                    ChIncrement[num5] += 4;
                                }
                            }
                            else
                            {
                                ChIncrement[num5] += 2;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    numArray[num5] = 2;
                    ChIncrement[num5] = 3;
                }
                num5++;
            }
            num4 = 0;
            for (uint i = 0; i < AlnoTo.Direct.Config.NumberOfAxes; i++)
            {
                Axis[i] = new Ax();
                int num8 = 0;
                bool rot = false;
                ret = AlnoTo.Direct.Parameters.Params.GetInt64(100, i, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                if ((ret >= 0) && (num > 0L))
                {
                    // The name is built from up to three parameters, each holding one character
                    // code. A later character is appended only if every earlier one was positive.
                    str2 = str2 + Convert.ToChar(num);
                    ret = AlnoTo.Direct.Parameters.Params.GetInt64(101, i, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                    if (num > 0L)
                    {
                        str2 = str2 + Convert.ToChar(num);
                        ret = AlnoTo.Direct.Parameters.Params.GetInt64(102, i, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                        if (num > 0L)
                        {
                            str2 = str2 + Convert.ToChar(num);
                        }
                    }
                }
                // DispName1 keeps the raw, possibly empty name, while Name gets a fixed
                // placeholder text when nothing was read.
                Axis[i].DispName1 = str2;
                if (str2 == string.Empty)
                {
                    str2 = "Nem használt";
                }
                Axis[i].Name = str2;
                // str2 is cleared here because the next axis, and the spindle loop, build their
                // names in the same variable.
                str2 = string.Empty;
                ret = AlnoTo.Direct.Parameters.Params.GetInt64(2, i, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                if ((ret >= 0) && (num >= 0L))
                {
                    num8 = Convert.ToInt32(num);
                }
                // Ch is a one-based channel number, and zero means unassigned. A value above the
                // channel count makes the Ch - 1 indexing below throw IndexOutOfRangeException.
                Axis[i].Ch = num8;
                ret = AlnoTo.Direct.Parameters.Params.GetInt64(0x6a, i, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                if ((ret >= 0) && (num >= 0L))
                {
                    // Only bit value 2 of the parameter marks the axis as rotary. For example, 3
                    // sets Rot and 1 does not.
                    rot = Convert.ToBoolean(Convert.ToUInt32(num) & 2);
                }
                Axis[i].Rot = rot;
                if (Axis[i].Ch > 0)
                {
                    ArrayAxisUsed[i] = true;
                    AxIncrement[i] = 2;
                    // Linear axes on a channel with Ind set start one higher than other axes. For
                    // example, a non-rotary axis on such a channel with setting 8 ends at 3 + 3 =
                    // 6.
                    if (Channel[Axis[i].Ch - 1].Ind && !Axis[i].Rot)
                    {
                        AxIncrement[i] = 3;
                    }
                    // Applies the same increment table as the channel loop, keyed by the owning
                    // channel's setting.
                    switch (numArray[Axis[i].Ch - 1])
                    {
                        case 3:
                        {
                            break;
                        }
                        case 2:
                        {
                            AxIncrement[i]++;
                            break;
                        }
                        default:
                        {
                            if (numArray[Axis[i].Ch - 1] != 4)
                            {
                                if (numArray[Axis[i].Ch - 1] == 8)
                                {
                                    AxIncrement[i] += 3;
                                    break;
                                }
                                if (numArray[Axis[i].Ch - 1] == 0x10)
                                {
                                    AxIncrement[i] += 4;
                                }
                            }
                            else
                            {
                                AxIncrement[i] += 2;
                            }
                            break;
                        }
                    }
                }
                else
                {
                    // ArrayAxisUsed is rewritten for every axis, unlike ArraySpindlesUsed below.
                    ArrayAxisUsed[i] = false;
                }
            }
            for (uint j = 0; j < AlnoTo.Direct.Config.NumberOfSpindles; j++)
            {
                SpindleNew[j] = new Ax();
                Spindle[j] = new Ax();
                str2 = string.Empty;
                int num9 = 0;
                int encoder = 0;
                int num11 = 0;
                int num12 = 0;
                int num13 = 0;
                // Every spindle name begins with the same fixed character (code 83), followed by
                // up to two characters read from parameters.
                str2 = str2 + Convert.ToChar(83);
                num12 = AlnoTo.Direct.Parameters.Params.GetInt64(0x25d, j, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                if (num > 0L)
                {
                    str2 = str2 + Convert.ToChar(num);
                    num12 = AlnoTo.Direct.Parameters.Params.GetInt64(0x25e, j, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                }
                // This check reuses num from the last read. If the first character code was not
                // positive, this test fails as well and nothing more is appended.
                if (num > 0L)
                {
                    str2 = str2 + Convert.ToChar(num);
                }
                SpindleNew[j].Name = str2;
                SpindleNew[j].DispName1 = str2;
                str2 = string.Empty;
                num12 = AlnoTo.Direct.Parameters.Params.GetInt64(0x331, j, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                if (num > 0L)
                {
                    str2 = str2 + Convert.ToChar(num);
                    num12 = AlnoTo.Direct.Parameters.Params.GetInt64(0x332, j, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                    if (num > 0L)
                    {
                        str2 = str2 + Convert.ToChar(num);
                        num12 = AlnoTo.Direct.Parameters.Params.GetInt64(0x333, j, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                        if (num > 0L)
                        {
                            str2 = str2 + Convert.ToChar(num);
                        }
                    }
                }
                // Name2 and DispName2 come from a second set of up to three character parameters,
                // which follow the same stop-at-first-nonpositive rule.
                SpindleNew[j].Name2 = str2;
                SpindleNew[j].DispName2 = str2;
                str2 = string.Empty;
                num12 = AlnoTo.Direct.Parameters.Params.GetInt64(0x25a, j, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                // num13 stays zero unless its read succeeds with a positive value, and it then
                // decides which index parameters are accepted below.
                if ((num > 0L) && (num12 >= 0))
                {
                    num13 = Convert.ToInt32(num);
                }
                num12 = AlnoTo.Direct.Parameters.Params.GetInt64(0x259, j, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                // EncoderIndex is taken only when num13 is exactly 8, whereas DriveIndex below
                // accepts any num13 of 8 or more.
                if ((num12 >= 0) && (num13 == 8))
                {
                    num9 = Convert.ToInt32(num);
                }
                SpindleNew[j].EncoderIndex = num9;
                num12 = AlnoTo.Direct.Parameters.Params.GetInt64(0x25b, j, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                if ((num12 >= 0) && (num13 >= 8))
                {
                    num11 = Convert.ToInt32(num);
                }
                SpindleNew[j].DriveIndex = num11;
                num12 = AlnoTo.Direct.Parameters.Params.GetInt64(0x25c, j, AlnoTo.Direct.Parameters.Params.ePrmSrc.Machine, ref num, ref empty);
                if ((num12 >= 0) && (num > 0L))
                {
                    encoder = Convert.ToInt32(num);
                    // The read value is turned into a single-bit mask, so 3 becomes 1 << 3 = 8. A
                    // missing or non-positive value leaves Ch at zero.
                    encoder = 1 << encoder;
                }
                SpindleNew[j].Ch = encoder;
                if (SpindleNew[j].Ch > 0)
                {
                    // This flag is only ever set to true here; spindles without a mask keep
                    // whatever the array already held.
                    ArraySpindlesUsed[j] = true;
                }
            }
        }

        /// <summary>
        /// Channel form type, stored as the machine parameter value plus one.
        /// </summary>
        public enum FormTypeEnum
        {
            None,
            Lathe,
            Mill
        }

        /// <summary>
        /// Holds both axis and spindle data. For axes, Ch is a one-based channel number; for
        /// spindles, it is a bit mask.
        /// </summary>
        public class Ax
        {
            public int Ch;
            public string DispName1;
            public string DispName2;
            public int DriveIndex;
            public int EncoderIndex;
            public string Name;
            public string Name2;
            public bool Rot;
        }

        /// <summary>
        /// Per-channel values filled by Init; Used reflects a positive read value, and Ind changes
        /// the starting increment of linear axes on that channel.
        /// </summary>
        public class Ch
        {
            public bool Ind;
            public string Name;
            public bool Used;
            public Params.FormTypeEnum Type;
        }
    }
}
