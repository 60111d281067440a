/*
 * Hosts the proof-test dialog as the view of a ProofTestController. The form creates the
 * controller with itself as the view, and the controller reaches back through AddListener and the
 * two Enable methods. Button clicks go to the controller field, which only AddListener sets, and
 * closing the form by any route calls controller.Close. The Enable methods may be called from
 * another thread and are marshalled through Ui.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.Controller;
using Plugin_DOPS_300.Core;

namespace Plugin_DOPS_300.Forms
{
    /// <summary>
    /// Runs the module's proof test (ProofTestController) and, once the module has acknowledged
    /// it, lets the user save a service report of the result.
    /// </summary>
    public class FormProofTest : Form, IProofTestView
    {
        private ProofTestController controller;
        private readonly Label labelInfo = new Label();
        private readonly Button buttonProofTest = new Button();
        private readonly Button buttonReport = new Button();
        private readonly Button buttonClose = new Button();

        public FormProofTest(Module module)
        {
            labelInfo.SetBounds(12, 12, 400, 54);
            buttonProofTest.SetBounds(12, 74, 130, 26);
            buttonReport.SetBounds(152, 74, 130, 26);
            buttonClose.SetBounds(332, 74, 80, 26);
            // Closing with this button, or with Escape through CancelButton, ends a modal
            // ShowDialog with OK.
            buttonClose.DialogResult = DialogResult.OK;
            buttonProofTest.Click += (s, e) => controller.StartProofTest();
            buttonReport.Click += (s, e) => controller.CreateReport();

            Controls.AddRange(new Control[] { labelInfo, buttonProofTest, buttonReport, buttonClose });
            CancelButton = buttonClose;
            ClientSize = new Size(424, 112);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;

            Text = ml.ml_string(958, "Proof-Test") + " - " + module.Key.SerialNo;
            labelInfo.Text = ml.ml_string(959, "Der Proof-Test prüft die Abschaltung des Monitors. Während des Tests schaltet der Schutzausgang!");
            buttonProofTest.Text = ml.ml_string(960, "Proof-Test starten");
            buttonReport.Text = ml.ml_string(961, "Service Report");
            buttonClose.Text = ml.ml_string(957, "Schließen");

            // The new instance is not kept here; the reference the buttons use arrives through
            // AddListener.
            new ProofTestController(module, this);
            FormClosed += (s, e) => controller.Close();
        }

        public void AddListener(ProofTestController controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// Runs the action on the form's thread (the controller calls from the module's thread).
        /// </summary>
        private void Ui(Action action)
        {
            // On the form's thread the action runs at once. From another thread it is queued
            // without waiting, and it is dropped when no window handle exists, for example before
            // the form is shown or after its handle is destroyed.
            if (!InvokeRequired) action();
            else if (IsHandleCreated) BeginInvoke(action);
        }

        public void EnableProofTest(bool bEnable)
        {
            Ui(() => buttonProofTest.Enabled = bEnable);
        }

        public void EnableReport(bool bEnable)
        {
            Ui(() => buttonReport.Enabled = bEnable);
        }
    }
}
