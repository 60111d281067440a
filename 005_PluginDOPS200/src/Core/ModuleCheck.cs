/*
 * Checks whether the module reports a usable serial number and, if it does not, asks the user to
 * set one. isSerialNumberValid accepts a serial that is not empty and does not start with a NUL
 * character. threadRunCheckSerialNumber is called again and again. It keeps the start of the
 * current wait in snCheckTime. While the workflow is below SLPWork and the serial is invalid, it
 * throws on every call. Once the wait has gone on long enough, it shows a yes/no dialog.
 */
using System;
using System.Windows.Forms;
using JalsaLia;

namespace Plugin_DOPS_200.Core
{
    public class ModuleCheck
    {
        private long snCheckTime = 0;
        private Module _module;

        public ModuleCheck(Module mod)
        {
            _module = mod;
        }

        public bool isSerialNumberValid()
        {
            if (_module != null && _module.realData.DeviceId != null)
            {
                String uwert = _module.realData.DeviceId.SerialNo;
                if (uwert.Length > 0 && !uwert.StartsWith("\0"))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Thread runs to check the serial number continuously
        /// </summary>
        public void threadRunCheckSerialNumber()
        {
            // The first call at SLPWork or later only records the start time and returns without
            // checking the serial.
            if (snCheckTime == 0 && _module.WorkFlow >= JalsaLia.Interfaces.WorkFlowState.SLPWork)
            {
                snCheckTime = DateTime.Now.Ticks;
                return;
            }

            if (isSerialNumberValid())
            {
                return;
            }

            if (_module.WorkFlow < JalsaLia.Interfaces.WorkFlowState.SLPWork)
            {
                throw new Exception(MultiLang.ml.ml_string(338, "Der Monitor hat keine gültige Seriennummer!"));
            }

            long ticks = DateTime.Now.Ticks;
            long diff = ticks - snCheckTime;
            TimeSpan span = new TimeSpan(diff);

            // span.Seconds is the seconds part of the span (0 to 59), not the total time. For
            // example, a 15 s wait gives 15 and passes, while a 65 s wait gives 5 and does not.
            if (span.Seconds > 10)
            {
                if (!isSerialNumberValid())
                {
                    String messageBoxText = MultiLang.ml.ml_string(339, "Der Monitor hat keine gültige Seriennummer, \nmöchetn sie die Seriennummer setzen?\n\nAndernfalls wird keine kommunikation mit dem Monitor unterstützt!");
                    DialogResult result = MessageBox.Show(messageBoxText, MultiLang.ml.ml_string(201, "Seriennummer"), MessageBoxButtons.YesNo);
                    if (result == DialogResult.Yes)
                    {
                        _module.guiSetSerialNumber();
                        // Clearing the time makes the next call start a new wait instead of
                        // prompting again at once.
                        snCheckTime = 0; 
                        return;
                    }
                    else
                    {
                        _module.WorkFlow = JalsaLia.Interfaces.WorkFlowState.Uninitialized;
                    }
                }
                // Restarts the wait, so a refused or still invalid serial prompts again only after
                // another interval.
                snCheckTime = ticks;
                throw new Exception(MultiLang.ml.ml_string(338, "Der Monitor hat keine gültige Seriennummer!"));
            }
        }
    }
}
