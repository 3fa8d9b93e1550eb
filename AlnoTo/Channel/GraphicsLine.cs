/*
 * Polls each channel marked used for its graph data and raises EventGraphData when that channel's
 * zero/non-zero state flips. RefreshGraph detects the change, and EventGraphDataFire delivers it,
 * on the thread of AutoRefresh.MainControl when that control is set.
 */
using System;
using System.Windows.Forms;
using AlnoTo.Direct.Channel;
using AlnoTo.Direct.EtherCAT;

namespace AlnoTo.Channel
{
    public class GraphicsLine
    {
        public delegate void EventGraphDataDelegate(int chIndex, int DataLength, bool wasClear, System.EventArgs e);
        private static EventGraphDataDelegate _rGraphData;

        /// <summary>
        /// Shared by all channels. Each GetGrapPuffDistance call may overwrite it, so the value
        /// passed to the event is the one from the current channel's call.
        /// </summary>
        private static bool getClearStart = false;
        public static int[] GrapPuffDistance = new int[Direct.Config.NumberOfChannels];
        /// <summary>
        /// Last seen non-zero state per channel. It starts all false, so a channel whose first
        /// reading is zero fires nothing.
        /// </summary>
        public static bool[] GrapPuffDistanceBool = new bool[Direct.Config.NumberOfChannels];

        public static void RefreshGraph()
        {
            for (int iCh = 0; iCh < Direct.Config.NumberOfChannels; iCh++)
            {
                if (Parameters.Params.ArrayChannelsUsed[iCh])
                {
                    bool isNonZero = Convert.ToBoolean(Direct.Channel.GraphicsLine.GetGrapPuffDistance(iCh, ref GrapPuffDistance[iCh], ref getClearStart));

                    if (isNonZero != GrapPuffDistanceBool[iCh])
                    {
                        GrapPuffDistanceBool[iCh] = isNonZero;

                        // A flip to non-zero always fires, but a flip back to zero fires only when
                        // the clear flag is set.
                        if (isNonZero || getClearStart)
                            EventGraphDataFire(iCh, GrapPuffDistance[iCh], getClearStart);
                    }
                }
            }
        }


        public static event EventGraphDataDelegate EventGraphData
        {
            add
            {
                _rGraphData += value;
            }
            remove
            {
                _rGraphData -= value;
            }
        }

        public static void EventGraphDataFire(int chIndex, int DataLength, bool wasClear)
        {
            //Raise my event

            if (_rGraphData != null)
            {
                // Control.Invoke runs the handlers synchronously on the control's thread, so the
                // polling caller blocks until they return.
                if (AutoRefresh.MainControl != null)
                    AutoRefresh.MainControl.Invoke(_rGraphData, chIndex, DataLength, wasClear, new System.EventArgs());
                else
                    _rGraphData.Invoke(chIndex, DataLength, wasClear, new System.EventArgs());
            }
        }
    }
}
