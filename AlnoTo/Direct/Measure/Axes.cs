/*
 * Defines axis snapshot types and dispatches each axis query to AxesSerialize or AxesDLL, chosen
 * per call by Config.HMIClientMode. tAxData keeps one axis snapshot in private fields behind
 * properties, storing flags as bytes and exposing them as booleans. tAxInfo is a smaller snapshot
 * with public fields. The grid-test calls all take an axis number, and GetAxGridT returns a
 * GridTestStat value. Each wrapper passes its arguments and results through unchanged.
 */
using System;


namespace AlnoTo.Direct.Measure
{
    public class Axes
    {
        /// <summary>
        /// C# structs have sequential layout by default, so the declaration order of the fields
        /// below is the order of the filled data; reordering fields changes that layout.
        /// </summary>
        public struct tAxData
        {
            int axNr;
            public int AxNr
            {
                get { return axNr; }
                set { axNr = value; }
            }

            /// <summary>
            /// Stored as the PhysAxStates enum, whose underlying type is int by default.
            /// </summary>
            PhysAxStates status;
            public PhysAxStates Status
            {
                get { return status; }
                set { status = value; }
            }

            double comPos;
            public double ComPos
            {
                get { return comPos; }
                set { comPos = value; }
            }

            double actPos;
            public double ActPos
            {
                get { return actPos; }
                set { actPos = value; }
            }

            double folErr;
            public double FolErr
            {
                get { return folErr; }
                set { folErr = value; }
            }

            double comVel;
            public double ComVel
            {
                get { return comVel; }
                set { comVel = value; }
            }

            double command;
            public double Command
            {
                get { return command; }
                set { command = value; }
            }

            double posErr;
            public double PosErr
            {
                get { return posErr; }
                set { posErr = value; }
            }

            double tach;
            public double Tach
            {
                get { return tach; }
                set { tach = value; }
            }

            double rotPos;
            public double RotPos
            {
                get { return rotPos; }
                set { rotPos = value; }
            }

            double perPos;
            public double PerPos
            {
                get { return perPos; }
                set { perPos = value; }
            }

            double mSDiff;
            public double MSDiff
            {
                get { return mSDiff; }
                set { mSDiff = value; }
            }

            /// <summary>
            /// Stored as a byte. The getter treats any nonzero value as true and the setter writes
            /// 1 or 0, so a stored 2 reads as true and is written back as 1. The other flag
            /// properties below follow the same pattern.
            /// </summary>
            Byte refOk;
            public Boolean RefOk
            {
                get { return Convert.ToBoolean(refOk); }
                set { refOk = Convert.ToByte(value); }
            }

            Byte mtnDis;
            public Boolean MtnDis
            {
                get { return Convert.ToBoolean(mtnDis); }
                set { mtnDis = Convert.ToByte(value); }
            }

            int curVal;
            public int CurVal
            {
                get { return curVal; }
                set { curVal = value; }
            }

            double phaseVal;
            public double PhaseVal
            {
                get { return phaseVal; }
                set { phaseVal = value; }
            }

            double circVal;
            public double CircVal
            {
                get { return circVal; }
                set { circVal = value; }
            }

            Byte diam;
            public Boolean Diam
            {
                get { return Convert.ToBoolean(diam); }
                set { diam = Convert.ToByte(value); }
            }

            Byte visible;
            public Boolean Visible
            {
                get { return Convert.ToBoolean(visible); }
                set { visible = Convert.ToByte(value); }
            }

            Byte rotary;
            public Boolean Rotary
            {
                get { return Convert.ToBoolean(rotary); }
                set { rotary = Convert.ToByte(value); }
            }

            /// <summary>
            /// There is no setter, so this value only arrives when the whole struct is filled, for
            /// example by GetAxData.
            /// </summary>
            double tachReal;
            public double TachReal
            {
                get { return tachReal; }
            }

            Byte lck;
            public Boolean Lock
            {
                get { return Convert.ToBoolean(lck); }
                set { lck = Convert.ToByte(value); }
            }

            int supMaster;
            public int SupMaster
            {
                get { return supMaster; }
                set { supMaster = value; }
            }

            int mmi;
            public int MMI
            {
                get { return mmi; }
                set { mmi = value; }
            }

            int msu;
            public int MSU
            {
                get { return msu; }
                set { msu = value; }
            }

            /// <summary>
            /// Exposed as NeedSave over the posSave byte, with the same 0/1 conversion as RefOk.
            /// </summary>
            Byte posSave;
            public Boolean NeedSave
            {
                get { return Convert.ToBoolean(posSave); }
                set { posSave = Convert.ToByte(value); }
            }

