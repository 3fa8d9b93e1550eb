using System;

namespace AlnoTo.Direct.Measure
{
    /// <summary>
    /// Static interface-class containing all Spindles related functions 
    /// </summary>
    public class Spindles
    {
        /// <summary>
        /// spindle data structure
        /// </summary>
        public struct tSpData
        {
            int spNr;
            Axes.PhysAxStates status;
            double comPos;
            double actPos;
            double folErr;
            double comVel;
            double command;
            double posErr;
            double nSet;
            double nInt;
            double nCom;
            double eCikl;
            int range;
            int mCode;
            int overR;
            int curVal;
            int myChannel;
            double syncDiff;
            double phaseShift;
            byte dispdis;
            double angle;
            byte ovrDis;
            byte dispCPos;
            byte refOk;
            int tCode;
            ulong rndNum;
            double gridShEcikl;
            double maxePosErr;
            /// <summary>
            /// Physical number of spindle
            /// </summary>
            public int SpNr
            {
                get { return spNr; }
                set { spNr = value; }
            }
            /// <summary>
            /// status of spindle
            /// </summary>
            public Axes.PhysAxStates Status
            {
                get { return status; }
                set { status = value; }
            }

            /// <summary>
            /// Commanded setposition of spindle
            /// </summary>
            public double ComPos
            {
                get { return comPos; }
                set { comPos = value; }
            }
            /// <summary>
            /// MachinePos of spindle
            /// </summary>
            public double ActPos
            {
                get { return actPos; }
                set { actPos = value; }
            }
            /// <summary>
            /// current error between setpos and actpos
            /// </summary>
            public double FolErr
            {
                get { return folErr; }
                set { folErr = value;; }
            }
            /// <summary>
            /// commanded velocity of spindle
            /// </summary>
            public double ComVel
            {
                get { return comVel; }
                set { comVel = value; }
            }
            /// <summary>
            /// control output, interpolator to servo
            /// </summary>
            public double Command
            {
                get { return command; }
                set { command = value; }
            }
            /// <summary>
            /// Actual position error
            /// </summary>
            public double PosErr
            {
                get { return posErr; }
                set { posErr = value; }
            }
            /// <summary>
            /// speed setting value (speed in drive)
            /// </summary>
            public double NSet
            {
                get { return nSet; }
                set { nSet = value; }
            }
            /// <summary>
            /// Actual speed (speed in drive)
            /// </summary>
            public double NAkt
            {
                get { return nInt; }
                set { nInt = value; }
            }
            /// <summary>
            /// actual commanded speed of spindel
            /// </summary>
            public double NCom
            {
                get { return nCom; }
                set { nCom = value; }
            }
            /// <summary>
            /// spindle's actual rotationangle
            /// </summary>
            public double ECikl
            {
                get { return eCikl; }
                set { eCikl = value; }
            }
            /// <summary>
            /// actual clutch range of spindle
            /// </summary>
            public int Range
            {
                get { return range; }
                set { range = value; }
            }
            /// <summary>
            /// actual M code of spindle
            /// </summary>
            public int MCode
            {
                get { return mCode; }
                set { mCode = value; }
            }
            /// <summary>
            /// override value of spindle
            /// </summary>
            public int OverR
            {
                get { return overR; }
                set { overR = value; }
            }
            /// <summary>
            /// value of spindle-dry-run
            /// </summary>
            public int CurVal
            {
                get { return curVal; }
                set { curVal = value; }
            }
            /// <summary>
            /// channel number of spindle
            /// </summary>
            public int MyChannel
            {
                get { return myChannel; }
                set { myChannel = value; }
            }
            /// <summary>
            /// spindle compensation slack
            /// ActCompSlack
            /// </summary>
            public double SyncDiff
            {
                get { return syncDiff; }
                set { syncDiff = value; }
            }
            /// <summary>
            /// AccFipPhaseMaster
            /// irgend ein phasenwinkel?
            /// </summary>
            public double PhaseShift
            {
                get { return phaseShift; }
                set { phaseShift = value; }
            }
            /// <summary>
            /// spindle in s-mode?
            /// </summary>
            public bool DispDis
            {
                get { return Convert.ToBoolean(dispdis); }
                set { dispdis = Convert.ToByte(value); }
            }
            /// <summary>
            /// AccMasterOffsAng
            /// Spindle-Offset Spindle reference
            /// </summary>
            public double Angle
            {
                get { return angle; }
                set { angle = value; }
            }
            /// <summary>
            /// Feed disabling of spindle
            /// </summary>
            public bool OvrDis
            {
                get { return Convert.ToBoolean(ovrDis); }
                set { ovrDis = Convert.ToByte(value); }
            }
            /// <summary>
            /// switch to s-mode?
            /// </summary>
            public bool DispCPos
            {
                get { return Convert.ToBoolean(dispCPos); }
            }
            /// <summary>
            /// Spindle reference?
            /// Referenz hergestellt??
            /// AccMasterSyncOk
            /// </summary>
            public bool RefOk
            {
                get { return Convert.ToBoolean(refOk); }
            }
            /// <summary>
            /// current T code of spindle
            /// </summary>
            public int TCode
            {
                get { return tCode; }
            }

