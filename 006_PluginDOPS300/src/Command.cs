/*
 * Holds one queued module command: its command code, three 16-bit parameters, an id, an iteration
 * budget with a running count, and an optional repeat delay in milliseconds. Commands compares
 * IterationsDone with Iterations to decide when to remove the command. checkDelayTime is what
 * advances that count, so each poll that finds the command due counts as one iteration.
 */
using System;
using JalsaLia;

namespace Plugin_DOPS_300
{
    namespace Core
    {

        public class Command
        {

            private M6Comands _m6command;
            private int _iterations;
            private int _iterationsDone;
            private UInt16 _param1;
            private UInt16 _param2;
            private UInt16 _param3;
            /// <summary>
            /// Repeat interval in milliseconds, compared with the elapsed
            /// TimeSpan.TotalMilliseconds; zero means the command never waits.
            /// </summary>
            private Int64 _delay;
            /// <summary>
            /// DateTime.Now ticks (100 ns units) at which the current wait began; reset by the
            /// Delay setter and after each elapsed interval.
            /// </summary>
            private Int64 _startTime;
            private int _cmdID;

            private bool _dontReportErrors = false;

            public M6Comands M6command
            {
                get { return _m6command; }
                set { _m6command = value; }
            }
            public int Iterations
            {
                get { return _iterations; }
                set { _iterations = value; }
            }
            public int IterationsDone
            {
                get { return _iterationsDone; }
                set { _iterationsDone = value; }
            }

            public int CmdID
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
                // Setting the delay also restarts the timer, so a command first becomes due one
                // full delay after this assignment.
                set {
                    _delay = value;
                    _startTime = DateTime.Now.Ticks;
                }
            }

            public bool DontReportErrors
            {
                get { return _dontReportErrors; }
                set { _dontReportErrors = value; }
            }


            /// <summary>
            /// Returns true while the command must still wait and false when it is due, and a due
            /// result also counts one iteration. Example: with Delay 250 and the timer started at 0
            /// ms, a call at 200 ms returns true. A call at 260 ms increments IterationsDone,
            /// restarts the timer and returns false.
            /// </summary>
            internal bool checkDelayTime()
            {
                if (_delay == 0)
                {
                    IterationsDone++;
                    return false;
                }

                Int64 currTime = DateTime.Now.Ticks;
                Int64 deltaTime = currTime - _startTime ;
                TimeSpan currSpan = new TimeSpan(deltaTime);
                if (currSpan.TotalMilliseconds > _delay)
                {
                    IterationsDone++;
                    _startTime = DateTime.Now.Ticks;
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
