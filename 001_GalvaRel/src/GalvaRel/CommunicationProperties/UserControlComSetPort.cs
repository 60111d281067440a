/*
 * Shows the COM settings in a grid bound to a BindingList, which is a working copy of the data's
 * EditComList. Add, delete and save first call apply, which ends any open cell edit and replaces
 * data.ComList with the rows as shown. Add and delete then change the data by port name and
 * rebuild the list through reload. Save only applies and then calls data.save. Captions come from
 * the multi-language runtime and are set again each time the language changes.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Forms;
using JalsaLia.Com;
using MultiLang;

namespace GalvaRel.CommunicationProperties
{
    /// <summary>
    /// Einstellungen > Verbindung: the ports to look for monitors on, with protocol, address range,
    /// baud rate and whether each is used. Save writes comsettings.xml and restarts the search.
    /// </summary>
    public class UserControlComSetPort : UserControl
    {
        /// <summary>
        /// The shared settings of ComSettingsManager; reading Instance here may create the manager
        /// and load the settings.
        /// </summary>
        private readonly ComSettingsData data = ComSettingsManager.Instance.Data;
        private readonly BindingList<ComSettings> list = new BindingList<ComSettings>();
        private readonly DataGridView grid = new DataGridView { Dock = DockStyle.Fill, AutoGenerateColumns = false, AllowUserToAddRows = false, AllowUserToDeleteRows = false };
        private readonly ComboBox comboBoxPort = new ComboBox { Width = 160 };
        private readonly Button buttonAdd = new Button { AutoSize = true };
        private readonly Button buttonDelete = new Button { AutoSize = true };
        private readonly Button buttonSave = new Button { AutoSize = true };
        private readonly Button buttonExit = new Button { AutoSize = true };

        public event EventHandler ExitUserControl;

        public UserControlComSetPort()
        {
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Name", ReadOnly = true, Name = "Name" });
            // The enum values are the combo's items and its ValueType, so the cell holds a
            // ProtokollTypeEnum rather than its text.
            grid.Columns.Add(new DataGridViewComboBoxColumn { DataPropertyName = "ProtokollEnum", DataSource = Enum.GetValues(typeof(ProtokollTypeEnum)), ValueType = typeof(ProtokollTypeEnum), Name = "ProtokollEnum", Width = 160 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "AddressMin", Name = "AddressMin" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "AddressMax", Name = "AddressMax" });
            grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "BaudRate", Name = "BaudRate" });
            grid.Columns.Add(new DataGridViewCheckBoxColumn { DataPropertyName = "Enabled", Name = "Enabled" });
            grid.DataSource = list;
            // The port list is read once, when the control is built; a name can also be typed,
            // since only the trimmed text is used.
            comboBoxPort.Items.AddRange(SerialPort.GetPortNames());
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            buttons.Controls.AddRange(new Control[] { comboBoxPort, buttonAdd, buttonDelete, buttonSave, buttonExit });
            Controls.Add(grid);
            Controls.Add(buttons);
            buttonAdd.Click += buttonAdd_Click;
            buttonDelete.Click += buttonDelete_Click;
            buttonSave.Click += (s, e) => save();
            buttonExit.Click += (s, e) => ExitUserControl?.Invoke(this, EventArgs.Empty);
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            // Unsubscribing on Disposed keeps the language event from calling into a control that
            // is gone.
            Disposed += (s, e) => MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
            ml_UpdateControls();
            reload();
        }

        private void reload()
        {
            list.Clear();
            // The grid shows the same ComSettings objects as EditComList, so cell edits change
            // those objects directly.
            foreach (ComSettings settings in data.EditComList) list.Add(settings);
        }

        private void apply()
        {
            // Commits a cell still being edited, so its value is in the list before the list is
            // copied.
            grid.EndEdit();
            // Copies the list's rows into a new List, so later changes to the grid's list do not
            // change ComList.
            data.ComList = new System.Collections.Generic.List<ComSettings>(list);
        }

        private void save()
        {
            apply();
            data.save();
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // An empty or blank port name does nothing.
            string name = comboBoxPort.Text.Trim();
            if (name.Length == 0) return;
            // The grid's edits are stored before the data changes and the grid is rebuilt.
            apply();
            // False means a setting with that name already exists; the user is told, and the list
            // is reloaded either way.
            if (!data.createNewComSettings(name))
                MessageBox.Show(this, string.Format(ml.ml_string(310, "Die Schnittstelle {0} ist schon vorhanden!"), name), ml.ml_string(311, "Verbindung"));
            reload();
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (grid.CurrentRow == null) return;
            apply();
            // The row's bound ComSettings gives the name of the setting to delete.
            data.deleteComSettings(((ComSettings)grid.CurrentRow.DataBoundItem).Name);
            reload();
        }

        private void ml_UpdateControls()
        {
            // The columns are looked up by the Name given in the constructor, not by their header
            // text.
            grid.Columns["Name"].HeaderText = ml.ml_string(312, "Schnittstelle");
            grid.Columns["ProtokollEnum"].HeaderText = ml.ml_string(313, "Protokoll");
            grid.Columns["AddressMin"].HeaderText = ml.ml_string(314, "Adresse min");
            grid.Columns["AddressMax"].HeaderText = ml.ml_string(315, "Adresse max");
            grid.Columns["BaudRate"].HeaderText = ml.ml_string(316, "Baudrate");
            grid.Columns["Enabled"].HeaderText = ml.ml_string(317, "Aktiv");
            buttonAdd.Text = ml.ml_string(318, "Hinzufügen");
            buttonDelete.Text = ml.ml_string(307, "Löschen");
            buttonSave.Text = ml.ml_string(25, "Speichern");
            buttonExit.Text = ml.ml_string(319, "Schließen");
        }
    }
}
