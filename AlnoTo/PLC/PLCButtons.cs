/*
 * Keeps a cached copy of the PLC button word and raises EventPLCButtonState when polling finds
 * that it changed. RefreshPLCButton reads the word, compares it with PLCButtonsState and fires
 * only on a difference. SetPLCButtonsState writes a word to the PLC without updating the cache.
 */
using System;
using System.Collections.Generic;

namespace AlnoTo.PLC
{
    public class PLCButtons
    {
        static public uint PLCButtonsState = 0;
        public delegate void EventPLCButtonStateDelegate(EventArgs e);
        static private EventPLCButtonStateDelegate _rPLCButtonState;

        static public void RefreshPLCButton()
        {
            uint val = 0;

            // Both conditions must hold: a read that does not return 1 is ignored, and an
            // unchanged value raises nothing, so repeated polling fires once per change.
            if (AlnoTo.Direct.PLC.PLCButtons.PlcGetMsg(ref val, 0) == 1 && val != PLCButtonsState)
            {
                PLCButtonsState = val;
                EventPLCButtonStateFire();
            }
        }

        static public uint GetPLCButtonsState()
        {
            return PLCButtonsState;
        }

        static public bool SetPLCButtonsState(uint Value)
        {
            int ret;

            // set PLCButtons
            ret = AlnoTo.Direct.PLC.PLCButtons.PlcSetMsg(Value, 0);

            return (ret == 1) ? true : false;
        }

        static public event EventPLCButtonStateDelegate EventPLCButtonState
        {
            add { _rPLCButtonState = (EventPLCButtonStateDelegate)Delegate.Combine(_rPLCButtonState, value); }
            remove { _rPLCButtonState = (EventPLCButtonStateDelegate)Delegate.Remove(_rPLCButtonState, value); }
        }

        static private void EventPLCButtonStateFire()
        {
            if (_rPLCButtonState != null)
            {
                // When MainControl exists, the handlers are run through its Invoke; otherwise they
                // are called directly on the thread that polled.
                if (AutoRefresh.MainControl != null)
                {
                    AutoRefresh.MainControl.Invoke(_rPLCButtonState, new EventArgs());
                }
                else
                {
                    _rPLCButtonState(new EventArgs());
                }
            }
        }
    }
}
