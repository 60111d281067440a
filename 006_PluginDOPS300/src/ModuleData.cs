/*
 * Holds the latest record of each data kind for a module, plus trend values derived from the
 * configuration and status records. Every setter stores its value and passes it to OnDataChanged.
 * In direct mode that raises DataChangedEvent at once on the setting thread. In queued mode it
 * adds the value to a FIFO, which run_UI_DataPool later drains, raising the events as one batch.
 * The constructor fixes the mode, and whoever calls run_UI_DataPool decides which thread the
 * handlers run on.
 */
using FifoBuffer = Plugin_DOPS_300.Trend.FifoBuffer<Plugin_DOPS_300.DataTypes.Data_3_0>;
using Plugin_DOPS_300.DataTypes;
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using Plugin_DOPS_300.Core;


namespace Plugin_DOPS_300
{
    public class ModuleData
    {
        //true: data events werden aynchron an die GUI-Events (Anfrage im Hauptprozeß (Main-Thread)) gesendet. falls sie nicht exakt synchron erzeugt werden
        private bool bSendUpdateEventsSynchronouslyToGUI = true;

        public event DataChangedDelegate DataChangedEvent;
        private delegate void UpdateData(Data_3_0 data);

        /// <summary>
        /// Created only in queued mode, with 20 passed to its constructor. Otherwise it stays null,
        /// which run_UI_DataPool checks before touching it.
        /// </summary>
        private FifoBuffer updateFifo;

        private ModuleBase _module;

        private MMS6370AddrData address;
        private MMS6370BaudData baud;
        private DeviceIdData devId;
        private ExtVersionData extVersion;
        private MMS6370ConfigData configGen;
        private MMS6370StatusData status;
        private ConfigSaveData saveResult;
        private MMS6370InfoData info;
        private MMS6370EventLog eventData;
        /// <summary>
        /// The only record created up front and never reassigned here, so Trend has a value from
        /// the start. It has no change event of its own.
        /// </summary>
        private TrendData _trend = new TrendData();
        private MMS6370SerialNoData serialNo;
        private MMS6370TriggerlevelData triggerlevel;
        private MMS6370PasswordResetIdData passwordResetId;

        public MMS6370AddrData Address
        {
            get { return address; }
            set { var newAdress = value; address = newAdress; OnDataChanged(value); }
        }

        public MMS6370BaudData Baud
        {
            get { return baud; }
            set { var newBaud = value; baud = newBaud; OnDataChanged(value); }
        }

        public DeviceIdData DeviceId
        {
            get { return devId; }
            set { var newDevId = value; devId = newDevId; OnDataChanged(value); }
        }

        public ExtVersionData ExtVersion
        {
            get { return extVersion; }
            set { var newExtVersion = value; extVersion = newExtVersion; OnDataChanged(value); }
        }

        public MMS6370ConfigData ConfigGen
        {
            get { return configGen; }
            set {
                configGen = value;
                // Both limits are scaled by 1000 for the trend; for example, Gw_Trip 5 gives Trip
                // 5000. The value must not be null, because its fields are read before the event
                // is raised.
                _trend.Trip = value.Gw_Trip * 1000;
                _trend.MaxSpeed = value.MaxDrehzahl * 1000;
                OnDataChanged(value); 
            }
        }

        public MMS6370StatusData Status
        {
            get { return status; }
            set { 
                status = value;
                // Speed is copied unscaled, unlike the trip and maximum taken from ConfigGen.
                _trend.Speed = status.Drehzahl;
                OnDataChanged(value); 
            }
        }

        public ConfigSaveData SaveResult
        {
            get { return saveResult; }
            set { saveResult = value; OnDataChanged(value); }
        }

        public MMS6370InfoData Info
        {
            get { return info; }
            set { info = value; OnDataChanged(value); }
        }

        public MMS6370EventLog EventData
        {
            get { return eventData; }
            set { eventData = value; OnDataChanged(value); }
        }

        public TrendData Trend
        {
            get { return _trend; }
        }

        public MMS6370SerialNoData SerialNo { 
            get { return serialNo; } 
            set {
                    var newSerialNo = value;
                    serialNo = newSerialNo;
                    OnDataChanged(value);
            } 
        }
        public MMS6370TriggerlevelData Triggerlevel
        {
            get { return triggerlevel; }
            set
            {
                var newTriggerlevel = value;
                triggerlevel = newTriggerlevel;
                OnDataChanged(value);
            }
        }
        public MMS6370PasswordResetIdData PasswordResetId
        {
            get { return passwordResetId; }
            set
            {
                var newPasswordResetId = value;
                passwordResetId = newPasswordResetId;
                OnDataChanged(value);
            }
        }

        /// <summary>
        /// Queued mode needs the FIFO before any setter runs, so it is built here.
        /// </summary>
        public ModuleData(ModuleBase mod, bool bSendUpdateEventsSynchronouslyToGUI)
        {
            _module = mod;
            this.bSendUpdateEventsSynchronouslyToGUI = bSendUpdateEventsSynchronouslyToGUI;

            if (this.bSendUpdateEventsSynchronouslyToGUI == true)
            {
                updateFifo = new FifoBuffer(20);
            }
        }

        /// <summary>
        /// Assigns through the setters, so the trend limits are updated and two change events are
        /// raised or queued.
        /// </summary>
        public void createDefaultData()
        {
            this.ConfigGen = MMS6370ConfigData.getStandardValues();
            this.Info = MMS6370InfoData.getStandardValues();
        }

        /// <summary>
        /// In direct mode, handlers run on whichever thread called the setter. In queued mode only
        /// the FIFO is touched, under the lock shared with run_UI_DataPool.
        /// </summary>
        protected void OnDataChanged(Data_3_0 data)
        {
            if (bSendUpdateEventsSynchronouslyToGUI == false)
            {
                SendDataChangedEvents(data);
            }
            else
            {
                lock (updateFifo)
                {
                    updateFifo.Add(data);
                }
            }
        }

        protected void SendDataChangedEvents(Data_3_0 data)
        {
            if (DataChangedEvent != null)
                DataChangedEvent(this, new EventArgs(), data);
        }

        /// <summary>
        /// Meant to be called repeatedly from the thread that should receive the events. It does
        /// nothing in direct mode or when the queue is empty.
        /// </summary>
        public void run_UI_DataPool()
        {
            // Count is read here without the lock only to skip an empty queue; the array is sized
            // inside the lock before it is copied.
            if ((updateFifo == null) || (updateFifo.Count == 0))
                return;

            Data_3_0[] copiedData = new Data_3_0[0];
            try
            {
                // Copying and clearing happen under one lock, so no item added by another thread
                // is lost between the two steps. The events are raised afterwards, outside the
                // lock, so setters on other threads are not held up while handlers run.
                lock (updateFifo)
                {
                    copiedData = new Data_3_0[updateFifo.Count];
                    updateFifo.CopyTo(copiedData, 0);
                    updateFifo.Clear();
                }
            }
            catch (Exception)
            {
                //Objekt wurde gerade geändert -> überspringen
            }
            finally
            {
                //durchsetzen der daten-änderungsevents

                foreach (Data_3_0 data in copiedData)
                {
                    // copiedData starts as an empty array, so this loop raises nothing when no
                    // snapshot was taken.
                    SendDataChangedEvents(data);
                }
            }
        }
    }
}
