/*
 * Caches axis lists and position/offset records per channel in static fields, reading them from
 * the Direct layer, and turns them into display values. Init builds ChannelAxisList with one entry
 * per configured channel, and it must run before CalGlobalAxisIndex, RefreshAxisChange or
 * RefreshCommonOffset, which index that list by channel. RefreshPos fills AxPosOffs. GetPosValue
 * then combines those records with null point, length correction, polar conversion, diameter
 * doubling, modulo and inch conversion. RefreshAxisChange and RefreshCommonOffset poll for changes
 * and raise events, which are run on AutoRefresh.MainControl's thread when that control is set.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;

namespace AlnoTo.Channel
{
    /// <summary>
    /// Axis positions and offsets
    /// </summary>
    public class Positions
    {
        #region structs
        /// <summary>
        /// Base calculation of Rotations in channels
        /// </summary>
        public struct sRotInfo
        {
            /// <summary>
            /// angle of level
            /// </summary>
            public double RotAng;
            /// <summary>
            /// axis 1 index
            /// </summary>
            public int Ax1;
            /// <summary>
            /// axis 2 index
            /// </summary>
            public int Ax2;
            /// <summary>
            /// logical axis 1 index
            /// </summary>
            public int AxLog1;
            /// <summary>
            /// logical axis 2 index
            /// </summary>
            public int AxLog2;
        }
        #endregion structs

        #region Public functions
        #region Positions and offsets

        /// <summary>
        /// list of channels and axis physical index
        /// </summary>
        public static List<List<int>> ChannelAxisList = new List<List<int>>();

        /// <summary>
        /// Astract for all axes
        /// </summary>
        public static Direct.Channel.Positions.tAxPosOffs[] AxPosOffs = new Direct.Channel.Positions.tAxPosOffs[Direct.Config.NumberOfAxes];

        /// <summary>
        /// whether they are settings which are indent in the CCU
        /// </summary>
        public static bool[] CommonOffsetIs = new bool[Direct.Config.NumberOfChannels];

        /// <summary>
        /// basic info for rotation calculation
        /// </summary>
        public static sRotInfo[] BasicRotInfo = new sRotInfo[Direct.Config.NumberOfChannels];

        /// <summary>
        /// Axis value type change delegate
        /// </summary>
        /// <param name="chIndex">Channel index</param>
        public delegate void EventAxisChangeDelegate(int chIndex);

        /// <summary>
        /// Axis value type change event
        /// </summary>
        public static event EventAxisChangeDelegate EventAxisChange
        {
            add{_rAxChange += value;}

            remove{_rAxChange -= value;}
        }

        /// <summary>
        /// Backing delegate for EventAxisChange; it stays null while no handler is subscribed.
        /// </summary>
        private static EventAxisChangeDelegate _rAxChange = null;

        /// <summary>
        /// Signal that axis changed
        /// </summary>
        /// <param name="chIndex">Channel index</param>
        public static void EventAxisChangeFire(int chIndex)
        {
            // With no subscribers nothing is raised.
            if (_rAxChange != null)
            {
                // Control.Invoke runs the handlers on the control's thread and blocks the caller
                // until they return; without a control they run on the calling thread.
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rAxChange, new object[] { chIndex });
                else
                    _rAxChange(chIndex);
            }
        }

        /// <summary>
        /// CommOfsIs delegate
        /// </summary>
        /// <param name="chIndex">chIndex</param>
        /// <param name="e">EventArgs</param>
        public delegate void EventCommonOffsetIsDelegate(int chIndex, EventArgs e);

        /// <summary>
        /// CommonOffsetIs event
        /// </summary>
        public static event EventCommonOffsetIsDelegate EventCommonOffsetIs
        {
            add
            {
                _rComOf += value;
            }

            remove
            {
                _rComOf -= value;
            }
        }

        /// <summary>
        /// Backing delegate for EventCommonOffsetIs; it stays null while no handler is subscribed.
        /// </summary>
        private static EventCommonOffsetIsDelegate _rComOf = null;

        /// <summary>
        /// Event CommonOffsetIs change
        /// </summary>
        /// <param name="chIndex">Channel index</param>
        public static void EventCommonOffsetIsFire(int chIndex)
        {
            if (_rComOf != null)
            {
                // Same dispatch as EventAxisChangeFire, and each call passes a fresh EventArgs.
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rComOf, new object[] { chIndex, new EventArgs() });
                else
                    _rComOf(chIndex, new EventArgs());
            }
        }

        /// <summary>
        /// Positions refresh
        /// </summary>
        public static void RefreshPos()
        {
            // One scratch record is filled by GetOffsetsAndRemaind for each used axis in turn and
            // then stored into AxPosOffs.
            Direct.Channel.Positions.tAxPosOffs AxMemPos = new Direct.Channel.Positions.tAxPosOffs();

            for (int i = 0; i < Direct.Config.NumberOfAxes; i++)
            {
                // Only axes flagged as used are read. An axis whose read result converts to false
                // keeps its previous entry in AxPosOffs.
                if (Parameters.Params.ArrayAxisUsed[i])
                    if (Convert.ToBoolean(Direct.Channel.Positions.GetOffsetsAndRemaind(i, ref AxMemPos)))
                        AxPosOffs[i] = AxMemPos;
            }
        }

        /// <summary>
        /// Calculate axis index in the VELRETOR
        /// </summary>
        /// <param name="LocalAxisNumber">Axis number in the channel (0, 1, 2, ...)</param>
        /// <param name="channelIndex">Channel index</param>
        /// <returns>index of Axis in the VELRETOR system</returns>
        public static int CalGlobalAxisIndex(int LocalAxisNumber, int channelIndex)
        {
            int globalAxisNumber = -1;
            // Returns -1 when the local index is negative, the channel has no list, or the
            // channel's list is shorter than the local index. Example: with ChannelAxisList[1] =
            // {3, 4, 5}, local 2 on channel 1 gives 5 and local 3 gives -1.
            if ((LocalAxisNumber > -1) && (ChannelAxisList.Count > channelIndex) && (ChannelAxisList[channelIndex].Count > LocalAxisNumber))
            {
                globalAxisNumber = ChannelAxisList[channelIndex][LocalAxisNumber];
            }
            return globalAxisNumber;
        }

        /// <summary>
        /// Calculate axis index in channnel from VELRETOR
        /// </summary>
        /// <param name="globalAxisNumber">Global index of axis</param>
        /// <param name="channelIndex">Channel index</param>
        /// <returns>the axis number in the channel</returns>
        public static int CalLocalAxisIndexFromGlobal(int globalAxisNumber, int channelIndex)
        {
            int localAxisIndex = -1;
            if ((globalAxisNumber > -1) && (ChannelAxisList.Count > channelIndex))
            {
                // IndexOf returns the first matching position or -1. Example: with {3, 4, 5},
                // global 4 gives local 1.
                localAxisIndex = ChannelAxisList[channelIndex].IndexOf(globalAxisNumber);
            }
            return localAxisIndex;
        }

        /// <summary>
        /// Convert inch to milimeters/miliinch on Input
        /// </summary>
        /// <param name="Position">Modal position</param>
        /// <param name="ChannelIndex">Channel index</param>
        /// <param name="Linear">Liner action / false = angular action</param>
        /// <returns>Converted value in milimeters/miliinch</returns>
        public static double InchDetCalculatorIn(double Position, int ChannelIndex, bool Linear)
        {
            // Angular values pass through unchanged. The two branches exclude each other, so at
            // most one conversion happens. Example: with ChInchDet true and group 6 holding 21, an
            // input of 2 becomes 50.8. With ChInchDet false and group 6 holding 20, 50.8 becomes
            // 2.
            if (Linear)
            {
                if (Parameters.Params.ChInchDet[ChannelIndex])
                { if ((ModalInfo.Ggroup[ChannelIndex, 6] == 21) || (ModalInfo.Ggroup[ChannelIndex, 6] == 71)) Position = Position * 25.4; }
                if (!Parameters.Params.ChInchDet[ChannelIndex])
                { if ((ModalInfo.Ggroup[ChannelIndex, 6] == 20) || (ModalInfo.Ggroup[ChannelIndex, 6] == 70)) Position = Position / 25.4; }
            }
            return Position;
        }

        /// <summary>
        /// Convert milimeters/miliinch to inch on Output
        /// </summary>
        /// <param name="Position">Modal position</param>
        /// <param name="ChannelIndex">Channel index</param>
        /// <param name="Linear">Liner action / false = angular action</param>
        /// <returns>Converted value in milimeters/miliinch</returns>
        public static double InchDetCalculatorOut(double Position, int ChannelIndex, bool Linear)
        {
            // Exact inverse of InchDetCalculatorIn for the same flag and group value. Example:
            // with ChInchDet true and group 21, 50.8 becomes 2.
            if (Linear)
            {
                if (Parameters.Params.ChInchDet[ChannelIndex])
                { if ((ModalInfo.Ggroup[ChannelIndex, 6] == 21) || (ModalInfo.Ggroup[ChannelIndex, 6] == 71)) Position = Position / 25.4; }
                if (!Parameters.Params.ChInchDet[ChannelIndex])
                { if ((ModalInfo.Ggroup[ChannelIndex, 6] == 20) || (ModalInfo.Ggroup[ChannelIndex, 6] == 70)) Position = Position * 25.4; }
            }
            return Position;
        }

        /// <summary>
        /// Axis init
        /// </summary>
        public static void Init()
        {
            // properity for axis and channel cosinteroen
            if (ChannelAxisList.Count > 0) ChannelAxisList.Clear();

            // Exactly one list is added per configured channel, so list index equals channel
            // index. Unused channels get an empty list, for which CalGlobalAxisIndex returns -1.
            for (int i = 0; i < Direct.Config.NumberOfChannels; i++)
            {
                List<int> TemList = new List<int>();
                if (Parameters.Params.ArrayChannelsUsed[i])
                {
                    int number = Direct.Channel.Positions.GetAxisNumber(i);
                    for (int j = 0; j < number; j++)
                    {
                        int type = -1;
                        // Each value returned here is later read back by CalGlobalAxisIndex as a
                        // global axis index.
                        Direct.Channel.Positions.GetAxisProp(i, j, ref type); // 0 lin, 1 rot, 2 virt
                        TemList.Add(type);
                    }
                    // Rotation info is reset only for used channels; entries of unused channels
                    // are left as they were.
                    BasicRotInfo[i].RotAng = 0;
                    BasicRotInfo[i].Ax1 = -2; BasicRotInfo[i].Ax2 = -2;
                    BasicRotInfo[i].AxLog1 = -2; BasicRotInfo[i].AxLog2 = -2;
                }
                ChannelAxisList.Add(TemList);
            }
        }

        /// <summary>
        /// refresh position
        /// </summary>
        /// <param name="ChannelIndex">Channel index</param>
        /// <param name="GlobalAxisIndex">global axis index</param>
        /// <param name="Remaind">remaind</param>
        /// <param name="Endpos">end position</param>
        /// <param name="NullPoint">null point</param>
        /// <param name="LengthKorr">length correction</param>
        /// <param name="Polar">polar</param>
        /// <returns>position value</returns>
        public static double GetPosValue(int ChannelIndex, int GlobalAxisIndex, bool Remaind, bool Endpos, bool NullPoint, bool LengthKorr, bool Polar)
        {
            bool Locked = (State.ChMemState[ChannelIndex].TEST == 1) || (State.ChMemState[ChannelIndex].MLOCK == 1);
                 if(!Locked)
                     Locked = Measure.Axes.AxData[GlobalAxisIndex].Lock;

            double ResValue = 0;
            // A remainder is end minus absolute, without null point or length correction. Example:
            // end 120 and abs 100 give 20.
            if (Remaind)
            { ResValue = AxPosOffs[GlobalAxisIndex].iEndPosition - AxPosOffs[GlobalAxisIndex].iAbsPosition; }
            else
            {
                if (Endpos)
                    ResValue = AxPosOffs[GlobalAxisIndex].iEndPosition;
                else
                    ResValue = AxPosOffs[GlobalAxisIndex].iAbsPosition;

                // The flags work inverted: false adds the value. Example: abs 100, null point 5
                // and length correction 2 with both flags false give 107.
                if (!NullPoint)
                    ResValue += AxPosOffs[GlobalAxisIndex].iNullPoint;

                if (!LengthKorr)
                    ResValue += AxPosOffs[GlobalAxisIndex].iLengthCorr;
            }

            if (Polar)
            {
                int iLogAxX = -1;
                int iLogAxY = -1;
                // Polar axes are fetched only when group 21 holds 112. Otherwise both indices stay
                // -1, the test below fails for any valid axis, and the plain value is kept.
                if (ModalInfo.Ggroup[ChannelIndex, 21] == 112)
                {
                    // A failed lookup resets both to -1, which CalGlobalAxisIndex passes through
                    // as -1.
                    if (Direct.Channel.Positions.GetPolarAxisIndex(ChannelIndex, ref iLogAxX, ref iLogAxY) != 1)
                    { iLogAxX = -1; iLogAxY = -1; }
                    iLogAxX = CalGlobalAxisIndex(iLogAxX, ChannelIndex);
                    iLogAxY = CalGlobalAxisIndex(iLogAxY, ChannelIndex);
                }
                // The X axis value is treated as radius and the Y axis value as an angle in
                // degrees, and both are converted to Cartesian coordinates. Example: radius 10 at
                // 90 degrees gives X of about 0 and Y of 10.
                if (iLogAxX == GlobalAxisIndex || iLogAxY == GlobalAxisIndex)
                {
                    double dStartX = 0, dAngle = 0;
                    double iPosX = AxPosOffs[iLogAxX].iEndPosition;
                    double iPosY = AxPosOffs[iLogAxY].iEndPosition;

                    // End positions are used for both end and remainder requests; absolute
                    // positions are used only when neither is asked.
                    if (!Endpos && !Remaind)
                    { // absolut
                        iPosX = AxPosOffs[iLogAxX].iAbsPosition;
                        iPosY = AxPosOffs[iLogAxY].iAbsPosition;
                    }

                    // null point
                    if (!NullPoint)
                    {
                        iPosX += AxPosOffs[iLogAxX].iNullPoint; iPosY += AxPosOffs[iLogAxY].iNullPoint;
                    }
                    // length correction
                    if (!LengthKorr)
                    {
                        iPosX += AxPosOffs[iLogAxX].iLengthCorr; iPosY += AxPosOffs[iLogAxY].iLengthCorr;
                    }

                    // For a remainder, the start point is built from absolute positions in the
                    // same way, and the result is end minus start on the requested axis. dStartX
                    // holds the start Y when the Y axis is requested. Example: a start of radius
                    // 10 at 0 degrees and an end of radius 10 at 90 degrees give -10 on X and 10
                    // on Y.
                    if (Remaind)
                    {
                        double iStartX = AxPosOffs[iLogAxX].iAbsPosition;
                        double iStartY = AxPosOffs[iLogAxY].iAbsPosition;

                        // null point
                        if (!NullPoint)
                        {
                            iStartX += AxPosOffs[iLogAxX].iNullPoint; iStartY += AxPosOffs[iLogAxY].iNullPoint;
                        }
                        // length correction
                        if (!LengthKorr)
                        {
                            iStartX += AxPosOffs[iLogAxX].iLengthCorr; iStartY += AxPosOffs[iLogAxY].iLengthCorr;
                        }

                        dAngle = iStartY * Math.PI / 180;
                        // Y is computed before X is overwritten, because both need the unscaled
                        // radius still held in iStartX.
                        iStartY = iStartX * Math.Sin(dAngle);
                        iStartX = iStartX * Math.Cos(dAngle);
                        if (iLogAxX == GlobalAxisIndex) dStartX = iStartX;
                        else dStartX = iStartY;
                    }

                    // detect value
                    dAngle = iPosY * Math.PI / 180;
                    // Same ordering reason as for the start point: iPosX must still hold the
                    // radius when Y is derived.
                    iPosY = iPosX * Math.Sin(dAngle);
                    iPosX = iPosX * Math.Cos(dAngle);
                    if (iLogAxX == GlobalAxisIndex) ResValue = iPosX - dStartX;
                    else ResValue = iPosY - dStartX;
                }
            }

            if (GlobalAxisIndex == 0)
            {
                if (Endpos)
                {
                    double value = ResValue;
                    if (value != dSave)
                        dSave = value;
                }
            }
            // Diameter axes are shown doubled.
            if (Measure.Axes.AxData[GlobalAxisIndex].Diam) ResValue = ResValue * 2;
            double circVal = Measure.Axes.AxData[GlobalAxisIndex].CircVal;
            // The modulo is skipped for remainders. C# % keeps the dividend's sign, so with 360, a
            // value of 370 gives 10 and -30 stays -30.
            if (circVal > 0 && !Remaind) ResValue = ResValue % circVal;

            // Convert inch position
            bool IsLinear = true;
            // The Rotary flag is passed negated, so the inch conversion applies only to axes whose
            // Rotary flag is false.
            IsLinear = Measure.Axes.AxData[GlobalAxisIndex].Rotary;
            // Convert detail inch size
            ResValue = Channel.Positions.InchDetCalculatorIn(ResValue, ChannelIndex, !IsLinear);
            return ResValue;
        }

        /// <summary>
        /// Axis list refresh
        /// </summary>
        public static void RefreshAxisChange()
        {
            bool bChanged = false;
            for (int i = 0; i < Direct.Config.NumberOfChannels; i++)
            {
                if (Parameters.Params.ArrayChannelsUsed[i])
                {
                    // Each used channel is asked whether its axis assignment changed.
                    bChanged = Direct.Channel.Positions.GetAxisChange(i);
                    if (bChanged)
                    {
                        List<int> TemList = new List<int>();
                        int number = Direct.Channel.Positions.GetAxisNumber(i);
                        for (int j = 0; j < number; j++)
                        {
                            int type = -1;
                            Direct.Channel.Positions.GetAxisProp(i, j, ref type); // 0 lin, 1 rot, 2 virt
                            TemList.Add(type);
                        }
                        // Inserting at i and then removing the old entry at i + 1 replaces the
                        // channel's list in place, keeping list indices equal to channel indices.
                        // Init must have run so that entry i exists.
                        ChannelAxisList.Insert(i, TemList);
                        ChannelAxisList.RemoveAt(i + 1);
                        // Raised once per changed channel, after that channel's list is replaced.
                        EventAxisChangeFire(i);
                    }
                }
            }
        }

        /// <summary>
        /// Common offset refresh
        /// </summary>
        /// <returns>Common offset is</returns>
        public static bool RefreshCommonOffset()
        {
            int globalAxisIndex = -1;
            bool bYesValue = false;
            bool bAnyValue = false;
            for (int i = 0; i < Direct.Config.NumberOfChannels; i++)
            {
                if (Parameters.Params.ArrayChannelsUsed[i])
                {
                    bYesValue = false;
                    // The scan stops at the first axis with a nonzero offset.
                    for (int j = 0; j < ChannelAxisList[i].Count; j++)
                    {
                        globalAxisIndex = CalGlobalAxisIndex(j, i);
                        double val = 0;
                        // In client mode without a connection the read is skipped, val stays 0,
                        // and the channel counts as having no common offset.
                        if (!Direct.Config.HMIClientMode || Interface.Connected)
                            Direct.Channel.WorkOffsets.Get_Offset(-1, globalAxisIndex, ref val);
                        if (val != 0)
                        {
                            bYesValue = true;
                            bAnyValue = true;
                            break;
                        }
                    }
                    // The event fires only when a channel's flag flips, not on every poll.
                    if (bYesValue != CommonOffsetIs[i])
                    {
                        CommonOffsetIs[i] = bYesValue;
                        EventCommonOffsetIsFire(i);
                    }
                }
            }
            // True when any used channel has a nonzero value, whether or not a flag changed.
            return bAnyValue;
        }

        /// <summary>
        /// Last end position of the first axis
        /// </summary>
        private static double dSave = 0;
        #endregion
        #endregion
    }
}
