using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Plugin_DOPS_200.Core
{
    /// <summary>
    /// One entry per command code; removals are queued in delArray and take effect only in
    /// runRemoveCommands.
    /// </summary>
    public class Commands
    {
        /// <summary>
        /// Array of commands. See <see cref="Command"/> class for detailed information.
        /// </summary>
        private Dictionary<JalsaLia.M6Comands, Command> cmdArray = new Dictionary<JalsaLia.M6Comands, Command>();
        /// <summary>
        /// Codes waiting for removal, guarded by their own lock; duplicates here are harmless
        /// because removal checks ContainsKey.
        /// </summary>
        private List<JalsaLia.M6Comands> delArray = new List<JalsaLia.M6Comands>();
        /// <summary>
        /// Returns the list of commands. Could be differed in another class by encapsulating
        /// into another array to be easier to work with it.
        /// </summary>
        public List<Command> CmdList
        {
            get
            {
                lock (cmdArray)
                {
                    // Returns a new list each call, so callers may enumerate it without the lock,
                    // but the Command objects are the live ones.
                    List<Command> cmds = new List<Command>();
                    foreach (KeyValuePair<JalsaLia.M6Comands, Command> kvp in cmdArray)
                    {
                        Command currCmd = kvp.Value;
                        cmds.Add(currCmd);
                    }
                    return cmds;
                }
            }
        }

        /// <summary>
        /// Adds command to the array without delay.
        /// </summary>
        /// <param name="cmd">Command code as <see cref="JalsaLia.M6Comands"/></param>
        /// <param name="iterations">How many sends are needed
        /// 0 - continuous, >0 - fixed</param>
        /// <param name="cmdID">Command id to be passed to the driver</param>        
        /// <param name="param1">Command parameter 1</param>
        /// <param name="param2">Command parameter 2</param>
        /// <param name="param3">Command parameter 3</param>
        public void AddCommand(JalsaLia.M6Comands cmd, int iterations, bool dontReportErrors, int cmdID = 0, UInt16 param1 = 0, UInt16 param2 = 0, UInt16 param3 = 0)
        {
            AddCommandDelayed(cmd, iterations, 0, dontReportErrors, cmdID, param1, param2, param3);
        }

        public void AddCommand(JalsaLia.M6Comands cmd, int iterations, int cmdID = 0, UInt16 param1 = 0, UInt16 param2 = 0, UInt16 param3 = 0)
        {
            AddCommandDelayed(cmd, iterations, 0, cmdID, param1, param2, param3);
        }

        /// <summary>
        /// Adds command to the array.
        /// </summary>
        /// <param name="cmd">Command code as <see cref="JalsaLia.M6Comands"/></param>
        /// <param name="iterations">How many sends are needed
        /// 0- infinitive, >0 - fixed</param>
        /// <param name="delay">Delay in ms between command requests</param>
        /// <param name="cmdID">Command id to be passed to the driver</param>
        /// <param name="param1">Command parameter 1</param>
        /// <param name="param2">Command parameter 2</param>
        /// <param name="param3">Command parameter 3</param>
        public void AddCommandDelayed(JalsaLia.M6Comands cmd, int iterations, int delay, bool dontReportErrors,  int cmdID = 0, UInt16 param1 = 0, UInt16 param2 = 0, UInt16 param3 = 0)
        {
            lock (cmdArray)
            {
                // A code already queued is ignored, so its iterations and parameters stay as first
                // added until it is removed.
                if (cmdArray.ContainsKey(cmd))
                    return;
                cmdArray.Add(cmd, new Command
                {
                    M6command = cmd,
                    Iterations = iterations,
                    IterationsDone = 0,
                    CmdID = cmdID,
                    Param1 = param1,
                    Param2 = param2,
                    Param3 = param3,
                    Delay = delay,
                    DontReportErrors = dontReportErrors
                });
            }
        }

        /// <summary>
        /// This overload never sets DontReportErrors, so the Command keeps its default for it.
        /// </summary>
        public void AddCommandDelayed(JalsaLia.M6Comands cmd, int iterations, int delay, int cmdID = 0, UInt16 param1 = 0, UInt16 param2 = 0, UInt16 param3 = 0)
        {
            lock (cmdArray)
            {
                if (cmdArray.ContainsKey(cmd))
                    return;
                cmdArray.Add(cmd, new Command
                    {
                        M6command = cmd,
                        Iterations = iterations,
                        IterationsDone = 0,
                        CmdID = cmdID,
                        Param1 = param1,
                        Param2 = param2,
                        Param3 = param3,
                        Delay = delay
                    });
            }
        }

        /// <summary>
        /// Adds required commands for status polling.
        /// </summary>
        public void AddStatusCommands()
        {
            // Iterations 0 keeps these polling commands until they are removed; 1 sends once.
            AddCommand(JalsaLia.M6Comands.COMMAND_READSTATUS, 0);
            AddCommand(JalsaLia.M6Comands.COMMAND_READMEASDATA, 0);
            AddCommand(JalsaLia.M6Comands.COMMAND_READGLOBALPUSH, 0);
            AddCommand(JalsaLia.M6Comands.COMMAND_ALIVE, 1);
            AddCommand(JalsaLia.M6Comands.COMMAND_VERSION, 1);
        }

        /// <summary>
        /// Adds basic configuration commands.
        /// </summary>
        /// <param name="bOverwriteConfiguration">If set then the current device configuration will be overwriten
        ///  by the program settings. Otherwise even checked checkboxes will have to be clicked once 
        ///  to be sent with the communication</param>
        public void AddConfigCommands(bool bOverwriteConfiguration = false)
        {
            // Positional arguments map to cmdID 0, param1 0, param2 0, so the overwrite flag
            // travels in Param3 (1 or 0).
            AddCommand(JalsaLia.M6Comands.COMMAND_READCONFIG, 1, 0, 0, 0, (UInt16)(bOverwriteConfiguration ? 1 : 0));
            AddCommand(JalsaLia.M6Comands.COMMAND_READPUSHSETTINGS, 1, 0, 0, 0, (UInt16)(bOverwriteConfiguration ? 1 : 0));
        }

        public void SendConfiguration1()
        {
            // The status poll is only queued for removal here; it leaves the array at the next
            // runRemoveCommands, while the write is added at once.
            RemoveCommand(JalsaLia.M6Comands.COMMAND_READSTATUS);
            AddCommand(JalsaLia.M6Comands.COMMAND_WRITECONFIG, 1);
        }

        public void SendConfiguration2()
        {
            RemoveCommand(JalsaLia.M6Comands.COMMAND_READSTATUS);
            AddCommand(JalsaLia.M6Comands.COMMAND_WRITEPUSHSETTINGS, 1);
            AddCommand(JalsaLia.M6Comands.COMMAND_STARTALL, 1);
        }


        private bool bDeleteCheck = false;
        
        /// <summary>
        /// Chechs if the command needs to be deleted.
        /// </summary>
        public void CheckCommand(Command cmd)
        {
            // Only raises the flag; a continuous command (Iterations 0, IterationsDone 0) matches
            // here but is kept by the check in runRemoveCommands.
            if (cmd.IterationsDone == cmd.Iterations)
                bDeleteCheck = true;
        }

        /// <summary>
        /// This function is thread safe.
        /// Removes command from the array of commands.
        /// </summary>
        public void RemoveCommand(JalsaLia.M6Comands cmd)
        {
            lock (delArray)
            {
                if (!delArray.Contains(cmd))
                {
                    delArray.Add(cmd);
                    bDeleteCheck = true;
                }
            }
        }

        public void RemoveAllCommands()
        {
            lock (cmdArray)
            lock (delArray)
            {
                // Queues every current code, so after the next runRemoveCommands the array is
                // empty.
                delArray.AddRange(cmdArray.Keys);
                bDeleteCheck = true;
            }
        }

        /// <summary>
        /// Removes commands. Supposed to be called in context of some main thread.
        /// </summary>
        public void runRemoveCommands()
        {
            // Cheap exit without locking when nothing has asked for removal.
            if (!bDeleteCheck)
                return;
            // Locks are taken as cmdArray then delArray; other methods holding both take them in
            // the same order, so keep this order.
            lock (cmdArray)
            {
                Command currCmd;
                lock (delArray)
                {
                    foreach (KeyValuePair<JalsaLia.M6Comands, Command> kvp in cmdArray)
                    {
                        currCmd = kvp.Value;
                        //remove commands that have done all their iterations
                        if (currCmd.IterationsDone != 0 && currCmd.IterationsDone == currCmd.Iterations)
                        {
                            Trace.WriteLine("Remove command: " + currCmd.M6command + " IterationsDone: " + currCmd.IterationsDone);
                            // Finished codes are collected first and removed in the next loop,
                            // because the dictionary cannot change while being enumerated.
                            delArray.Add(currCmd.M6command);
                        }
                    }

                    foreach (JalsaLia.M6Comands cmd in delArray)
                    {
                        if (cmdArray.ContainsKey(cmd))
                            cmdArray.Remove(cmd);
                    }
                    delArray.Clear();
                    // Cleared under both locks, so a RemoveCommand waiting on delArray sets the
                    // flag again afterwards.
                    bDeleteCheck = false;
                }
            }

        }


    }
}
