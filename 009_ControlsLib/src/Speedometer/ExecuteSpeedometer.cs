/*
 * Times a span between SetStart and SetEnd and writes it to trace output, together with the
 * longest span recorded so far. The on/off flag and the longest-time record are static, so every
 * instance shares them. SetStart and SetEnd should both run before Print; otherwise the span is
 * taken from default DateTime values.
 */
using System;
using System.Runtime.CompilerServices;

namespace ControlsLib.Speedometer
{
    public class ExecuteSpeedometer
    {
        private DateTime mdtInDate;
        private DateTime mdtOutDate;
        private static string mstrIDMostTime;
        private string mstrID = string.Empty;
        private static bool mblnOn = true;
        private static TimeSpan mtsMostTime = TimeSpan.Zero;

        public ExecuteSpeedometer()
        {
        }
        public ExecuteSpeedometer(String strID)
        {
            mstrID = strID;
        }
        /// <summary>
        /// Because the flag is static, switching it off silences Print on every instance.
        /// </summary>
        public bool blnOn
        {
            set
            {
                mblnOn = value;
            }
        }
        public void SetStart()
        {
            mdtInDate = DateTime.Now;
        }
        public void SetEnd()
        {
            mdtOutDate = DateTime.Now;
        }
        public void Print()
        {
            if (mblnOn)
            {
                TimeSpan tsTime = mdtOutDate - mdtInDate;

                // Only a strictly longer span replaces the shared maximum, so on a tie the first
                // ID is kept.
                if (tsTime > mtsMostTime)
                {
                    mtsMostTime = tsTime;
                    mstrIDMostTime = mstrID;
                }
                System.Diagnostics.Trace.WriteLine("<------------------------------------------------------------------->");

                System.Diagnostics.Trace.WriteLine("Medição de tempo : " + tsTime.ToString() + "   " + mstrID);
                System.Diagnostics.Trace.WriteLine("Maior tempo      : " + mtsMostTime.ToString() + "   " + mstrIDMostTime);


            }
        }
        /// <summary>
        /// Clears the shared record for all instances, not just this one.
        /// </summary>
        public void ClearMostTime()
        {
            mstrIDMostTime = String.Empty;
            mtsMostTime = TimeSpan.Zero;
        }



    }
}
