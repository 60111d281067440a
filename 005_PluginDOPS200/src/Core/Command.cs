/*
 * Holds one command code with three 16-bit parameters, an iteration count and a delay, and
 * checkDelayTime reports whether that delay is still running, counting an iteration once it has
 * passed. The wait is measured from the moment Delay was last assigned.
 */
using System;
using JalsaLia;

namespace Plugin_DOPS_200.Core
{
    /// <summary>
    /// Class containing the info for the commands to be executed
    /// </summary>
    public class Command
    {
        private M6Comands _m6command;
        private Int32 _iterations;
        private Int32 _iterationsDone;
        private UInt16 _param1;
        private UInt16 _param2;
        private UInt16 _param3;
        /// <summary>
        /// Wait in milliseconds, checked by checkDelayTime; zero means no wait.
        /// </summary>
        private Int64 _delay;
        /// <summary>
        /// Ticks of DateTime.Now taken when Delay was last set; nothing else writes it.
        /// </summary>
        private Int64 _startTime;
        private Int32 _cmdID;
        private Boolean _dontReportErrors;

        public M6Comands M6command
        {
            get { return _m6command; }
            set { _m6command = value; }
        }
     
        public Int32 Iterations
        {
            get { return _iterations; }
            set { _iterations = value; }
        }


        /// <summary>
        /// How many iterations done for this command
        /// </summary>
        public Int32 IterationsDone
        {
            get { return _iterationsDone; }
            set { _iterationsDone = value; }
        }

        /// <summary>
        /// The id of the command
        /// </summary>
        public Int32 CmdID
        {
            get { return _cmdID; }
            set { _cmdID = value; }
        }


        public UInt16 Param1
        {
            get { return _param1; }
            set { _param1 = value; }
        }

        public UInt16 Param2
        {
            get { return _param2; }
            set { _param2 = value; }
        }

        public UInt16 Param3
        {
            get { return _param3; }
            set { _param3 = value; }
        }

        public Int64 Delay
        {
            get { return _delay; }
            set { _delay = value;
                // Assigning Delay, even with the same value, restarts the wait from now.
                _startTime = DateTime.Now.Ticks;
            }
        }

        /// <summary>
        /// Gets or sets whether to not report any commands that fails
        /// </summary>
        public Boolean DontReportErrors
        {
            get { return _dontReportErrors; }
            set { _dontReportErrors = value; }
        }


        /// <summary>
        /// Returns true while still waiting; otherwise increments IterationsDone and returns false.
        /// Every false call counts one iteration, so polling after the delay has passed adds one
        /// each time. With Delay = 500, a call 300 ms after setting returns true and a call at 600
        /// ms returns false.
        /// </summary>
        internal bool checkDelayTime()
        {
            if (_delay == 0)
            {
                IterationsDone++;
                return false;
            }
            else
            {
                Int64 endTime = DateTime.Now.Ticks;
                // Elapsed time in ticks of 100 ns, converted to milliseconds by the TimeSpan
                // below.
                Int64 timenow = endTime - _startTime;

                TimeSpan SpanTime = new TimeSpan(timenow);
                // Strictly greater, so an elapsed time exactly equal to the delay still counts as
                // waiting.
                if (SpanTime.TotalMilliseconds > _delay)
                {
                    IterationsDone++;
                    return false;
                }
                else
                {
                    return true;
                }

            }
        }


    }
}
