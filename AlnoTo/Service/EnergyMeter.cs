/*
 * Wraps the Direct.Service.EnergyMeter calls: start and stop send control words, item fetches one
 * sample, and the time and meter properties query the device on every read. The data getter starts
 * sampling and drains samples into the fixed 100-entry pwrData array until the status stops
 * reporting run or the array fills, then returns that same array. The times of the drain steps are
 * appended to tx as text.
 */
using System;

namespace AlnoTo.Service
{
    public class EnergyMeter
    {
        /// <summary>
        /// Fixed at 100 slots and reused by every read of data; entries from an earlier read stay
        /// in place until they are overwritten.
        /// </summary>
        public Direct.Service.EnergyMeter.PWRDATA[] pwrData = new Direct.Service.EnergyMeter.PWRDATA[100];
        Direct.Service.EnergyMeter.PWRDATA testData = new Direct.Service.EnergyMeter.PWRDATA();
        /// <summary>
        /// rdMut and wrMut are filled by GetStatus, and their difference sets how many samples the
        /// inner loop tries to fetch.
        /// </summary>
        uint rdMut;
        uint wrMut;
        long sampleTime;
        float samplVal;
        uint startIdx = 0;
        uint ndx = 0;
        public DateTime t1;
        public DateTime t2;
        public DateTime t3;
        public DateTime t4;

        public string tx = "";

        public Direct.Service.EnergyMeter.PWRDATA[] data
        {
            get
            {
                // Resetting ndx makes each read of data fill pwrData again from slot 0.
                ndx = 0;
                t1 = DateTime.Now;
                // tx is only appended to and never cleared in this class, so it grows with every
                // read of data.
                tx += "t1=" + t1.ToString() + "." + string.Format("{0:000}", t1.Millisecond) + "\r\n";

                Direct.Service.EnergyMeter.ControlWord(Direct.Service.EnergyMeter.PWRCTRLW.pwrCTRL_START);

                // Loops while the status is run; each GetStatus call also refreshes rdMut and
                // wrMut, which bound the inner loop.
                while (Direct.Service.EnergyMeter.GetStatus(ref rdMut, ref wrMut) == Direct.Service.EnergyMeter.PWRRESULT.pwrRes_RUN)
                {
                    t2 = DateTime.Now;
                    startIdx = 0;
                    // The bound wrMut - rdMut is evaluated again on each pass, and GetStatus
                    // inside the loop updates both counters, so the count can change mid-loop; for
                    // example, wrMut 5 and rdMut 2 allow 3 passes unless a refresh changes them.
                    for (uint i = 0; i < (wrMut - rdMut); i++)
                    {
                        Direct.Service.EnergyMeter.GetStatus(ref rdMut, ref wrMut);
                        if (Direct.Service.EnergyMeter.GetSamples(ref testData, ref startIdx)
                            == Direct.Service.EnergyMeter.PWRRESULT.pwrRes_OK)
                        {
                            tx += "t2=" + t2.ToString() + "." + string.Format("{0:000}", t2.Millisecond) + " " + wrMut + ":" + rdMut
                                + "\r\n";
                            t3 = DateTime.Now;
                            tx += "t3=" + t3.ToString() + "." + string.Format("{0:000}", t3.Millisecond) + " " + wrMut + ":" + rdMut
                                + " i=" + i
                                + "\r\n";

                            // Once ndx reaches 100, the next good sample is not stored: STOP is
                            // sent and the inner loop ends.
                            if (ndx < pwrData.Length)
                            {
                                // Marker records the startIdx value that GetSamples left for this
                                // sample.
                                testData.Marker = startIdx;
                                pwrData[ndx] = testData;
                            }
                            else
                            {
                                Direct.Service.EnergyMeter.ControlWord(Direct.Service.EnergyMeter.PWRCTRLW.pwrCTRL_STOP);
                                t4 = DateTime.Now;
                                tx += "t4=" + t4.ToString() + "." + string.Format("{0:000}", t4.Millisecond)
                                    + "\r\n";
                                break;
                            }
                            ndx++;
                        }
                    }
                }
                return pwrData;
            }
        }

        public DateTime startTime
        {
            get
            {
                Direct.Service.EnergyMeter.GetTime(Direct.Service.EnergyMeter.PWRTIME.pwrTIME_Sample, ref sampleTime);
                // FromFileTime reads sampleTime as a Windows file time, in 100-nanosecond ticks
                // since 1601 UTC, and converts it to local time.
                return DateTime.FromFileTime(sampleTime);
            }
        }

        public DateTime nowTime
        {
            get
            {
                Direct.Service.EnergyMeter.GetTime(Direct.Service.EnergyMeter.PWRTIME.pwrTIME_Now, ref sampleTime);
                return DateTime.FromFileTime(sampleTime);
            }
        }

        public float enerMeter
        {
            get
            {
                Direct.Service.EnergyMeter.Value(Direct.Service.EnergyMeter.PWRVAL.pwrVAL_EnerMeter, ref samplVal);
                return samplVal;
            }
        }
        public DateTime userTime
        {
            get
            {
                Direct.Service.EnergyMeter.GetTime(Direct.Service.EnergyMeter.PWRTIME.pwrTIME_User, ref sampleTime);
                return DateTime.FromFileTime(sampleTime);
            }
        }
        public float userMeter
        {
            get
            {
                Direct.Service.EnergyMeter.Value(Direct.Service.EnergyMeter.PWRVAL.pwrVAL_UserMeter, ref samplVal);
                return samplVal;
            }
        }

        public Direct.Service.EnergyMeter.PWRRESULT start()
        {
            return Direct.Service.EnergyMeter.ControlWord(Direct.Service.EnergyMeter.PWRCTRLW.pwrCTRL_START);
        }

        public Direct.Service.EnergyMeter.PWRRESULT stop()
        {
            return Direct.Service.EnergyMeter.ControlWord(Direct.Service.EnergyMeter.PWRCTRLW.pwrCTRL_STOP);
        }

        public Direct.Service.EnergyMeter.PWRRESULT item(ref Direct.Service.EnergyMeter.PWRDATA testData, ref uint startIdx)
        {
            return Direct.Service.EnergyMeter.GetSamples(ref testData, ref startIdx);
        }

    }



}