            /// <summary>
            /// spindle's actual random counter value
            /// </summary>
            public ulong RndNum
            {
                get { return rndNum; }
            }
            /// <summary>
            /// spindle's actual rotationangle, if first grid mark is passed
            /// </summary>
            public double ECiklGridSh
            {
                get { return gridShEcikl; }
            }
            /// <summary>
            /// max pos error
            /// </summary>
            public double MaxePosErr
            {
                get { return maxePosErr; }
                set { maxePosErr = value; }
            }
        }

        /// <summary>
        /// function to get spindle data of selected spindle by spindle number
        /// </summary>
        /// <param name="p">spindle data</param>
        /// <param name="SpNr">physical Number of (current) spindel</param>
        /// <returns>1 ok, 0 fail</returns>
        public static byte GetSpData(ref tSpData p, int SpNr)
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.Measure.SpindlesSerialize.GetSpData(ref p, SpNr);

            return SpindlesDLL.GetSpData(ref p, SpNr);
        }
        
        /// <summary>
        /// demand spindle grid tolerance
        /// </summary>
        /// <param name="AxNr">physical number of spindle</param>
        /// <returns>1: ok, 0: fail</returns>
        public static byte AskSpGridT(int AxNr)
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.Measure.SpindlesSerialize.AskSpGridT(AxNr);

            return SpindlesDLL.AskSpGridT(AxNr);
        }

        /// <summary>
        /// retrieve grid marks of spindle
        /// </summary>
        /// <param name="AxNr">physical number of spindle</param>
        /// <param name="pos">position of grid tolerance from axis ref-mark (rad or mm dependant on parameter)</param>
        /// <param name="imp">pulses per rotation</param>
        /// <returns>ok = &gt; 0, error &lt; 0, undone = 0 (only in this case, AskSpGridT neds to be called again!)</returns>
        public static Axes.GridTestStat GetSpGridT(int AxNr, ref double pos, ref double imp)
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.Measure.SpindlesSerialize.GetSpGridT(AxNr, ref pos, ref imp);

            return SpindlesDLL.GetSpGridT(AxNr, ref pos, ref imp);
        }

        /// <summary>
        /// cancel retrieving grid marks
        /// </summary>
        /// <param name="AxNr">physical number of spindle</param>
        /// <returns>1: ok, 0: fail</returns>
        public static byte CancelSpGridT(int AxNr)
        {
            if (Config.HMIClientMode)
                return AlnoTo.Direct.Measure.SpindlesSerialize.CancelSpGridT(AxNr);

            return SpindlesDLL.CancelSpGridT(AxNr);
        }
    }
}
