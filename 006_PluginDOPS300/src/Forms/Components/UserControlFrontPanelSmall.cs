using System;
using System.Drawing;
using System.Windows.Forms;
using JalsaLia.Interfaces;
using MultiLang;
using Plugin_DOPS_300.Controller;
using Plugin_DOPS_300.Core;
using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Forms.Components
{
    /// <summary>
    /// The module's tile in the rack: name and serial number, speed, trip LED, online LED and the
    /// LED that tells whether the configuration differs from the module's.
    /// </summary>
    public class UserControlFrontPanelSmall : UserControl, IStatusView
    {
        private readonly Core.Module module;
        private IStatusController controller;

        private readonly Label labelName = new Label();
        private readonly Label labelSerialNo = new Label();
        private readonly Label labelKKS = new Label();
        private readonly Label labelSpeed = new Label();
        private readonly Label labelServiceReport = new Label();
        private readonly UserControlLed ledOnline = new UserControlLed();
        private readonly UserControlLed ledTrip = new UserControlLed();
        private readonly UserControlLed ledInfo = new UserControlLed();
        private readonly ToolTip toolTip = new ToolTip();

        public UserControlFrontPanelSmall(Core.Module module)
        {
            this.module = module;
            BackColor = Color.FromArgb(64, 64, 64);
            ForeColor = Color.White;

            labelName.SetBounds(4, 4, 112, 16);
            labelSerialNo.SetBounds(4, 22, 112, 16);
            labelKKS.SetBounds(4, 40, 112, 16);
            labelSpeed.SetBounds(4, 62, 112, 26);
            labelSpeed.Font = new Font(FontFamily.GenericMonospace, 12f, FontStyle.Bold);
            labelSpeed.ForeColor = Color.Lime;
            labelSpeed.BackColor = Color.Black;
            labelSpeed.TextAlign = ContentAlignment.MiddleRight;
            labelServiceReport.SetBounds(4, 116, 112, 16);
            labelServiceReport.ForeColor = Color.Orange;
            labelServiceReport.Visible = false;
            foreach (Label label in new[] { labelName, labelSerialNo, labelKKS })
            {
                label.AutoEllipsis = true;
            }

            ledOnline.SetBounds(4, 94, 16, 16);
            ledTrip.SetBounds(24, 94, 16, 16);
            ledInfo.SetBounds(44, 94, 16, 16);

            Controls.AddRange(new Control[] { labelName, labelSerialNo, labelKKS, labelSpeed, labelServiceReport, ledOnline, ledTrip, ledInfo });
            Size = new Size(120, 136);

            Load += (s, e) =>
            {
                if (controller != null) controller.FormLoads();
            };
            VisibleChanged += (s, e) =>
            {
                if (controller != null) controller.VisibilityChanged(Visible);
            };
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            Disposed += (s, e) => MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
            ml_UpdateControls();
        }

        private void ml_UpdateControls()
        {
            labelName.Text = module.Key.Name;
            labelSerialNo.Text = ml.ml_string(610, "S/N: ") + module.Key.SerialNo;
            labelServiceReport.Text = ml.ml_string(943, "Service Report");
            toolTip.SetToolTip(ledTrip, ml.ml_string(941, "Trip"));
            toolTip.SetToolTip(ledOnline, ml.ml_string(84, "online"));
        }

        /// <summary>
        /// Runs the action on the control's thread.
        /// </summary>
        private void Ui(Action action)
        {
            if (!InvokeRequired)
            {
                action();
            }
            else if (IsHandleCreated)
            {
                BeginInvoke(action);
            }
        }

        public void AddListener(IStatusController controller)
        {
            this.controller = controller;
        }

        public MMS6370StatusData StatusData
        {
            set
            {
                if (value == null) return;
                Ui(() =>
                {
                    labelSpeed.Text = (value.Drehzahl / 1000.0).ToString("0") + " " + ml.ml_string(87, "min⁻¹");
                    ledTrip._Value = value.O_Trip ? Led.RED : Led.GREEN;
                });
            }
        }

        public MMS6370ConfigData ConfigData
        {
            set { }
        }

        public DeviceIdData DeviceIdData
        {
            set
            {
                if (value == null) return;
                Ui(() => labelSerialNo.Text = ml.ml_string(610, "S/N: ") + value.SerialNo);
            }
        }

        public ExtVersionData ExtVersionData
        {
            set { }
        }

        public MMS6370InfoData InfoData
        {
            set
            {
                if (value == null) return;
                Ui(() =>
                {
                    try
                    {
                        labelKKS.Text = value.NameKKS;
                    }
                    catch (NullReferenceException)
                    {
                        labelKKS.Text = "";
                    }
                });
            }
        }

        public MMS6370EventLog EventData
        {
            set { }
        }

        /// <summary>
        /// True while the tile shows data of a service report instead of the module's.
        /// </summary>
        public bool ShowServiceReportText
        {
            get { return labelServiceReport.Visible; }
            set { Ui(() => labelServiceReport.Visible = value); }
        }

        public void setHeaderInfo(string info, Color color, Led state, ModuleState onlineState)
        {
            Ui(() =>
            {
                bool online = onlineState == ModuleState.Online;
                labelName.Text = module.Key.Name;
                ledOnline._Value = online ? Led.GREEN : Led.GREY;
                ledInfo._Value = online ? state : Led.Off;
                toolTip.SetToolTip(ledInfo, online ? info : ml.ml_string(591, "Offline"));
            });
        }
    }
}
