/*
 * Builds and keeps the Windows Forms interface for one module: a status panel, a configuration
 * panel and a "Monitor" menu tree whose entries send device commands or open module dialogs. The
 * enabled state of each entry comes from the module's online state and the current user's rights.
 * It is recomputed when the module raises "Online", when the user changes, and when the port
 * settings' Enabled flag changes; the last of these drives only connect and disconnect. A 250 ms
 * UI timer drives the module's UI and connection updates and refreshes the print and service
 * report entries. The constructor wires the menu, module, language and user handlers, reading
 * UserControlStatus wires the port handlers, and closeTimer stops the timers.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.ComponentModel;
using JalsaLia;
using JalsaLia.Interfaces;
using JalsaLia.UserAdmin;
using MultiLang;
using Plugin_DOPS_300.Forms;
using Plugin_DOPS_300.Forms.Components;
using Plugin_DOPS_300.Controller;

namespace Plugin_DOPS_300.Core
{
    /// <summary>
    /// Owns the menu item instances for its module, so every enabled-state change made here shows
    /// wherever the menu tree returned by ConfigMenuItems is displayed.
    /// </summary>
    class ModuleGuiElements
    {
        /// <summary>
        /// The two panel fields and the menu array are volatile so the double-checked creation in
        /// their getters publishes fully built objects to other threads.
        /// </summary>
        private volatile UserControlModule userControlConfig;
        private volatile UserControlFrontPanelSmall userControlStatus;
        private volatile ToolStripMenuItem[] menuItemConfig;
        private Module module;
        /// <summary>
        /// A Windows Forms timer raises Tick on the thread that runs the message loop, so the tick
        /// handler may touch menu items and panels directly.
        /// </summary>
        private System.Windows.Forms.Timer updateGuiTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer createConfigGuiTimer = new System.Windows.Forms.Timer();
        /// <summary>
        /// One lock object is shared by all three lazy getters, so creating one element blocks
        /// creation of the others for that time.
        /// </summary>
        private object syncRoot = new object();

        /// <summary>
        /// Every entry is built with its localized text when the object is created, so handlers can
        /// be attached in the constructor before any menu tree exists; ml_UpdateControls sets the
        /// texts again on a language change.
        /// </summary>
        private ToolStripMenuItem moduleConnectMenuItem = new ToolStripMenuItem(ml.ml_string(573, "Verbinden"));
        private ToolStripMenuItem moduleDisconnectMenuItem = new ToolStripMenuItem(ml.ml_string(574, "Trennen"));
        private ToolStripMenuItem moduleAuthendMenuItem = new ToolStripMenuItem(ml.ml_string(575, "Authend"));
        private ToolStripMenuItem moduleGetTriggerLevel = new ToolStripMenuItem(ml.ml_string(480, "Automatische Triggerschwellen Erkennung"));
        private ToolStripMenuItem moduleActivateTestValues = new ToolStripMenuItem(ml.ml_string(497, "Testwerte aktivieren"));
        private ToolStripMenuItem moduleProofTest = new ToolStripMenuItem(ml.ml_string(498, "Proof-Test"));
        private ToolStripMenuItem moduleResetColdStartsMenuItem = new ToolStripMenuItem(ml.ml_string(576, "Reset Startzähler"));
        private ToolStripMenuItem moduleResetLatchMenuItem = new ToolStripMenuItem(ml.ml_string(577, "Reset Latch"));
        private ToolStripMenuItem moduleResetDirectionOfRotationMenuItem = new ToolStripMenuItem(ml.ml_string(578, "Reset Drehrichtung"));
        private ToolStripMenuItem moduleResetMaxSpeedMenuItem = new ToolStripMenuItem(ml.ml_string(579, "Reset Drehzahl Spitzenwert"));
        private ToolStripMenuItem moduleSetPasswordMenuItem = new ToolStripMenuItem(ml.ml_string(580, "Geräte Kennwort setzen"));
        private ToolStripMenuItem moduleResetPasswordMenuItem = new ToolStripMenuItem(ml.ml_string(581, "Geräte Kennwort zurücksetzen"));
        private ToolStripMenuItem moduleSetComParaMenuItem = new ToolStripMenuItem(ml.ml_string(582, "Kommunikationsparameter setzen"));
        private ToolStripMenuItem moduleConfigMenuItem = new ToolStripMenuItem(ml.ml_string(165, "Konfiguration"));
        private ToolStripMenuItem moduleReceiveConfigMenuItem = new ToolStripMenuItem(ml.ml_string(170, "Empfangen"));
        private ToolStripMenuItem moduleSendConfigMenuItem = new ToolStripMenuItem(ml.ml_string(169, "Senden"));
        private ToolStripMenuItem moduleInitConfigMenuItem = new ToolStripMenuItem(ml.ml_string(583, "Initialisieren"));
        private ToolStripMenuItem modulePrintConfigMenuItem = new ToolStripMenuItem(ml.ml_string(584, "Drucken"));
        private ToolStripMenuItem moduleServiceReportMenuItem = new ToolStripMenuItem(ml.ml_string(379, "Service Report"));
        private ToolStripMenuItem moduleServiceReportCreateMenuItem = new ToolStripMenuItem(ml.ml_string(635, "Erstellen"));

        /// <summary>
        /// The handlers and the timer are set up here, before any panel or menu exists. The port
        /// handlers are attached later, in UserControlStatus.
        /// </summary>
        public ModuleGuiElements(Module mod)
        {
            // The module must be stored first, because appendEventHandler subscribes to
            // module.PropertyChanged and the user-change subscription below reads
            // module.UserAuthend.
            module = mod;
            appendEventHandler();
            createTimer();
            module.UserAuthend.UserChanged += new EventHandler(UserAuthend_UserChanged);
        }

        /// <summary>
        /// Keeps connect and disconnect opposite to the port's Enabled flag and mirrors them onto
        /// the module key; for example, Enabled true gives connect false, disconnect true,
        /// CanConnect false and CanDisconnect true. Other property names are ignored.
        /// </summary>
        void Settings_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ml.ml_string(586, "Enabled"))
            {
                // enableMenuItems writes these same four values from the online state, so
                // whichever of the two handlers runs last decides what the user sees.
                moduleConnectMenuItem.Enabled = module.Port.Settings.Enabled ? false : true;
                moduleDisconnectMenuItem.Enabled = module.Port.Settings.Enabled ? true : false;
                module.Key.CanConnect = module.Port.Settings.Enabled ? false : true;
                module.Key.CanDisconnect = module.Port.Settings.Enabled ? true : false;
            }
        }

        /// <summary>
        /// Only the "Online" property leads to a full recompute of enabled states; all other module
        /// property changes are ignored here.
        /// </summary>
        void module_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Online")
            {
                enableMenuItems();
            }
        }

        /// <summary>
        /// Runs when the port replaces its Settings object and on every read of UserControlStatus.
        /// Removing the handler before adding it leaves at most one subscription on the current
        /// settings object, however often this is called.
        /// </summary>
        void Port_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == ml.ml_string(587, "Settings"))
            {
                ((INotifyPropertyChanged)module.Port.Settings).PropertyChanged -= Settings_PropertyChanged;
                ((INotifyPropertyChanged)module.Port.Settings).PropertyChanged += Settings_PropertyChanged;
                // Aligns the connect and disconnect states with the current Enabled value at once,
                // instead of waiting for the next change.
                Settings_PropertyChanged(this, new PropertyChangedEventArgs(ml.ml_string(586, "Enabled")));
            }
        }

        /// <summary>
        /// Timer muss im Konstruktor erzeugt werden!
        /// </summary>
        private void createTimer()
        {
            // 250 ms gives four ticks per second for UI and connection updates.
            updateGuiTimer.Interval = 250;
            updateGuiTimer.Tick += new EventHandler(updateGuiTimer_Tick);
            updateGuiTimer.Start();
        }

        private void updateGuiTimer_Tick(object sender, EventArgs e)
        {
            // On each tick, UI updates run first, then connection updates, both on the UI thread.
            module.run_UI_Updates();
            module.run_CON_Updates();
            // Printing needs the read-config right and an initialized configuration but no
            // connection; the service report also needs the module online. These values replace
            // the ones enableMenuItems set, at most one tick later.
            bool configPrintable = module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.R_CNFG) && module.isConfigInitialized();
            modulePrintConfigMenuItem.Enabled = configPrintable;
            moduleServiceReportCreateMenuItem.Enabled = configPrintable && module.OnlineForGui == ModuleState.ONLINE;
        }

        /// <summary>
        /// Hooks every menu click once; the constructor calls this exactly once, so no handler is
        /// attached twice.
        /// </summary>
        private void appendEventHandler()
        {
            moduleConnectMenuItem.Click += new EventHandler(moduleConnectMenuItem_Click);
            moduleDisconnectMenuItem.Click += new EventHandler(moduleDisconnectMenuItem_Click);
            moduleAuthendMenuItem.Click += new EventHandler(moduleAuthendMenuItem_Click);
            moduleGetTriggerLevel.Click += new EventHandler(moduleGetTriggerLevel_Click);
            moduleActivateTestValues.Click += new EventHandler(moduleActivateTestValues_Click);
            moduleProofTest.Click += new EventHandler(moduleProofTest_Click);
            moduleResetColdStartsMenuItem.Click += new EventHandler(moduleResetColdStartsMenuItem_Click);
            moduleResetLatchMenuItem.Click += new EventHandler(moduleResetLatchMenuItem_Click);
            moduleResetDirectionOfRotationMenuItem.Click += new EventHandler(moduleResetDirectionOfRotationMenuItem_Click);
            moduleResetMaxSpeedMenuItem.Click += new EventHandler(moduleResetMaxSpeedMenuItem_Click);
            moduleSetPasswordMenuItem.Click += new EventHandler(moduleSetPasswordMenuItem_Click);
            moduleResetPasswordMenuItem.Click += new EventHandler(moduleResetPasswordMenuItem_Click);
            moduleSetComParaMenuItem.Click += new EventHandler(moduleSetComParaMenuItem_Click);
            moduleReceiveConfigMenuItem.Click += new EventHandler(moduleReceiveConfigMenuItem_Click);
            moduleSendConfigMenuItem.Click += new EventHandler(moduleSendConfigMenuItem_Click);
            moduleInitConfigMenuItem.Click += new EventHandler(moduleInitConfigMenuItem_Click);
            modulePrintConfigMenuItem.Click += new EventHandler(modulePrintConfigMenuItem_Click);
            moduleServiceReportCreateMenuItem.Click += new EventHandler(moduleServiceReportCreateMenuItem_Click);

            module.PropertyChanged += new PropertyChangedEventHandler(module_PropertyChanged);
            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }

        void UserAuthend_UserChanged(object sender, EventArgs e)
        {
            enableMenuItems();
        }

        /// <summary>
        /// Each device action needs the module online and its own right. Initialize needs only the
        /// read-config right and works offline. For example, an offline user with R_CNFG gets
        /// receive off, initialize on, print on only if the configuration is initialized, and the
        /// Configuration parent on.
        /// </summary>
        private void enableMenuItems()
        {
            bool isOnline = module.OnlineForGui == ModuleState.ONLINE ? true : false;

            moduleAuthendMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.SET_UID);
            moduleGetTriggerLevel.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.SET_AUTO);
            moduleActivateTestValues.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.SET_FREQ);
            moduleProofTest.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.SET_PROOF);
            moduleResetColdStartsMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.RST_CNT);
            moduleResetLatchMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.RST_LATCH);
            moduleResetDirectionOfRotationMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.RST_DIR);
            moduleResetMaxSpeedMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.RST_MAX_SPEED);
            moduleSetPasswordMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.CHG_PSWD);
            moduleResetPasswordMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.CHG_PSWD);
            moduleSetComParaMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.CHG_COMP);

            moduleReceiveConfigMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.R_CNFG);
            moduleSendConfigMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.S_CNFG);
            moduleInitConfigMenuItem.Enabled = module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.R_CNFG);
            modulePrintConfigMenuItem.Enabled = module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.R_CNFG) && module.isConfigInitialized();
            // Must follow the four assignments above because it reads their Enabled values; the
            // parent stays usable while any child is usable.
            moduleConfigMenuItem.Enabled = this.moduleReceiveConfigMenuItem.Enabled || this.moduleSendConfigMenuItem.Enabled || this.moduleInitConfigMenuItem.Enabled || this.modulePrintConfigMenuItem.Enabled;
            moduleServiceReportCreateMenuItem.Enabled = isOnline && module.UserAuthend.HasUserTheRightTo(USER_RIGHTS.R_CNFG) && module.isConfigInitialized();

            // Connect and disconnect follow the online state here, while Settings_PropertyChanged
            // sets them from the port flag instead.
            moduleConnectMenuItem.Enabled = !isOnline;
            moduleDisconnectMenuItem.Enabled = isOnline;

            module.Key.CanConnect = !isOnline;
            module.Key.CanDisconnect = isOnline;
            // The key's receive and send flags copy the menu entries, so they also depend on the
            // user's rights and not only on the connection.
            module.Key.CanReceive = isOnline && this.moduleReceiveConfigMenuItem.Enabled;
            module.Key.CanSend = isOnline && this.moduleSendConfigMenuItem.Enabled;
        }

        /// <summary>
        /// Creates the configuration panel on first read, starting in the status view, and returns
        /// the same instance afterwards.
        /// </summary>
        public UserControlModule UserControlConfig
        {
            get
            {
                // The unlocked check is the fast path once the panel exists; the second check
                // inside the lock makes sure only one panel is built when two threads race past
                // the first.
                if (userControlConfig == null)
                {
                    lock (syncRoot)
                    {
                        if (userControlConfig == null)
                        {
                            userControlConfig = new UserControlModule(module, ModuleView.MV_STATUS);
                        }
                    }
                }
                // Named on every call: the host finds the panel by the key, whose serial number
                // can change after the panel was made.
                userControlConfig.Name = ml.ml_string(588, "UserControlModule-") + this.module.Key.ToString();
                return userControlConfig;
            }
        }

        /// <summary>
        /// Creates the small front panel on first read, together with a StatusViewController that
        /// links it to the module.
        /// </summary>
        public UserControl UserControlStatus
        {
            get
            {
                if (userControlStatus == null)
                {
                    lock (syncRoot)
                    {
                        if (userControlStatus == null)
                        {
                            userControlStatus = new UserControlFrontPanelSmall(module);
                            StatusViewController statusController = new StatusViewController(this.module, userControlStatus);
                            userControlStatus.Name = ml.ml_string(588, "UserControlModule-") + this.module.Key.ToString();
                            // The user-change handler is called once so that all entries start
                            // with the right enabled state.
                            UserAuthend_UserChanged(this, new EventArgs());
                        }
                    }
                }
                // Every read wires the port handlers once, to the port the module has now. A module
                // without a port gets no port or settings handlers, and its connect and disconnect
                // entries keep the states set by enableMenuItems.
                if (module.Port != null)
                {
                    ((INotifyPropertyChanged)module.Port).PropertyChanged -= new PropertyChangedEventHandler(Port_PropertyChanged);
                    ((INotifyPropertyChanged)module.Port).PropertyChanged += new PropertyChangedEventHandler(Port_PropertyChanged);
                    Port_PropertyChanged(this, new PropertyChangedEventArgs(ml.ml_string(587, "Settings")));
                }
                return userControlStatus;
            }
        }

        /// <summary>
        /// Builds the menu tree once: a Monitor root with groups for connection, device actions,
        /// counter resets, passwords and communication, then a Configuration submenu (receive,
        /// send, initialize, print) and a Service Report submenu (create). The result is a
        /// one-element array holding the root.
        /// </summary>
        public ToolStripMenuItem[] ConfigMenuItems
        {
            get
            {
                if (menuItemConfig == null)
                {
                    lock (syncRoot)
                    {
                        ToolStripMenuItem moduleMonitorMenuItem = new ToolStripMenuItem(ml.ml_string(29, "Monitor"));
                        moduleMonitorMenuItem.Name = ml.ml_string(29, "Monitor");

                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleConnectMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleDisconnectMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(new ToolStripSeparator());
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleAuthendMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleGetTriggerLevel);
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleActivateTestValues);
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleProofTest);
                        moduleMonitorMenuItem.DropDownItems.Add(new ToolStripSeparator());
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleResetColdStartsMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleResetLatchMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleResetDirectionOfRotationMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleResetMaxSpeedMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(new ToolStripSeparator());
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleSetPasswordMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleResetPasswordMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleSetComParaMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(new ToolStripSeparator());
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleConfigMenuItem);
                        this.moduleConfigMenuItem.DropDownItems.Add(this.moduleReceiveConfigMenuItem);
                        this.moduleConfigMenuItem.DropDownItems.Add(this.moduleSendConfigMenuItem);
                        this.moduleConfigMenuItem.DropDownItems.Add(this.moduleInitConfigMenuItem);
                        this.moduleConfigMenuItem.DropDownItems.Add(this.modulePrintConfigMenuItem);
                        moduleMonitorMenuItem.DropDownItems.Add(this.moduleServiceReportMenuItem);
                        this.moduleServiceReportMenuItem.DropDownItems.Add(this.moduleServiceReportCreateMenuItem);

                        menuItemConfig = new ToolStripMenuItem[] { moduleMonitorMenuItem };
                    }
                }

                // Runs on every read, after the tree exists; string.Contains compares ordinally
                // and case-sensitively, so only the exact text "Service" in the serial number
                // disables initialize.
                if (this.module.SerialNumber.Contains("Service"))
                    moduleInitConfigMenuItem.Enabled = false;
                return menuItemConfig;
            }
        }

        /// <summary>
        /// Only clears the port's Enabled flag; the menu and key states follow through
        /// Settings_PropertyChanged. Without a port the click does nothing.
        /// </summary>
        private void moduleDisconnectMenuItem_Click(object sender, EventArgs e)
        {
            if (module.Port != null)
                module.Port.Settings.Enabled = false;
        }

        /// <summary>
        /// Only sets the port's Enabled flag; the resulting settings change updates the menu
        /// through Settings_PropertyChanged. Without a port the click does nothing.
        /// </summary>
        private void moduleConnectMenuItem_Click(object sender, EventArgs e)
        {
            if (module.Port != null)
                module.Port.Settings.Enabled = true;
        }

        /// <summary>
        /// Device commands from this menu are handed to module.commands with the same trailing
        /// arguments, differing only in the command code.
        /// </summary>
        private void moduleAuthendMenuItem_Click(object sender, EventArgs e)
        {
            module.commands.AddCommand(M6Comands.CMD_UID, 1, 0, 0, 0, 0);
        }

        private void moduleActivateTestValues_Click(object sender, EventArgs e)
        {
            module.guiActivateTestValues();
        }

        private void moduleProofTest_Click(object sender, EventArgs e)
        {
            module.guiProofTest();
        }

        private void moduleGetTriggerLevel_Click(object sender, EventArgs e)
        {
            module.commands.AddCommand(M6Comands.CMD_GET_AUTO, 1, 0, 0, 0, 0);
        }

        private void moduleResetLatchMenuItem_Click(object sender, EventArgs e)
        {
            module.commands.AddCommand(M6Comands.CMD_RST_LATCH, 1, 0, 0, 0, 0);
        }

        private void moduleResetMaxSpeedMenuItem_Click(object sender, EventArgs e)
        {
            module.commands.AddCommand(M6Comands.CMD_RST_MAX_SPEED, 1, 0, 0, 0, 0);
        }

        private void moduleResetDirectionOfRotationMenuItem_Click(object sender, EventArgs e)
        {
            module.commands.AddCommand(M6Comands.CMD_RST_DIR, 1, 0, 0, 0, 0);
        }

        private void moduleResetColdStartsMenuItem_Click(object sender, EventArgs e)
        {
            module.commands.AddCommand(M6Comands.CMD_RST_COUNTER, 1, 0, 0, 0, 0);
        }

        /// <summary>
        /// The reset command is added only when askForPasswordIfNecessary returns true.
        /// </summary>
        private void moduleResetDeviceMenuItem_Click(object sender, EventArgs e)
        {
            if (module.password.askForPasswordIfNecessary())
                module.commands.AddCommand(M6Comands.CMD_RST, 1, 0, 0, 0, 0);
        }

        private void moduleSetPasswordMenuItem_Click(object sender, EventArgs e)
        {
            module.password.showNewPasswordDialog();
        }

        private void moduleResetPasswordMenuItem_Click(object sender, EventArgs e)
        {
            module.guiResetPasswordDialog();
        }

        private void moduleSetComParaMenuItem_Click(object sender, EventArgs e)
        {
            module.guiSetComParameter();
        }

        private void moduleSerialNoMenuItem_Click(object sender, EventArgs e)
        {
            module.guiSetSerialNumber();
        }

        /// <summary>
        /// Reading UserControlConfig creates the panel if needed, so the field is set before
        /// showView is called on it.
        /// </summary>
        private void moduleStateMenuItem_Click(object sender, EventArgs e)
        {
            if (this.UserControlConfig != null)
                this.userControlConfig.showView(ModuleView.MV_STATUS);
        }

        /// <summary>
        /// Enabled only while online with the read-config right; the transfer itself is done by the
        /// module.
        /// </summary>
        private void moduleReceiveConfigMenuItem_Click(object sender, EventArgs e)
        {
            this.module.ReceiveConfiguration();
        }

        private void moduleSendConfigMenuItem_Click(object sender, EventArgs e)
        {
            this.module.SendConfiguration();
        }

        /// <summary>
        /// Reading the property first ensures the panel exists before it switches to the
        /// initialization view.
        /// </summary>
        private void moduleInitConfigMenuItem_Click(object sender, EventArgs e)
        {
            if (this.UserControlConfig != null)
                this.userControlConfig.showView(ModuleView.MV_INIT_CONFIG);
        }

        /// <summary>
        /// The viewer opens modally, so the UI thread waits here until it is closed.
        /// </summary>
        private void modulePrintConfigMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                FormConfigReportViewer viewer = new FormConfigReportViewer(this.module);
                viewer.ShowDialog();
            }
            catch (Exception ex)
            { 
                string error = ex.Message;
            }
        }

        private void moduleServiceReportCreateMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                module.guiCreateServiceReport();
            }
            catch (Exception ex)
            {
                string error = ex.Message;
            }
        }

        /// <summary>
        /// Renames only panels that already exist, using the plain key text; panels created later
        /// get their names from the getters.
        /// </summary>
        internal void changeModuleKey(JalsaLia.Interfaces.IModuleKey Key)
        {
            if (userControlStatus != null)
                userControlStatus.Name = Key.ToString();
            if (userControlConfig != null)
                userControlConfig.Name = Key.ToString();
        }

        /// <summary>
        /// Commits pending edits in the configuration panel, then validates the configuration. An
        /// exception from either call is shown in an error box with its message and returns false;
        /// true means both calls finished without throwing.
        /// </summary>
        public bool finishEditing()
        {
            try
            {
                userControlConfig.finishEditing();
                module.isConfigValid();
            }
            catch (Exception ex)
            {
                string msg = string.Format(ml.ml_string(589, "Die Konfiguration ist nicht gültig \n{0}"), ex.Message);
                string cap = ml.ml_string(165, "Konfiguration");
                MessageBox.Show(msg, cap, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Stops both timers, so no further run_UI_Updates or run_CON_Updates calls come from this
        /// object.
        /// </summary>
        public void closeTimer()
        {
            updateGuiTimer.Stop();
            createConfigGuiTimer.Stop();
        }

        #region ml_stuff
        /// <summary>
        /// Sets the text of each named menu entry again from the current language; it is virtual,
        /// so a subclass can add texts of its own.
        /// </summary>
        protected virtual void ml_UpdateControls()
        {
            this.moduleConnectMenuItem.Text = global::MultiLang.ml.ml_string(573, "Verbinden");
            this.moduleDisconnectMenuItem.Text = global::MultiLang.ml.ml_string(574, "Trennen");
            this.moduleAuthendMenuItem.Text = global::MultiLang.ml.ml_string(575, "Authend");
            this.moduleGetTriggerLevel.Text = global::MultiLang.ml.ml_string(480, "Automatische Triggerschwellen Erkennung");
            this.moduleActivateTestValues.Text = global::MultiLang.ml.ml_string(497, "Testwerte aktivieren");
            this.moduleProofTest.Text = global::MultiLang.ml.ml_string(498, "Proof-Test");
            this.moduleResetColdStartsMenuItem.Text = global::MultiLang.ml.ml_string(576, "Reset Startzähler");
            this.moduleResetLatchMenuItem.Text = global::MultiLang.ml.ml_string(577, "Reset Latch");
            this.moduleResetDirectionOfRotationMenuItem.Text = global::MultiLang.ml.ml_string(578, "Reset Drehrichtung");
            this.moduleResetMaxSpeedMenuItem.Text = global::MultiLang.ml.ml_string(579, "Reset Drehzahl Spitzenwert");
            this.moduleSetPasswordMenuItem.Text = global::MultiLang.ml.ml_string(580, "Geräte Kennwort setzen");
            this.moduleResetPasswordMenuItem.Text = global::MultiLang.ml.ml_string(581, "Geräte Kennwort zurücksetzen");
            this.moduleSetComParaMenuItem.Text = global::MultiLang.ml.ml_string(582, "Kommunikationsparameter setzen");
            this.moduleConfigMenuItem.Text = global::MultiLang.ml.ml_string(165, "Konfiguration");
            this.moduleReceiveConfigMenuItem.Text = global::MultiLang.ml.ml_string(170, "Empfangen");
            this.moduleSendConfigMenuItem.Text = global::MultiLang.ml.ml_string(169, "Senden");
            this.moduleInitConfigMenuItem.Text = global::MultiLang.ml.ml_string(583, "Initialisieren");
            this.modulePrintConfigMenuItem.Text = global::MultiLang.ml.ml_string(584, "Drucken");
            this.moduleServiceReportMenuItem.Text = global::MultiLang.ml.ml_string(379, "Service Report");
            this.moduleServiceReportCreateMenuItem.Text = global::MultiLang.ml.ml_string(635, "Erstellen");
        }
        #endregion
    }
}
