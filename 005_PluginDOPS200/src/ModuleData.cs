/*
 * Keeps the most recent data object of each kind read from a DOPS module, and tells listeners
 * through DataChangedEvent whenever a property is set. Each setter stores the value and passes it
 * to OnDataChanged. That method either raises the event at once on the setter's thread or, when
 * the constructor flag is true, queues the object in a FIFO. In the queued mode nothing reaches
 * listeners until run_UI_DataPool is called, which drains the queue and raises one event per
 * queued object on the calling thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Plugin_DOPS_200.DataTypes;
using Plugin_DOPS_200.Trend;
using System.Threading;

namespace Plugin_DOPS_200
{
    public class ModuleData
    {
        #region Member

        /// <summary>
        /// Backing delegate of DataChangedEvent. It is null while no handler is attached.
        /// </summary>
        private DataChangedDelegate bc;
        /// <summary>
        /// Created only in queued mode and null otherwise, which is how run_UI_DataPool tells the
        /// two modes apart.
        /// </summary>
        private FifoBuffer<Data_3_0> updateFifo = null;
        /// <summary>
        /// True means changes are buffered and delivered later by run_UI_DataPool rather than
        /// raised immediately.
        /// </summary>
        private bool bSendUpdateEventsSynchronouslyToGUI = true;
        private Plugin_DOPS_200.Core.ModuleBase _module = null;
        private MMS6370AddrData address;
        private MMS6370BaudData baud;
        private Plugin_DOPS_200.DataTypes.DeviceIdData devId;
        private ExtVersionData extVersion;
        private MMS6370ConfigData configGen;
        private MMS6370StatusData status;
        private ConfigSaveData saveResult;
        private MMS6370InfoData info;
        private MMS6370SerialNoData serialNo;
        private MMS6370TriggerlevelData triggerlevel;
        private MMS6370PasswordResetIdData passwordResetId;


        /// <summary>
        /// event if the GUI has to be updated
        /// </summary>
        public event DataChangedDelegate DataChangedEvent
        {
            // Combines the handler into a snapshot of bc and publishes it only if bc has not
            // changed in the meantime, retrying otherwise, so concurrent subscribers are not lost
            // even though no lock is taken.
            add { DataChangedDelegate ts; DataChangedDelegate value2; do { ts = bc; value2 = (DataChangedDelegate)System.Delegate.Combine(ts, value); } while (ts != System.Threading.Interlocked.CompareExchange<DataChangedDelegate>(ref bc, value2, ts)); }
            // Uses the same compare-and-retry loop as add, with Delegate.Remove.
            remove { DataChangedDelegate ts; DataChangedDelegate value2; do { ts = bc; value2 = (DataChangedDelegate)System.Delegate.Remove(ts, value); } while (ts != System.Threading.Interlocked.CompareExchange<DataChangedDelegate>(ref bc, value2, ts)); }
        }

        /// <summary>
        /// Every setter here follows one pattern: the field is replaced and a change notification
        /// follows, even when the same object is assigned again.
        /// </summary>
        public MMS6370AddrData Address
        {
            get { return address; }
            set
            {
                address = value;
                OnDataChanged(value);
            }
        }

        public MMS6370BaudData Baud
        {
            get { return baud; }
            set
            {
                baud = value;
                OnDataChanged(value);
            }
        }

        public Plugin_DOPS_200.DataTypes.DeviceIdData DeviceId
        {
            get { return devId; }
            set
            {
                devId = value;
                OnDataChanged(value);
            }
        }

        public ExtVersionData ExtVersion
        {
            get { return extVersion; }
            set
            {
                extVersion = value;
                OnDataChanged(value);
            }
        }

        public MMS6370ConfigData ConfigGen
        {
            get { return configGen; }
            set
            {
                configGen = value;
                OnDataChanged(value);
            }
        }

        public MMS6370StatusData Status
        {
            get { return status; }
            set
            {
                status = value;
                OnDataChanged(value);
            }
        }

        public ConfigSaveData SaveResult
        {
            get { return saveResult; }
            set
            {
                saveResult = value;
                OnDataChanged(value);
            }
        }

        public MMS6370InfoData Info
        {
            get { return info; }
            set
            {
                info = value;
                OnDataChanged(value);
            }
        }

        public MMS6370SerialNoData SerialNo
        {
            get { return serialNo; }
            set
            {
                serialNo = value;
                OnDataChanged(value);
            }
        }

        public MMS6370TriggerlevelData Triggerlevel
        {
            get { return triggerlevel; }
            set
            {
                triggerlevel = value;
                OnDataChanged(value);
            }
        }

        public MMS6370PasswordResetIdData PasswordResetId
        {
            get { return passwordResetId; }
            set
            {
                passwordResetId = value;
                OnDataChanged(value);
            }
        }
        #endregion Member

        #region Methoden
        public ModuleData
        (
            Plugin_DOPS_200.Core.ModuleBase mod
            ,
            bool bSendUpdateEventsSynchronouslyToGUI
        )
        {
            _module = mod;
            this.bSendUpdateEventsSynchronouslyToGUI = bSendUpdateEventsSynchronouslyToGUI;

            if (this.bSendUpdateEventsSynchronouslyToGUI)
            {
                // The FIFO is created with 20. What happens when more objects than that are queued
                // before a drain depends on FifoBuffer.
                updateFifo = new FifoBuffer<Data_3_0>(20);
            }
        }

        /// <summary>
        /// set the configuration and info data to their standard values
        /// </summary>
        public void createDefaultData()
        {
            // Each assignment goes through its property setter, so this produces two change
            // notifications, config first.
            ConfigGen = MMS6370ConfigData.getStandardValues();

            Info = MMS6370InfoData.getStandardValues();          
        }

#endregion Methoden

#region UI-Handling
        /// <summary>
        /// Methode to handle new data for the UI.
        /// </summary>
        private delegate void UpdateData(Data_3_0 data);

        /// <summary>
        /// Raise event to notify GUI of changed data.
        /// </summary>
        /// <param name="data">the changed data</param>
        protected void OnDataChanged(Data_3_0 data)
        {
            if (this.bSendUpdateEventsSynchronouslyToGUI)
            {
                // Locks the FIFO because setters may run on threads other than the one draining
                // it.
                lock (updateFifo)
                {
                    updateFifo.Add(data);
                }
            }
            else
            {
                // Handlers run on the caller's thread before the setter returns.
                SendDataChangedEvents(data);
            }
        }

        protected void SendDataChangedEvents(Data_3_0 data)
        {
            // The null check lets setters run with no subscribers without throwing.
            if (bc != null)
            {
                this.bc(this, new EventArgs(), data);
            }
        }


        /// <summary>
        /// Send all buffered data to the GUI
        /// </summary>
        public void run_UI_DataPool()
        {
            // Null means immediate mode, where there is nothing to drain.
            if (updateFifo == null)
            {
                return;
            }
            // This early exit is unlocked. If the count changes afterwards, the locked copy below
            // reads it again.
            if (updateFifo.Count == 0)
            {
                return;
            }

            // The count is read inside the lock, so the array size matches what CopyTo finds.
            // A failed copy is swallowed, and unfilled slots stay null and are still sent
            // as null data.
            Data_3_0[] data_array_tmp = new Data_3_0[0];

            try
            {
                lock (updateFifo)
                {
                    data_array_tmp = new Data_3_0[(updateFifo.Count)];
                    updateFifo.CopyTo(data_array_tmp, 0);
                    updateFifo.Clear();
                }
            }
            catch (Exception)
            {
                // to few datat in array => no data => end loop
            }
            finally
            {
                // alle neuen Daten an das UI schicken
                foreach (Data_3_0 data_tmp in data_array_tmp)
                {
                    // Events are raised after the lock is released, so setters on other threads
                    // can keep queuing while handlers run. Anything they queue waits for the next
                    // call.
                    this.SendDataChangedEvents(data_tmp);

                }
            }
        }
        #endregion UI-Handling
    }

}
