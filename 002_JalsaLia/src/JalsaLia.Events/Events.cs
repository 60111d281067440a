/*
 * Event argument types, each with a matching delegate, for configuration notices, message-box
 * requests and COM-port notices. MessageDialogArgs carries data both ways: the raiser fills in the
 * text, buttons and icon, and the handler that shows the box writes the answer back into the same
 * object.
 */
using System;
using System.Windows.Forms;
using JalsaLia.Interfaces;

namespace JalsaLia.Events
{
    public delegate void ConfigEventHandler(object sender, ConfigEventArgs e);
    public delegate void MessageDialogEventHandler(object sender, MessageDialogArgs e);
    public delegate void ComPortEventHandler(object sender, ComPortEventArgs e);

    public class ConfigEventArgs : EventArgs
    {
        public ConfigEventArgs(C6Events configEvent, string text)
        {
            ConfigEvent = configEvent;
            Text = text;
        }

        public C6Events ConfigEvent { get; }
        public string Text { get; }
    }

    /// <summary>
    /// A message box to show to the user; whoever shows it puts the answer into DlgResult.
    /// </summary>
    public class MessageDialogArgs : EventArgs
    {
        public MessageDialogArgs(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, IModuleKey key)
        {
            MsgText = text;
            MsgTitle = caption;
            Buttons = buttons;
            Icon = icon;
            Key = key;
        }

        public string MsgText { get; }
        public string MsgTitle { get; }
        public MessageBoxButtons Buttons { get; }
        public MessageBoxIcon Icon { get; }
        public IModuleKey Key { get; }
        /// <summary>
        /// Starts as None and stays None when no handler answered, so a raiser can tell that no box
        /// was shown.
        /// </summary>
        public DialogResult DlgResult { get; set; } = DialogResult.None;
    }

    public enum ComPortEvents
    {
        /// <summary>
        /// This is the only member, so every ComPortEventArgs carries ProgramUsed.
        /// </summary>
        ProgramUsed,
    }

    public class ComPortEventArgs : EventArgs
    {
        public ComPortEventArgs(ComPortEvents comPortEvent, string portName, IModuleKey key)
        {
            ComPortEvent = comPortEvent;
            PortName = portName;
            Key = key;
        }

        public ComPortEvents ComPortEvent { get; }
        public string PortName { get; }
        public IModuleKey Key { get; }
    }
}
