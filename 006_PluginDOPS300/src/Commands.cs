/*
 * Keeps the active module commands, at most one per command code, and hands out snapshots of them
 * while other threads add or remove entries. Additions go straight into the dictionary under its
 * lock, but removals are only queued in delArray and flagged. runRemoveCommands later drops the
 * queued codes along with any command whose nonzero iteration budget is used up. The helper
 * methods add common sets: cyclic status polls, one-shot configuration reads and writes, and event
 * log reads.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalsaLia;
using System.Diagnostics;

namespace Plugin_DOPS_300
{
    namespace Core
    {

        public class Commands
        {

            /// <summary>
            /// Builds a new list under the dictionary lock, so callers can enumerate it while
            /// commands change; the Command objects in it are the same instances held in the
            /// dictionary.
            /// </summary>
            public List<Command> CmdList
            {
                get
                {
                    List<Command> cmdList;
                    lock (this.cmdArray)
                    {
                        cmdList = new List<Command>();
                        foreach (KeyValuePair<M6Comands, Command> cmdPair in this.cmdArray)
                        {
                            Command cmd = cmdPair.Value;
                            cmdList.Add(cmd);
                        }
                    }
                    return cmdList;
                }

            }

            /// <summary>
            /// Keyed by command code, so a second add of the same code is ignored and the first
            /// entry keeps its iterations, delay and parameters.
            /// </summary>
            private Dictionary<M6Comands, Command> cmdArray = new Dictionary<M6Comands, Command>();
            /// <summary>
            /// Codes waiting for removal; a code may appear more than once.
            /// </summary>
            private List<M6Comands> delArray = new List<M6Comands>();

            /// <summary>
            /// Set whenever something may need removing, letting runRemoveCommands return at once
            /// otherwise.
            /// </summary>
            private Boolean bDeleteCheck = false;


            /// <summary>
            /// Add command to list of active commands
            /// </summary>
            /// <param name="cmd">Command to add</param>
            /// <param name="iterations">Zero for unliminted. Number with which this command will be repeated in input statemachine</param>
            public void AddCommand(M6Comands cmd, int iterations, bool dontReportErrors, int cmdID = 0, UInt16 param1 = 0, UInt16 param2 = 0, UInt16 param3 = 0)
            {
                AddCommandDelayed(cmd, iterations, 0, dontReportErrors, cmdID, param1, param2, param3);
            }







            /// <summary>
            /// With the default of one iteration the command is dropped after its first run; pass 0
            /// to keep it until it is removed.
            /// </summary>
            public void AddCommand(M6Comands cmd, int iterations = 1, int cmdID = 0,  UInt16 param1 = 0, UInt16 param2 = 0, UInt16 param3 = 0)
            {
                AddCommandDelayed(cmd, iterations, 0, cmdID, param1, param2, param3);
            }


            public void AddCommandDelayed(M6Comands cmd, int iterations, int delay, bool dontReportErrors, int cmdID = 0, UInt16 param1 = 0, UInt16 param2 = 0, UInt16 param3 = 0)
            {
                lock (cmdArray)
                {
                    // Removal works by code. If this code is already queued in delArray, the
                    // command is still deleted at the next runRemoveCommands, whether it is added
                    // here or the add is skipped because the code is present.
                    if (!cmdArray.ContainsKey(cmd))
                    {
                        cmdArray.Add(cmd, new Command() { M6command = cmd, Iterations = iterations, IterationsDone = 0, CmdID = cmdID, Param1 = param1, Param2 = param2, Param3 = param3, Delay = delay, DontReportErrors = dontReportErrors });
                    }
                }
            }

            /// <summary>
            /// Same as the overload above, except that DontReportErrors keeps its default of false.
            /// </summary>
            public void AddCommandDelayed(M6Comands cmd, int iterations, int delay, int cmdID = 0, UInt16 param1 = 0, UInt16 param2 = 0, UInt16 param3 = 0)
            {
                lock (cmdArray)
                {
                    if (!cmdArray.ContainsKey(cmd))
                    {
                        cmdArray.Add(cmd, new Command() { M6command = cmd, Iterations = iterations, IterationsDone = 0, CmdID = cmdID, Param1 = param1, Param2 = param2, Param3 = param3, Delay = delay});
                    }
                }
            }



            public void AddEventLogCommands(Boolean cyclical = true)
            {
                if (cyclical)
                {
                    // Iterations 0 keeps the event log read active, due again every 2000 ms.
                    AddCommandDelayed(M6Comands.Fct_EventLog, 0, 2000);
                }
                else
                {
                    AddCommand(M6Comands.Fct_EventLog, 1);
                }
            }

            public void RemoveEventLogCommands()
            {
                RemoveCommand(M6Comands.Fct_EventLog);
            }

            public void AddStatusCommands()
            {
                //Add periodical status queries
                AddCommandDelayed(M6Comands.Cmd_SafetyStatus, 0, 250);
                // The true argument selects the overload with dontReportErrors, so of these polls
                // only the M6 status poll is marked not to report errors.
                AddCommandDelayed(M6Comands.Cmd_M6Status, 0, 200, true);
                AddCommandDelayed(M6Comands.Cmd_ProcessData, 0, 500);

                //Ask configuration once
                AddCommand(M6Comands.Fct_GetConfigure_0_GEN, 1);
                AddCommand(M6Comands.Fct_GetConfigure_1_GEN, 1);



            }


            /// <summary>
            /// Set the configuration in the module
            /// </summary>
            /// <param name="bOverwriteConfiguration">If true, overwrite the current module configuration</param>
            public void AddConfigCommands(Boolean bOverwriteConfiguration = false)
            {
                // Resolves to the overload without dontReportErrors, with iterations 1, cmdID 0,
                // param1 0, param2 0 and param3 carrying the overwrite flag as 1 or 0.
                AddCommand(M6Comands.Fct_SetConfigure_0_GEN, 1, 0, 0, 0, (UInt16)(bOverwriteConfiguration ? 1 : 0));
                AddCommand(M6Comands.Fct_SetConfigure_1_GEN, 1, 0, 0, 0, (UInt16)(bOverwriteConfiguration ? 1 : 0));
            }

            public void SendConfiguration1()
            {
                // The safety status poll stops only at the next runRemoveCommands, and this method
                // does not add it back.
                this.RemoveCommand(M6Comands.Cmd_SafetyStatus);
                AddCommand(M6Comands.Fct_SendConfiguration11_GEN, 1);
            }

            public void SendConfiguration2()
            {
                this.RemoveCommand(M6Comands.Cmd_SafetyStatus);
                AddCommand(M6Comands.Fct_SendConfiguration21_GEN, 1);
                AddCommand(M6Comands.Fct_PresetM6Status_GEN, 1);
            }

            /// <summary>
            /// Check if command has to be removed
            /// </summary>
            /// <param name="cmd">Command to check</param>
            public void CheckCommand(Command cmd)
            {

                // Only raises the flag, and runRemoveCommands does the real test. With Iterations
                // 0 this also fires before the first run, which costs one extra pass.
                if (cmd.IterationsDone == cmd.Iterations)
                {
                    bDeleteCheck = true;
                }
            }

            /// <summary>
            /// Delete command from list of active commands
            /// </summary>
            /// <param name="cmd">Command to delete</param>
            public void RemoveCommand(M6Comands cmd)
            {
                // A command added again with this code before runRemoveCommands runs is removed as
                // well.
                lock (delArray)
                {
                    if (!delArray.Contains(cmd))
                    {
                        delArray.Add(cmd);
                        this.bDeleteCheck = true;
                    }
                }
            }

            /// <summary>
            /// Delete every command
            /// </summary>
            public void RemoveAllCommands()
            {
                // Locks are taken in the same order as in runRemoveCommands, cmdArray then
                // delArray, so the two cannot deadlock each other.
                lock (cmdArray)
                lock (delArray)
                {
                    // Keys are read while holding the cmdArray lock.
                    delArray.AddRange(cmdArray.Keys);
                    this.bDeleteCheck = true;
                }
            }


            /// <summary>
            /// Actually delete the commands in active command list
            /// </summary>
            public void runRemoveCommands()
            {
                if (bDeleteCheck == false) return;

                lock (cmdArray)
                {
                    lock (delArray)
                    {
                        // Finished commands are collected in delArray instead of being removed
                        // here, because removing from a Dictionary while enumerating it throws
                        // InvalidOperationException.
                        foreach (KeyValuePair<M6Comands, Command> cmdPair in cmdArray)
                        {
                            // Unlimited commands start at IterationsDone 0 and only count upward,
                            // so requiring a nonzero count keeps them. Example: for Iterations 1,
                            // one due poll makes IterationsDone 1, so the command is queued.
                            Command cmd = cmdPair.Value;
                            
                            //If iterations is 0, don't delete command
                            if ((cmd.IterationsDone != 0) && (cmd.IterationsDone == cmd.Iterations))
                            {
                                System.Diagnostics.Trace.WriteLine("Remove command: " + cmd.M6command + " IterationsDone: " + cmd.IterationsDone) ;

                                //Remove command
                                delArray.Add(cmd.M6command);
                            }
                        }
                        //Actually remove commands
                        foreach (M6Comands cmd in delArray)
                        {
                            if (cmdArray.ContainsKey(cmd))
                            {
                                cmdArray.Remove(cmd);
                            }
                        }
                        //Clear delete command List
                        delArray.Clear();
                        // The flag is cleared inside both locks, so a RemoveCommand that was
                        // waiting for the lock sets it again for the next call.
                        this.bDeleteCheck = false;

                    }
                }
            }

        }
    }
}
