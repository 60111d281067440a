/*
 * A Windows Forms user control that shows a module's event log as a read-only grid with a
 * translated message for each entry. A raw log comes in through RawEventLog or SetEventData. The
 * list is rebuilt only when no log is stored yet or the new log's Crc differs from the stored one.
 * updateEventLog reads the raw array starting after its first 255/255 marker and wraps around,
 * skipping all-zero and 255/255 entries. It then fills each entry's Message from the (module,
 * code) dictionary and resets the binding so the grid redraws. The constructor fills the
 * dictionary and binds the list before any log can arrive, and the delete button hands a clear
 * command to the Controller's module.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;
using System;
using Plugin_DOPS_300.DataTypes;
using Plugin_DOPS_300.Controller;


namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// Shows the Eventlog of a DOPS Module
    /// </summary>
    public class UserControlEventLog : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Container that owns the binding source (it is created with this container) and is
        /// disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.DataGridView dataGridView1;
        /// <summary>
        /// Typed to EventEntry by the designer code; the constructor then points it at the EventLog
        /// list, which is what the grid actually shows.
        /// </summary>
        private System.Windows.Forms.BindingSource eventEnryBindingSource;
        private System.Windows.Forms.Button buttonDeleteEventLog;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventModuleDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventErrorCodeDataGridViewTextBoxColumn;
        /// <summary>
        /// Bound to EventEntry.Message, which stays as the entry holds it unless updateEventLog
        /// finds a translation for the entry's (module, code) pair.
        /// </summary>
        private System.Windows.Forms.DataGridViewTextBoxColumn Message;
        /// <summary>
        /// Last accepted raw log, null until the first assignment; its Crc is compared against each
        /// new log to skip rebuilding identical data.
        /// </summary>
        private MMS6370EventLog _rawEventLog;

        /// <summary>
        /// Displayed list; updateEventLog clears and refills this same object, so the binding
        /// source set in the constructor keeps pointing at it.
        /// </summary>
        private System.Collections.Generic.List<Plugin_DOPS_300.DataTypes.EventEntry> eventLog = new System.Collections.Generic.List<Plugin_DOPS_300.DataTypes.EventEntry>();
        /// <summary>
        /// Maps (module byte, error code byte) to message text; Tuple compares by value, so a
        /// freshly created Tuple.Create(module, code) finds the stored entry.
        /// </summary>
        private System.Collections.Generic.Dictionary<System.Tuple<byte, byte>, string> _translationDict = new System.Collections.Generic.Dictionary<System.Tuple<byte, byte>, string>();
        
        /// <summary>
        /// Constructor
        /// </summary>
        public UserControlEventLog()
        {          
            // Must run first: it creates eventEnryBindingSource, which the constructor uses two
            // lines later.
            InitializeComponent();         
            // Filled once here; Dictionary.Add throws ArgumentException on a repeated key, so
            // calling generateDictonary a second time on the same dictionary would fail at its
            // first entry.
            generateDictonary();
            // Binds the list object held right now; assigning a new list through the EventLog
            // setter later changes the field but not this binding.
            eventEnryBindingSource.DataSource = EventLog;           
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose call, not when
            // finalizing.
            if ( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.eventTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventModuleDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventErrorCodeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventEnryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.buttonDeleteEventLog = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventEnryBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.eventTimeDataGridViewTextBoxColumn,
            this.eventModuleDataGridViewTextBoxColumn,
            this.eventErrorCodeDataGridViewTextBoxColumn,
            this.Message});
            this.dataGridView1.DataSource = this.eventEnryBindingSource;
            this.dataGridView1.Location = new System.Drawing.Point(13, 13);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.Size = new System.Drawing.Size(469, 195);
            this.dataGridView1.TabIndex = 0;
            // 
            // eventTimeDataGridViewTextBoxColumn
            // 
            this.eventTimeDataGridViewTextBoxColumn.DataPropertyName = "EventTime";
            this.eventTimeDataGridViewTextBoxColumn.HeaderText = "Time";
            this.eventTimeDataGridViewTextBoxColumn.Name = "eventTimeDataGridViewTextBoxColumn";
            this.eventTimeDataGridViewTextBoxColumn.ReadOnly = true;
            this.eventTimeDataGridViewTextBoxColumn.Width = 60;
            // 
            // eventModuleDataGridViewTextBoxColumn
            // 
            this.eventModuleDataGridViewTextBoxColumn.DataPropertyName = "EventModule";
            this.eventModuleDataGridViewTextBoxColumn.HeaderText = "Module";
            this.eventModuleDataGridViewTextBoxColumn.Name = "eventModuleDataGridViewTextBoxColumn";
            this.eventModuleDataGridViewTextBoxColumn.ReadOnly = true;
            this.eventModuleDataGridViewTextBoxColumn.Width = 60;
            // 
            // eventErrorCodeDataGridViewTextBoxColumn
            // 
            this.eventErrorCodeDataGridViewTextBoxColumn.DataPropertyName = "EventErrorCode";
            this.eventErrorCodeDataGridViewTextBoxColumn.HeaderText = "Code";
            this.eventErrorCodeDataGridViewTextBoxColumn.Name = "eventErrorCodeDataGridViewTextBoxColumn";
            this.eventErrorCodeDataGridViewTextBoxColumn.ReadOnly = true;
            this.eventErrorCodeDataGridViewTextBoxColumn.Width = 60;
            // 
            // Message
            // 
            this.Message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Message.DataPropertyName = "Message";
            this.Message.HeaderText = "Message";
            this.Message.Name = "Message";
            this.Message.ReadOnly = true;
            // 
            // eventEnryBindingSource
            // 
            this.eventEnryBindingSource.DataSource = typeof(Plugin_DOPS_300.DataTypes.EventEntry);
            // 
            // buttonDeleteEventLog
            // 
            this.buttonDeleteEventLog.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.buttonDeleteEventLog.Location = new System.Drawing.Point(13, 214);
            this.buttonDeleteEventLog.Name = "buttonDeleteEventLog";
            this.buttonDeleteEventLog.Size = new System.Drawing.Size(122, 23);
            this.buttonDeleteEventLog.TabIndex = 1;
            this.buttonDeleteEventLog.Text = "Event Log löschen";
            this.buttonDeleteEventLog.UseVisualStyleBackColor = true;
            this.buttonDeleteEventLog.Click += new System.EventHandler(this.buttonDeleteEventLog_Click);
            // 
            // UserControlEventLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.buttonDeleteEventLog);
            this.Controls.Add(this.dataGridView1);
            this.Name = "UserControlEventLog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Size = new System.Drawing.Size(495, 250);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventEnryBindingSource)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Controller
        /// </summary>
        public IStatusController Controller { get; set; }

        /// <summary>
        /// RawEventLog
        /// </summary>
        public MMS6370EventLog RawEventLog
        {
            get
            {
                 // Returns null until a log has been set.
                 return _rawEventLog;
            }
            set
            {
                // The first assignment is always accepted because nothing is stored. After that, a
                // log whose Crc equals the stored one is ignored even if its entries differ. value
                // must not be null: once a log is stored, value.Crc throws, and on the first call
                // a null is stored and updateEventLog then dereferences it.
                if ( _rawEventLog == null || value.Crc != _rawEventLog.Crc )
                {
                    // Stored before the rebuild because updateEventLog reads the field, not a
                    // parameter.
                    _rawEventLog = value;
                    updateEventLog();
                }
            }           
        }

        /// <summary>
        /// Eventlog
        /// </summary>
        public List<EventEntry> EventLog
        {
            // Returns the list that updateEventLog fills and the grid displays.
            get { return eventLog; }
            // Replaces the field only; the binding source keeps the list it was given in the
            // constructor.
            set { eventLog = value; }
        }

        /// <summary>
        /// Translationlist
        /// </summary>
        public Dictionary<Tuple<byte, byte>, string> TranslationDict
        {
            // Same dictionary that updateEventLog reads for translations.
            get { return _translationDict; }
            // A replacement dictionary takes effect at the next rebuild; messages already written
            // to entries stay as they are until then.
            set { _translationDict = value; }
        }
        #endregion


        #region event handling
        /// <summary>
        /// Process the Deletebutton
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void buttonDeleteEventLog_Click(object sender, EventArgs e)
        {
            // Without a Controller the click does nothing, and no prompt is shown.
            if ( Controller != null )
            {
                // Format with no arguments returns the text unchanged; the German text asks the
                // user to confirm deleting all events on the card.
                string strMess = string.Format("Sollen wirklich alle Events auf der Karte gelöscht werden?");
                // Modal prompt; only OK goes on, while Cancel or closing the box leaves the log
                // untouched.
                DialogResult dlgResult = MessageBox.Show(strMess, "Event Log", MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if ( dlgResult == DialogResult.OK )
                {
                    // Passes the clear command with argument 1 to the module's command list. The
                    // grid is not cleared here; it changes only when a new raw log with a
                    // different Crc is assigned.
                    Controller.Module.Commands.AddCommand(JalsaLia.M6Comands.M6_CLEAR_EVENT_LOG, 1);
                }
            }
        }

        
        #endregion
        #region Set Event Methods

        
         /// <summary>
        /// Set the Eventdata
        /// </summary>
        /// <param name="value"></param>
        public void SetEventData(MMS6370EventLog value)
        {
            // Goes through the property setter, so the Crc check and the rebuild both apply.
            RawEventLog = value;
        }

        
        #endregion
        #region generateDictionary
        /// <summary>
        /// Finds the End of the EventLog and insert the new data
        /// </summary>
        protected void updateEventLog()
        {
            // Cleared in place, not replaced, so the bound list object stays the same.
            EventLog.Clear();           
            

            // An empty Log array gives no entries, and ResetBindings below then shows an empty
            // grid.
            int count = _rawEventLog.Log.Length;
            // Stays 0 if no marker is found. The next loop then reads indexes 1 to count-1 and the
            // wrap-around loop reads none, so index 0 is not listed in that case.
            int EventLogStart = 0;

            // Find the Startpoint
            for ( int i = 0; i < count; i++ )
            {
                EventEntry actEntry = _rawEventLog.Log[i];

                // Only the first entry with both bytes 255 counts as the start point; break
                // ignores any later ones. Example with five entries [A, B, 255/255, C, 0/0]: the
                // start is 2, this loop adds C and skips 0/0, and the next loop adds A and B,
                // giving C, A, B.
                if ( actEntry.EventErrorCode == 255 &&
                         actEntry.EventModule == 255 )
                {
                    EventLogStart = i;
                    break;
                }
            }


            
            // Read the Eventlog from the end to the eof() 
            for ( int i = EventLogStart + 1; i < count; i++ )
            {
                // Skips only entries whose module and code are both zero; module 0 with code 1 is
                // kept.
                if ( _rawEventLog.Log[i].EventModule != 0x00 ||
                     _rawEventLog.Log[i].EventErrorCode != 0x00 )                 
                {
                    // Skips further 255/255 entries; an entry with module 0xFF and code 0x01
                    // passes both tests and is listed.
                    if ( _rawEventLog.Log[i].EventModule != 0xFF ||
                        _rawEventLog.Log[i].EventErrorCode != 0xFF )
                    {
                        // Adds the same EventEntry object held in the raw array. Message is
                        // assigned through the foreach variable below, which only compiles for a
                        // class, so the translations also show in _rawEventLog.Log.
                        EventLog.Add(_rawEventLog.Log[i]);
                    }
                }
            }

            // Read the rest of the data
            for ( int i = 0; i < EventLogStart; i++ )
            {
                // Same two filters as above, applied to the entries before the start marker, so
                // they are appended after the later part of the array.
                if ( _rawEventLog.Log[i].EventModule != 0x00 ||
                     _rawEventLog.Log[i].EventErrorCode != 0x00 )
                {
                    if ( _rawEventLog.Log[i].EventModule != 0xFF ||
                        _rawEventLog.Log[i].EventErrorCode != 0xFF )
                    {
                        EventLog.Add(_rawEventLog.Log[i]);
                    }
                }
            }


            // Translate the event codes into messages
            EventLogStart = 0;
            // Iterates the filtered list, so entries dropped above are never translated.
            foreach ( EventEntry actevent in EventLog )
            {                
                // Entries without a matching key keep the Message they already had. Example:
                // module 0x0C with code 0x01 gets "TRIP_EVENT_DREHZAHLUEBERSCHREITUNG".
                if ( _translationDict
                    .ContainsKey(Tuple.Create(actevent.EventModule, actevent.EventErrorCode)) )
                {                  
                    actevent.Message = 
                        _translationDict[Tuple.Create(actevent.EventModule, actevent.EventErrorCode)];
                }
            }
            
            // List<T> raises no change notifications, so the grid rereads the whole list only
            // through this call; false means the item properties are unchanged.
            eventEnryBindingSource.ResetBindings(false);            
        }
        

        /// <summary>
        /// Generates the Dictonary for the Messages
        /// </summary>
        protected void generateDictonary()
        {
            // Keys are (module, code) pairs grouped by module byte, and several groups end with a
            // code 0xFF entry. Because Add throws on a repeated key, a new message needs a pair
            // not already used here.
            _translationDict.Add(Tuple.Create((byte)0x00, (byte)0x01), "SUB_ERROR_Sub_µC_FUSE-Bits");
            _translationDict.Add(Tuple.Create((byte)0x00, (byte)0x02), "SUB_ERROR_Sub_µC_CRC-Flash");
            _translationDict.Add(Tuple.Create((byte)0x00, (byte)0x03), "SUB_ERROR_Sub_µC_Seriennummer fehlt");
            // Pairs with code 0xFF and a nonzero module byte are not removed by the filters in
            // updateEventLog. Such an entry in the log is listed and gets this text.
            _translationDict.Add(Tuple.Create((byte)0x00, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");

            _translationDict.Add(Tuple.Create((byte)0x01, (byte)0x01), "MOD_ERROR_Sub_µC_Ungültige Modultype Safe-µC");
            _translationDict.Add(Tuple.Create((byte)0x01, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");

            // Module 0x02 codes start at 0x80, not 0x01, so a module 0x02 entry with code 0x01
            // stays untranslated.
            _translationDict.Add(Tuple.Create((byte)0x02, (byte)0x80), "EH01_ERROR_Safe_µC_TRIGGERLEVEL");
            _translationDict.Add(Tuple.Create((byte)0x02, (byte)0x82), "EH01_ERROR_Safe_µC_DREHRIMPULSFEINMALBERECHNUNG");
            _translationDict.Add(Tuple.Create((byte)0x02, (byte)0x83), "EH01_ERROR_Safe_µC_MAXIMALFREQUENZUEBERSCHREITUNG");
            _translationDict.Add(Tuple.Create((byte)0x02, (byte)0x84), "EH01_ERROR_Safe_µC_TEMPERATUR_LO");
            _translationDict.Add(Tuple.Create((byte)0x02, (byte)0x85), "EH01_ERROR_Safe_µC_TEMPERATUR_HI");
            _translationDict.Add(Tuple.Create((byte)0x02, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");

            // Module 0x03 has the largest group, with consecutive codes from 0x01 to 0x5F plus the
            // 0xFF entry.
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x01), "EH02_ERROR_Safe_µC_SYSREQ");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x02), "EH02_ERROR_Safe_µC_STACK_OVERFLOW");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x03), "EH02_ERROR_Safe_µC_STACK_UNDERFLOW");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x04), "EH02_ERROR_Safe_µC_BTRAP");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x05), "EH02_ERROR_Safe_µC_ALL_FREE_IRQ");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x06), "EH02_ERROR_Safe_µC_STACK_MEM_LOW");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x07), "EH02_ERROR_Safe_µC_USTACK_MEM_HIGH");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x08), "EH02_ERROR_Safe_µC_USTACK_MEM_LOW");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x09), "EH02_ERROR_Safe_µC_INT_SWD_L2");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x0A), "EH02_ERROR_Safe_µC_INT_WATCHDOG");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x0B), "EH02_ERROR_Safe_µC_INT_MCHK");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x0C), "EH02_ERROR_Safe_µC_CRC32");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x0D), "EH02_ERROR_Safe_µC_CORE");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x0E), "EH02_ERROR_Safe_µC_CRC16KONFIG");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x0F), "EH02_ERROR_Safe_µC_PGMFLCNTR");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x10), "EH02_ERROR_Safe_µC_TIMER_MIN");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x11), "EH02_ERROR_Safe_µC_TIMER_MAX");

            // Still module 0x03; the blank lines only split the group, and the codes continue in
            // sequence.
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x12), "EH02_ERROR_Safe_µC_REG_SCU_PMTSR");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x13), "EH02_ERROR_Safe_µC_REG_SCU_PEEN");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x14), "EH02_ERROR_Safe_µC_REG_STKOV");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x15), "EH02_ERROR_Safe_µC_REG_STKUN");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x16), "EH02_ERROR_Safe_µC_REG_SCU_MCHKCON");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x17), "EH02_ERROR_Safe_µC_REG_SCU_ECCCON");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x18), "EH02_ERROR_Safe_µC_REG_SCU_STMEM0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x19), "EH02_ERROR_Safe_µC_REG_SCU_TRAPDIS");

            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x1A), "EH02_ERROR_Safe_µC_REG_CPUCON1");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x1B), "EH02_ERROR_Safe_µC_REG_CPUCON2");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x1C), "EH02_ERROR_Safe_µC_REG_SCU_WUOSCCON");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x1D), "EH02_ERROR_Safe_µC_REG_SCU_HPOSCCON");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x1E), "EH02_ERROR_Safe_µC_REG_SCU_PLLOSCCON");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x1F), "EH02_ERROR_Safe_µC_REG_SCU_PLLCON0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x20), "EH02_ERROR_Safe_µC_REG_SCU_PLLCON1");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x21), "EH02_ERROR_Safe_µC_REG_SCU_PLLCON2");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x22), "EH02_ERROR_Safe_µC_REG_SCU_PLLCON3");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x23), "EH02_ERROR_Safe_µC_REG_SCU_SYSCON0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x24), "EH02_ERROR_Safe_µC_REG_SCU_WDTCS");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x25), "EH02_ERROR_Safe_µC_REG_SCU_WDTREL");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x26), "EH02_ERROR_Safe_µC_REG_SCU_INTDIS");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x27), "EH02_ERROR_Safe_µC_REG_SCU_INTNP0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x28), "EH02_ERROR_Safe_µC_REG_SCU_INTNP1");

            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x29), "EH02_ERROR_Safe_µC_REG_SCU_1IC");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x2A), "EH02_ERROR_Safe_µC_REG_CC2_T78CON_T8");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x2B), "EH02_ERROR_Safe_µC_REG_CC2_T8REL");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x2C), "EH02_ERROR_Safe_µC_REG_CC2_T8IC");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x2D), "EH02_ERROR_Safe_µC_REG_CC2_T78CON_T7");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x2E), "EH02_ERROR_Safe_µC_REG_CC2_M6");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x2F), "EH02_ERROR_Safe_µC_REG_CC2_CC24IC");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x30), "EH02_ERROR_Safe_µC_REG_GPT12E_T3CON");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x31), "EH02_ERROR_Safe_µC_REG_GPT12E_T2CON");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x32), "EH02_ERROR_Safe_µC_REG_ADC0_KSCFG");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x33), "EH02_ERROR_Safe_µC_REG_ADC0_GLOBCTR");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x34), "EH02_ERROR_Safe_µC_REG_ADC0_ASENR");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x35), "EH02_ERROR_Safe_µC_REG_ADC0_RSPR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x36), "EH02_ERROR_Safe_µC_REG_ADC0_CHCTR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x37), "EH02_ERROR_Safe_µC_REG_ADC0_CHCTR12");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x38), "EH02_ERROR_Safe_µC_REG_ADC0_INPCR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x39), "EH02_ERROR_Safe_µC_REG_ADC0_INPCR1");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x3A), "EH02_ERROR_Safe_µC_REG_ADC0_RCR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x3B), "EH02_ERROR_Safe_µC_REG_ADC0_CHINPR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x3C), "EH02_ERROR_Safe_µC_REG_ADC0_CHINPR4");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x3D), "EH02_ERROR_Safe_µC_REG_ADC0_CHINPR8");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x3E), "EH02_ERROR_Safe_µC_REG_ADC0_CHINPR12");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x3F), "EH02_ERROR_Safe_µC_REG_ADC0_EVINPR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x40), "EH02_ERROR_Safe_µC_REG_ADC0_EVINPR8");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x41), "EH02_ERROR_Safe_µC_REG_ADC0_EVINPR12");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x42), "EH02_ERROR_Safe_µC_REG_ADC0_QMR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x43), "EH02_ERROR_Safe_µC_REG_ADC0_QMR2");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x44), "EH02_ERROR_Safe_µC_REG_ADC0_CRMR1");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x45), "EH02_ERROR_Safe_µC_REG_ADC0_SYNCTR");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x46), "EH02_ERROR_Safe_µC_REG_P5_DIDIS");

            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x47), "EH02_ERROR_Safe_µC_REG_ADC1_KSCFG");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x48), "EH02_ERROR_Safe_µC_REG_ADC1_GLOBCTR");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x49), "EH02_ERROR_Safe_µC_REG_ADC1_ASENR");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x4A), "EH02_ERROR_Safe_µC_REG_ADC1_RSPR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x4B), "EH02_ERROR_Safe_µC_REG_ADC1_CHCTR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x4C), "EH02_ERROR_Safe_µC_REG_ADC1_CHCTR1");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x4D), "EH02_ERROR_Safe_µC_REG_ADC1_CHCTR2");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x4E), "EH02_ERROR_Safe_µC_REG_ADC1_CHCTR3");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x4F), "EH02_ERROR_Safe_µC_REG_ADC1_CHCTR4");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x50), "EH02_ERROR_Safe_µC_REG_ADC1_CHCTR5");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x51), "EH02_ERROR_Safe_µC_REG_ADC1_CHCTR6");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x52), "EH02_ERROR_Safe_µC_REG_ADC1_CHCTR7");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x53), "EH02_ERROR_Safe_µC_REG_ADC1_INPCR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x54), "EH02_ERROR_Safe_µC_REG_ADC1_INPCR1");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x55), "EH02_ERROR_Safe_µC_REG_ADC1_RCR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x56), "EH02_ERROR_Safe_µC_REG_ADC1_CHINPR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x57), "EH02_ERROR_Safe_µC_REG_ADC1_CHINPR4");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x58), "EH02_ERROR_Safe_µC_REG_ADC1_EVINPR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x59), "EH02_ERROR_Safe_µC_REG_ADC1_EVINPR8");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x5A), "EH02_ERROR_Safe_µC_REG_ADC1_EVINPR12");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x5B), "EH02_ERROR_Safe_µC_REG_ADC1_QMR0");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x5C), "EH02_ERROR_Safe_µC_REG_ADC1_QMR2");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x5D), "EH02_ERROR_Safe_µC_REG_ADC1_CRMR1");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x5E), "EH02_ERROR_Safe_µC_REG_ADC1_SYNCTR");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0x5F), "EH02_ERROR_Safe_µC_REG_P15_DIDIS");
            _translationDict.Add(Tuple.Create((byte)0x03, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");


            // Modules 0x04 and 0x05 each have one code plus a 0xFF entry.
            _translationDict.Add(Tuple.Create((byte)0x04, (byte)0x01), "COM_ERROR_Sub_µC_Kommunikation Sub/Safe");
            _translationDict.Add(Tuple.Create((byte)0x04, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");

            _translationDict.Add(Tuple.Create((byte)0x05, (byte)0x01), "PRO_ERROR_Sub_µC_Profibus");
            _translationDict.Add(Tuple.Create((byte)0x05, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");

            // Modules 0x06 to 0x09 have only the 0xFF entry, so any other code from them is listed
            // with its existing Message.
            _translationDict.Add(Tuple.Create((byte)0x06, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");

            _translationDict.Add(Tuple.Create((byte)0x07, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");

            _translationDict.Add(Tuple.Create((byte)0x08, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");

            _translationDict.Add(Tuple.Create((byte)0x09, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");

            // Modules 0x0A and 0x0B have no 0xFF entry; a 0x0A/0xFF or 0x0B/0xFF log entry is
            // listed untranslated.
            _translationDict.Add(Tuple.Create((byte)0x0A, (byte)0x01), "###### START-UP SUB-µC ######");
            _translationDict.Add(Tuple.Create((byte)0x0A, (byte)0x02), "###### START-UP SAFE-µC ######");

            _translationDict.Add(Tuple.Create((byte)0x0B, (byte)0x01), "###### ERROR SUB-uC, EEPROM-SPEICERFEHLER ########");
            _translationDict.Add(Tuple.Create((byte)0x0B, (byte)0x02), "##### ERROR SUB-uC, TEMPERATUR <-40, >120°C ######");
            _translationDict.Add(Tuple.Create((byte)0x0B, (byte)0x03), "######## ERROR SUB-uC, DREHZAHL > 200000 #########");

            // Module 0x0C uses codes 0x01 to 0x0C, ending with a 0xFF entry whose text differs
            // from the other groups.
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x01), "TRIP_EVENT_DREHZAHLUEBERSCHREITUNG");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x02), "TRIP_EVENT_DREHRICHTUNGSFEHLER");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x03), "TRIP_EVENT_POLRAD_IMPULSFEHLER");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x04), "TRIP_EVENT_FEHLPULS_DIGITALINPUT_2_3");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x05), "TRIP_EVENT_IMPULSFEHLER_ZAHNRAD_DYN");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x06), "TRIP_EVENT_IMPULSFEHLER_POLRAD_STAT");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x07), "TRIP_EVENT_IMPULSFEHLER_DREHRICHTUNG_POLRAD_DYN");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x08), "TRIP_EVENT_ANALOGFEHLER_KANAL_A");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x09), "TRIP_EVENT_SENSORFEHLER");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x0A), "TRIP_EVENT_UEBERTEMPERATUR");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x0B), "TRIP_EVENT_UC_ADC_FEHLER");
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0x0C), "TRIP_EVENT_RELAYSKONTAKT");                                                                                                             
            _translationDict.Add(Tuple.Create((byte)0x0C, (byte)0xFF), "############## TRIP-LIST-ENDMARKER ##############");

            // updateEventLog drops every 255/255 entry before translating, so this text is never
            // applied to a listed entry.
            _translationDict.Add(Tuple.Create((byte)0xFF, (byte)0xFF), "############## ERROR-LIST-ENDMARKER ##############");
        }
        #endregion
    }
}
