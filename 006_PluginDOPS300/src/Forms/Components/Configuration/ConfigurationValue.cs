using System;
using System.Drawing;
using System.Windows.Forms;
using Plugin_DOPS_300.Controller;

namespace Plugin_DOPS_300.Forms.Components.Configuration
{
    /// <summary>
    /// One row of a configuration view: comment, input, unit and, where the dialog asks for it,
    /// the value the module saved. The saved value is shown red when it differs from the input.
    /// The input can be changed only when the row is enabled, the user has the right and the row
    /// type allows it (CT_STANDARD, CT_RED); CT_SAVE rows belong to a view of a saved
    /// configuration and always show the saved value.
    /// </summary>
    public abstract class ConfigurationValue : UserControl, IConfigValue
    {
        private readonly Label labelComment = new Label();
        private readonly Label labelUnit = new Label();
        private readonly Label labelSaveValue = new Label();
        private readonly ToolTip toolTip = new ToolTip();
        private readonly Control editor;

        private ConfigType _configType = ConfigType.CT_STANDARD;
        private bool _enable = true;
        private bool _userRightsEnable = true;
        private bool _showSaveValue;
        private object _valueSaveCompare = "";
        private string _validContent = "";

        public event EventHandler ValueChanged;

        protected ConfigurationValue(Control editor)
        {
            this.editor = editor;

            labelComment.AutoEllipsis = true;
            labelComment.Dock = DockStyle.Fill;
            labelComment.TextAlign = ContentAlignment.MiddleLeft;

            editor.Dock = DockStyle.Right;
            editor.Width = 140;

            labelUnit.Dock = DockStyle.Right;
            labelUnit.Width = 50;
            labelUnit.TextAlign = ContentAlignment.MiddleLeft;

            labelSaveValue.Dock = DockStyle.Right;
            labelSaveValue.Width = 140;
            labelSaveValue.TextAlign = ContentAlignment.MiddleLeft;
            labelSaveValue.Visible = false;

            Controls.Add(labelComment);
            Controls.Add(editor);
            Controls.Add(labelUnit);
            Controls.Add(labelSaveValue);
            Size = new Size(520, 24);

            DialogBehaviour.DialogChangedEvent += DialogBehaviour_DialogChangedEvent;
            Disposed += (s, e) => DialogBehaviour.DialogChangedEvent -= DialogBehaviour_DialogChangedEvent;
        }

        public string _Comment
        {
            get { return labelComment.Text; }
            set { labelComment.Text = value; }
        }

        public string _Unit
        {
            get { return labelUnit.Text; }
            set { labelUnit.Text = value; }
        }

        /// <summary>
        /// Which values the input accepts, shown as its tool tip.
        /// </summary>
        public string _ValidContent
        {
            get { return _validContent; }
            set
            {
                _validContent = value;
                toolTip.SetToolTip(editor, value);
            }
        }

        public ConfigType _ConfigType
        {
            get { return _configType; }
            set
            {
                _configType = value;
                UpdateState();
            }
        }

        public bool _Enable
        {
            get { return _enable; }
            set
            {
                _enable = value;
                UpdateState();
            }
        }

        public bool _UserRightsEnable
        {
            get { return _userRightsEnable; }
            set
            {
                _userRightsEnable = value;
                UpdateState();
            }
        }

        /// <summary>
        /// The value the module saved, shown next to the input.
        /// </summary>
        public object _ValueSaveCompare
        {
            get { return _valueSaveCompare; }
            set
            {
                _valueSaveCompare = value;
                UpdateSaveValue();
            }
        }

        /// <summary>
        /// CT_WITH_SAVE_VALUE shows the saved value next to the input, CT_STANDARD hides it.
        /// </summary>
        public void DialogBehaviour_DialogChangedEvent(ConfigDialogType type)
        {
            _showSaveValue = type == ConfigDialogType.CT_WITH_SAVE_VALUE;
            UpdateState();
        }

        /// <summary>
        /// Text of a saved value, or "" when there is none.
        /// </summary>
        protected abstract string SaveValueText(object value);

        /// <summary>
        /// True when the saved value differs from the input.
        /// </summary>
        protected abstract bool SaveValueDiffers(object value);

        protected void OnValueChanged()
        {
            UpdateSaveValue();
            EventHandler handler = ValueChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        private void UpdateState()
        {
            editor.Enabled = _enable && _userRightsEnable && (_configType == ConfigType.CT_STANDARD || _configType == ConfigType.CT_RED);
            editor.ForeColor = _configType == ConfigType.CT_RED ? Color.Red : SystemColors.WindowText;
            labelSaveValue.Visible = _showSaveValue || _configType == ConfigType.CT_SAVE;
        }

        protected void UpdateSaveValue()
        {
            string text = _valueSaveCompare == null ? "" : SaveValueText(_valueSaveCompare);
            labelSaveValue.Text = text;
            labelSaveValue.ForeColor = text != "" && SaveValueDiffers(_valueSaveCompare) ? Color.Red : SystemColors.ControlText;
        }
    }
}