            Byte plcAxis;
            public Boolean PLCAxis
            {
                get { return Convert.ToBoolean(plcAxis); }
                set { plcAxis = Convert.ToByte(value); }
            }
            double dualPosErr;

            /// <summary>
            /// double
            /// </summary>
            public double DualPosErr
            {
                get { return dualPosErr; }
                set { dualPosErr = value; }
            }
            double dualPosVal;
            public double DualPosVal
            {
                get { return dualPosVal; }
                set { dualPosVal = value; }
            }
            double maxePosErr;

            public double MaxePosErr
            {
                get { return maxePosErr; }
                set { maxePosErr = value; }
            }
        };

        /// <summary>
        /// Each value is given explicitly, so declaration order does not matter: AxLoopOpen is 2
        /// though it is listed after AxAlarm at 3. The Status fields carry these numbers, not the
        /// names.
        /// </summary>
        public enum PhysAxStates
        {
            /// <summary>
            ///  mtnDis = 1: inhibited
            /// </summary>
            AxVirtual = 0,

            AxLoopClosed = 1,           // only 'physax' state
            AxAlarm = 3,
            AxLoopOpen = 2,             // (only supmaster)
            AxDisabled = 4,
            AxNotUsed = 5,              // (state of a UnUse axis)
            AxFeedbErr = 6,
            AxServoErr = 7,
            AxMeasErr = 8,
            AxSyncErr = 9
        };

        /// <summary>
        /// Fields are public and stored without conversion, unlike tAxData; Status uses the same
        /// PhysAxStates values.
        /// </summary>
        public struct tAxInfo
        {
            public PhysAxStates Status;

            public double Destination;

            public double Position;

            public double Lag;

            public double Test;
        }

        /// <summary>
        /// The chosen back end fills p in place; the returned byte is passed through untouched.
        /// </summary>
        public static byte GetAxData(ref tAxData p, int AxNr)
        {
            if (Config.HMIClientMode)
            {
                return AxesSerialize.GetAxData(ref p, AxNr);
            }
            else
            {
                return AxesDLL.GetAxData(ref p, AxNr);
            }
        }

        /// <summary>
        /// Takes only the axis number; GetAxGridT and CancelAxGridT use the same number to address
        /// the same axis.
        /// </summary>
        public static byte AskAxGridT(int AxNr)
        {
            if (Config.HMIClientMode)
            {
                return AxesSerialize.AskAxGridT(AxNr);
            }
            else
            {
                return AxesDLL.AskAxGridT(AxNr);
            }
        }

        /// <summary>
        /// Only TestEnd is numbered and the rest count up from it: Request is 1, WaitFirst 2,
        /// Request2 3 and WaitSecond 4.
        /// </summary>
        public enum GridTestStat
        {
            TestEnd = 0,
            Request,
            WaitFirst,
            Request2,
            WaitSecond
        }

        /// <summary>
        /// pos and imp come back by ref; callers compare the returned value with the GridTestStat
        /// states, where TestEnd is 0.
        /// </summary>
        public static GridTestStat GetAxGridT(int AxNr, ref double pos, ref double imp)
        {
            if (Config.HMIClientMode)
            {
                return AxesSerialize.GetAxGridT(AxNr, ref pos, ref imp);
            }
            else
            {
                return AxesDLL.GetAxGridT(AxNr, ref pos, ref imp);
            }
        }

        public static byte CancelAxGridT(int AxNr)
        {
            if (Config.HMIClientMode)
            {
                return AxesSerialize.CancelAxGridT(AxNr);
            }
            else
            {
                return AxesDLL.CancelAxGridT(AxNr);
            }
        }

        /// <summary>
        /// pos is a 64-bit long that the back end writes for index idx.
        /// </summary>
        public static byte GetNDatPos(ref long pos, int idx)
        {
            if (Config.HMIClientMode)
            {
                return AxesSerialize.GetNDatPos(ref pos, idx);
            }
            else
            {
                return AxesDLL.GetNDatPos(ref pos, idx);
            }
        }

        /// <summary>
        /// Returns a char rather than the byte the other wrappers use; p is filled in place.
        /// </summary>
        public static char GetAxInfo(ref tAxInfo p, int AxNr)
        {
            if (Config.HMIClientMode)
            {
                return AxesSerialize.GetAxInfo(ref p, AxNr);
            }
            else
            {
                return AxesDLL.GetAxInfo(ref p, AxNr);
            }
        }
    }
}
