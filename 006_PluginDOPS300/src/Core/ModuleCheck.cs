/*
 * Checks, on repeated calls, that the monitor module reports a serial number, and asks the user to
 * set one if it stays missing. The timestamp snCheckTime carries state between calls. A value of 0
 * means the grace period has not started, and the first call after the workflow reaches
 * RESPONSEFINISHED only starts the clock. Before that stage, a missing serial throws at once.
 * After it, more than 10 s without a serial brings up a Yes/No prompt. Yes opens the serial dialog
 * and resets the clock; No sets the workflow to FATALERROR and the call throws.
 */
using JalsaLia.Interfaces;
using System;
using System.Threading;
using System.Windows.Forms;

namespace Plugin_DOPS_300.Core
{
    public class ModuleCheck
    {
        /// <summary>
        /// DateTime ticks (100 ns units) of when the grace period began; 0 means not started.
        /// </summary>
        private long snCheckTime;
        private Module _module;

        public ModuleCheck(Module mod)
        {
            _module = mod;
        }

        public Boolean isSerialNumberValid()
        {
            if (_module != null && _module.realData.DeviceId != null)
            {
                var serial = _module.realData.DeviceId.SerialNo;
                // A serial counts as valid only if it is non-empty and its first character is not
                // '\0'.
                if (serial.Length > 0 && !serial.StartsWith("\0"))
                {
                    return true;
                }
            }

            return false;
        }

        public void threadRunCheckSerialNumber()
        {
            // This branch only starts the clock, so the first check after responses finish never
            // throws.
            if (snCheckTime == 0 && _module.WorkFlow >= WorkFlowState.RESPONSEFINISHED)
            {
                snCheckTime = DateTime.Now.Ticks;
                return;
            }

            if (!isSerialNumberValid())
            {
                // Before the response stage is finished there is no grace period, and the call
                // throws on every invocation.
                if (_module.WorkFlow < WorkFlowState.RESPONSEFINISHED)
                {
                    throw new Exception(MultiLang.ml.ml_string(338, "Der Monitor hat keine gültige Seriennummer!"));
                }

                long lCurrTime = DateTime.Now.Ticks;
                long lElapsedTicks = lCurrTime - snCheckTime;
                // Example: 105,000,000 ticks gives TotalSeconds 10.5, which passes the test below;
                // exactly 10 s does not.
                TimeSpan tmSpan = new TimeSpan(lElapsedTicks);

                if (tmSpan.TotalSeconds > 10)
                {
                    if (!isSerialNumberValid())
                    {
                        String msg = MultiLang.ml.ml_string(339, "Der Monitor hat keine gültige Seriennummer, \nmöchetn sie die Seriennummer setzen?\n\nAndernfalls wird keine kommunikation mit dem Monitor unterstützt!");
                        DialogResult dlg = MessageBox.Show(msg, MultiLang.ml.ml_string(201, "Seriennummer"), MessageBoxButtons.YesNo);
                        // Yes opens the serial dialog and clears snCheckTime, so the next call
                        // restarts the 10 s wait instead of throwing.
                        if (dlg == DialogResult.Yes)
                        {
                            _module.guiSetSerialNumber();
                            snCheckTime = 0;
                            return;
                        }
                        else
                        {
                            _module.WorkFlow = WorkFlowState.FATALERROR;
                        }                        
                    }
                    // The clock restarts here, so the next prompt waits another 10 s, and the
                    // exception is thrown.
                    snCheckTime = lCurrTime;
                    throw new Exception(MultiLang.ml.ml_string(338, "Der Monitor hat keine gültige Seriennummer!"));
                }                
            }
            
        }
    }
}
