using System;
using System.Windows.Forms;
using GalvaRel.Configuration;
using MultiLang;

namespace GalvaRel.Forms
{
    /// <summary>
    /// The rack editor under the rack: switches editing on, picks a slot, and moves the monitor in
    /// it left or right or deletes it, through the RackControler.
    /// </summary>
    public class UserControlEditRack : UserControl
    {
        private readonly RackControler controler = RackControler.Instance;
        private readonly CheckBox checkBoxEdit = new CheckBox { AutoSize = true };
        private readonly NumericUpDown numericSlot = new NumericUpDown { Width = 50, Minimum = Project.MIN_FITTING, Maximum = Project.MAX_FITTING };
        private readonly Button buttonLeft = new Button { Text = "<", Width = 40 };
        private readonly Button buttonRight = new Button { Text = ">", Width = 40 };
        private readonly Button buttonDelete = new Button { AutoSize = true };
        private readonly Label labelInfo = new Label { AutoSize = true };

        public UserControlEditRack()
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoSize = true };
            panel.Controls.AddRange(new Control[] { checkBoxEdit, numericSlot, buttonLeft, buttonRight, buttonDelete, labelInfo });
            Controls.Add(panel);
            Height = 34;
            checkBoxEdit.CheckedChanged += (s, e) =>
            {
                controler.EditEnable = checkBoxEdit.Checked;
                // The slot shown in the box is selected at once, as if it had just been picked.
                if (checkBoxEdit.Checked) controler.Selection = (int)numericSlot.Value;
            };
            numericSlot.ValueChanged += (s, e) => controler.Selection = (int)numericSlot.Value;
            buttonLeft.Click += (s, e) => controler.MoveLeft();
            buttonRight.Click += (s, e) => controler.MoveRight();
            buttonDelete.Click += (s, e) => controler.Delete();
            controler.Changed += controler_Changed;
            Disposed += (s, e) => controler.Changed -= controler_Changed;
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            ml_UpdateControls();
            controler_Changed(this, EventArgs.Empty);
        }

        private void controler_Changed(object sender, EventArgs e)
        {
            numericSlot.Enabled = controler.EditEnable;
            // The box follows the selected monitor as it moves.
            if (controler.SelKey != null) numericSlot.Value = controler.Selection;
            buttonLeft.Enabled = controler.MoveLeftEnable;
            buttonRight.Enabled = controler.MoveRightEnable;
            buttonDelete.Enabled = controler.DeleteEnable;
            labelInfo.Text = controler.InfoText;
        }

        private void ml_UpdateControls()
        {
            checkBoxEdit.Text = ml.ml_string(306, "Rack bearbeiten");
            buttonDelete.Text = ml.ml_string(307, "Löschen");
        }
    }
}
