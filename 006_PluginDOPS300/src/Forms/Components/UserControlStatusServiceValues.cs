/*
 * A WinForms user control that shows a device's service readings and firmware versions as labelled
 * value fields, sorted into seven group boxes inside one flow panel. InitializeComponent builds
 * the layout and takes positions and sizes from the resource file. SetStatus then fills the
 * numeric fields from a status record, and SetExtVersionData fills the version texts. The
 * constructor subscribes to the runtime's static LanguageChanged event so ml_UpdateControls can
 * refresh captions, and the Disposed handler removes that subscription. The help methods give a
 * help file, a navigation mode and a topic for help lookup.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using MultiLang;
using Plugin_DOPS_300.DataTypes;

namespace Plugin_DOPS_300.Forms.Components {
    /// <summary>
    /// Implements the help interface through GetUrl, GetCommand and GetParameter, which a help
    /// finder can query for this control.
    /// </summary>
    public class UserControlStatusServiceValues : UserControl, JalsaLia.HelpFinder.IHelp {
        /// <summary>
        /// Nothing in this class assigns it, so the null check in Dispose skips it unless other
        /// code fills it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private UserControlStatusValue userControlStatusValue3;
        private UserControlStatusValue userControlStatusValue2;
        private UserControlStatusValue userControlStatusValue1;
        private UserControlStatusValue userControlStatusValue6;
        private UserControlStatusValue userControlStatusValue5;
        private UserControlStatusValue userControlStatusValue4;
        private UserControlStatusValue userControlStatusValue8;
        private UserControlStatusValue userControlStatusValue7;
        private System.Windows.Forms.GroupBox groupBox4;
        private UserControlStatusValue userControlStatusValue11;
        private UserControlStatusValue userControlStatusValue10;
        private UserControlStatusValue userControlStatusValue9;
        private System.Windows.Forms.GroupBox groupBox5;
        private UserControlStatusValue userControlStatusValue14;
        private UserControlStatusValue userControlStatusValue13;
        private UserControlStatusValue userControlStatusValue12;
        private System.Windows.Forms.GroupBox groupBox6;
        private UserControlStatusValue userControlStatusValue15;
        private UserControlStatusValue userControlStatusValue16;
        private UserControlStatusValue userControlStatusValue18;
        private System.Windows.Forms.GroupBox groupBox7;
        private UserControlStatusText userControlStatusText6;
        private UserControlStatusText userControlStatusText7;
        private UserControlStatusText userControlStatusText5;
        private UserControlStatusText userControlStatusText9;

        /// <summary>
        /// InitializeComponent must run before anything else here, because every control used below
        /// is created there.
        /// </summary>
        public UserControlStatusServiceValues() {
            InitializeComponent();
            // Events
            Disposed += UserControlStatusServiceValues_Disposed;
            // The event is static, so the runtime holds a reference to this control until the
            // Disposed handler unsubscribes it.
            MLRuntime.MLRuntime.LanguageChanged += ml_UpdateControls;
            // The designer leaves these two units empty, so they are set from the translation
            // table at construction.
            userControlStatusValue9._Unit = ml.ml_string(360, "min⁻¹/s"); // Beschl.
            userControlStatusValue10._Unit = ml.ml_string(87, "min⁻¹"); // Drehzahl
        }

        /// <summary>
        /// Creates all controls and nests the value fields in their group boxes. SuspendLayout and
        /// ResumeLayout wrap the setup so layout is calculated once at the end. The designer texts
        /// are placeholders that SetStatus and ml_UpdateControls overwrite.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlStatusServiceValues));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.userControlStatusValue3 = new UserControlStatusValue();
            this.userControlStatusValue2 = new UserControlStatusValue();
            this.userControlStatusValue1 = new UserControlStatusValue();
            this.userControlStatusValue6 = new UserControlStatusValue();
            this.userControlStatusValue5 = new UserControlStatusValue();
            this.userControlStatusValue4 = new UserControlStatusValue();
            this.userControlStatusValue8 = new UserControlStatusValue();
            this.userControlStatusValue7 = new UserControlStatusValue();
            this.userControlStatusValue15 = new UserControlStatusValue();
            this.userControlStatusValue16 = new UserControlStatusValue();
            this.userControlStatusValue14 = new UserControlStatusValue();
            this.userControlStatusValue13 = new UserControlStatusValue();
            this.userControlStatusValue12 = new UserControlStatusValue();
            this.userControlStatusValue11 = new UserControlStatusValue();
            this.userControlStatusValue18 = new UserControlStatusValue();
            this.userControlStatusText6 = new UserControlStatusText();
            this.userControlStatusText7 = new UserControlStatusText();
            this.userControlStatusText5 = new UserControlStatusText();
            this.userControlStatusText9 = new UserControlStatusText();
            this.userControlStatusValue10 = new UserControlStatusValue();
            this.userControlStatusValue9 = new UserControlStatusValue();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox2);
            this.flowLayoutPanel1.Controls.Add(this.groupBox3);
            this.flowLayoutPanel1.Controls.Add(this.groupBox6);
            this.flowLayoutPanel1.Controls.Add(this.groupBox5);
            this.flowLayoutPanel1.Controls.Add(this.groupBox7);
            this.flowLayoutPanel1.Controls.Add(this.groupBox4);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.userControlStatusValue3);
            this.groupBox1.Controls.Add(this.userControlStatusValue2);
            this.groupBox1.Controls.Add(this.userControlStatusValue1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.userControlStatusValue6);
            this.groupBox2.Controls.Add(this.userControlStatusValue5);
            this.groupBox2.Controls.Add(this.userControlStatusValue4);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.userControlStatusValue8);
            this.groupBox3.Controls.Add(this.userControlStatusValue7);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.userControlStatusValue15);
            this.groupBox6.Controls.Add(this.userControlStatusValue16);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.userControlStatusValue14);
            this.groupBox5.Controls.Add(this.userControlStatusValue13);
            this.groupBox5.Controls.Add(this.userControlStatusValue12);
            this.groupBox5.Controls.Add(this.userControlStatusValue11);
            this.groupBox5.Controls.Add(this.userControlStatusValue18);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.userControlStatusText6);
            this.groupBox7.Controls.Add(this.userControlStatusText7);
            this.groupBox7.Controls.Add(this.userControlStatusText5);
            this.groupBox7.Controls.Add(this.userControlStatusText9);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.userControlStatusValue10);
            this.groupBox4.Controls.Add(this.userControlStatusValue9);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // userControlStatusValue3
            // 
            this.userControlStatusValue3._Description = "Min";
            this.userControlStatusValue3._Text = "         0";
            this.userControlStatusValue3._Unit = "V";
            this.userControlStatusValue3._Value_UInt32 = 0u;
            this.userControlStatusValue3._ValueDouble = 0d;
            this.userControlStatusValue3._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue3._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue3, "userControlStatusValue3");
            this.userControlStatusValue3.Name = "userControlStatusValue3";
            // 
            // userControlStatusValue2
            // 
            this.userControlStatusValue2._Description = "Max";
            this.userControlStatusValue2._Text = "         0";
            this.userControlStatusValue2._Unit = "V";
            this.userControlStatusValue2._Value_UInt32 = 0u;
            this.userControlStatusValue2._ValueDouble = 0d;
            this.userControlStatusValue2._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue2._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue2, "userControlStatusValue2");
            this.userControlStatusValue2.Name = "userControlStatusValue2";
            // 
            // userControlStatusValue1
            // 
            this.userControlStatusValue1._Description = "Aktuell";
            this.userControlStatusValue1._Text = "         0";
            this.userControlStatusValue1._Unit = "V";
            this.userControlStatusValue1._Value_UInt32 = 0u;
            this.userControlStatusValue1._ValueDouble = 0d;
            this.userControlStatusValue1._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue1._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue1, "userControlStatusValue1");
            this.userControlStatusValue1.Name = "userControlStatusValue1";
            // 
            // userControlStatusValue6
            // 
            this.userControlStatusValue6._Description = "Analog 3";
            this.userControlStatusValue6._Text = "         0";
            this.userControlStatusValue6._Unit = "mV";
            this.userControlStatusValue6._Value_UInt32 = 0u;
            this.userControlStatusValue6._ValueDouble = 0d;
            this.userControlStatusValue6._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue6._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue6, "userControlStatusValue6");
            this.userControlStatusValue6.Name = "userControlStatusValue6";
            // 
            // userControlStatusValue5
            // 
            this.userControlStatusValue5._Description = "Analog 2";
            this.userControlStatusValue5._Text = "         0";
            this.userControlStatusValue5._Unit = "mV";
            this.userControlStatusValue5._Value_UInt32 = 0u;
            this.userControlStatusValue5._ValueDouble = 0d;
            this.userControlStatusValue5._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue5._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue5, "userControlStatusValue5");
            this.userControlStatusValue5.Name = "userControlStatusValue5";
            // 
            // userControlStatusValue4
            // 
            this.userControlStatusValue4._Description = "Analog 1";
            this.userControlStatusValue4._Text = "         0";
            this.userControlStatusValue4._Unit = "mV";
            this.userControlStatusValue4._Value_UInt32 = 0u;
            this.userControlStatusValue4._ValueDouble = 0d;
            this.userControlStatusValue4._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue4._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue4, "userControlStatusValue4");
            this.userControlStatusValue4.Name = "userControlStatusValue4";
            // 
            // userControlStatusValue8
            // 
            this.userControlStatusValue8._Description = "Min";
            this.userControlStatusValue8._Text = "         0";
            this.userControlStatusValue8._Unit = "V";
            this.userControlStatusValue8._Value_UInt32 = 0u;
            this.userControlStatusValue8._ValueDouble = 0d;
            this.userControlStatusValue8._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue8._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue8, "userControlStatusValue8");
            this.userControlStatusValue8.Name = "userControlStatusValue8";
            // 
            // userControlStatusValue7
            // 
            this.userControlStatusValue7._Description = "Max";
            this.userControlStatusValue7._Text = "         0";
            this.userControlStatusValue7._Unit = "V";
            this.userControlStatusValue7._Value_UInt32 = 0u;
            this.userControlStatusValue7._ValueDouble = 0d;
            this.userControlStatusValue7._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue7._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue7, "userControlStatusValue7");
            this.userControlStatusValue7.Name = "userControlStatusValue7";
            // 
            // userControlStatusValue15
            // 
            this.userControlStatusValue15._Description = "Strom Sollwert 2";
            this.userControlStatusValue15._Text = "         0";
            this.userControlStatusValue15._Unit = "mA";
            this.userControlStatusValue15._Value_UInt32 = 0u;
            this.userControlStatusValue15._ValueDouble = 0d;
            this.userControlStatusValue15._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue15._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue15, "userControlStatusValue15");
            this.userControlStatusValue15.Name = "userControlStatusValue15";
            // 
            // userControlStatusValue16
            // 
            this.userControlStatusValue16._Description = "Strom Sollwert 1";
            this.userControlStatusValue16._Text = "         0";
            this.userControlStatusValue16._Unit = "mA";
            this.userControlStatusValue16._Value_UInt32 = 0u;
            this.userControlStatusValue16._ValueDouble = 0d;
            this.userControlStatusValue16._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue16._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue16, "userControlStatusValue16");
            this.userControlStatusValue16.Name = "userControlStatusValue16";
            // 
            // userControlStatusValue14
            // 
            this.userControlStatusValue14._Description = "Maximale Temperatur";
            this.userControlStatusValue14._Text = "         0";
            this.userControlStatusValue14._Unit = "°C";
            this.userControlStatusValue14._Value_UInt32 = 0u;
            this.userControlStatusValue14._ValueDouble = 0d;
            this.userControlStatusValue14._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue14._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue14, "userControlStatusValue14");
            this.userControlStatusValue14.Name = "userControlStatusValue14";
            // 
            // userControlStatusValue13
            // 
            this.userControlStatusValue13._Description = "Kaltstarts";
            this.userControlStatusValue13._Text = "         0";
            this.userControlStatusValue13._Unit = "";
            this.userControlStatusValue13._Value_UInt32 = 0u;
            this.userControlStatusValue13._ValueDouble = 0d;
            this.userControlStatusValue13._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue13._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue13, "userControlStatusValue13");
            this.userControlStatusValue13.Name = "userControlStatusValue13";
            // 
            // userControlStatusValue12
            // 
            this.userControlStatusValue12._Description = "Warmstarts";
            this.userControlStatusValue12._Text = "         0";
            this.userControlStatusValue12._Unit = "";
            this.userControlStatusValue12._Value_UInt32 = 0u;
            this.userControlStatusValue12._ValueDouble = 0d;
            this.userControlStatusValue12._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue12._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue12, "userControlStatusValue12");
            this.userControlStatusValue12.Name = "userControlStatusValue12";
            // 
            // userControlStatusValue11
            // 
            this.userControlStatusValue11._Description = "Temperatur";
            this.userControlStatusValue11._Text = "         0";
            this.userControlStatusValue11._Unit = "°C";
            this.userControlStatusValue11._Value_UInt32 = 0u;
            this.userControlStatusValue11._ValueDouble = 0d;
            this.userControlStatusValue11._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue11._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue11, "userControlStatusValue11");
            this.userControlStatusValue11.Name = "userControlStatusValue11";
            // 
            // userControlStatusValue18
            // 
            this.userControlStatusValue18._Description = "Warmstarts (<24h)";
            this.userControlStatusValue18._Text = "         0";
            this.userControlStatusValue18._Unit = "";
            this.userControlStatusValue18._Value_UInt32 = 0u;
            this.userControlStatusValue18._ValueDouble = 0d;
            this.userControlStatusValue18._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue18._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue18, "userControlStatusValue18");
            this.userControlStatusValue18.Name = "userControlStatusValue18";
            // 
            // userControlStatusText6
            // 
            this.userControlStatusText6._Comment = "Firmware Safe-µC";
            this.userControlStatusText6._Value = "         0";
            resources.ApplyResources(this.userControlStatusText6, "userControlStatusText6");
            this.userControlStatusText6.Name = "userControlStatusText6";
            // 
            // userControlStatusText7
            // 
            this.userControlStatusText7._Comment = "Build Safe-µC";
            this.userControlStatusText7._Value = "         0";
            resources.ApplyResources(this.userControlStatusText7, "userControlStatusText7");
            this.userControlStatusText7.Name = "userControlStatusText7";
            // 
            // userControlStatusText5
            // 
            this.userControlStatusText5._Comment = "Firmware Sub-µC";
            this.userControlStatusText5._Value = "         0";
            resources.ApplyResources(this.userControlStatusText5, "userControlStatusText5");
            this.userControlStatusText5.Name = "userControlStatusText5";
            // 
            // userControlStatusText9
            // 
            this.userControlStatusText9._Comment = "Build Sub-µC";
            this.userControlStatusText9._Value = "         0";
            resources.ApplyResources(this.userControlStatusText9, "userControlStatusText9");
            this.userControlStatusText9.Name = "userControlStatusText9";
            // 
            // userControlStatusValue10
            // 
            this.userControlStatusValue10._Description = "Gemessene Drehzahl";
            this.userControlStatusValue10._Text = "         0";
            this.userControlStatusValue10._Unit = "";
            this.userControlStatusValue10._Value_UInt32 = 0u;
            this.userControlStatusValue10._ValueDouble = 0d;
            this.userControlStatusValue10._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue10._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue10, "userControlStatusValue10");
            this.userControlStatusValue10.Name = "userControlStatusValue10";
            // 
            // userControlStatusValue9
            // 
            this.userControlStatusValue9._Description = "Beschleunigung";
            this.userControlStatusValue9._Text = "         0";
            this.userControlStatusValue9._Unit = "";
            this.userControlStatusValue9._Value_UInt32 = 0u;
            this.userControlStatusValue9._ValueDouble = 0d;
            this.userControlStatusValue9._ValueDoubleEineNKS = 0d;
            this.userControlStatusValue9._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue9, "userControlStatusValue9");
            this.userControlStatusValue9.Name = "userControlStatusValue9";
            // 
            // UserControlStatusServiceValues
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "UserControlStatusServiceValues";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Copies one status record into the fields, converting raw device units for display. It
        /// sets the description and unit again on every call, so the labels follow the current
        /// language after each update.
        /// </summary>
        public void SetStatus(MMS6370StatusData value) {
            // The control stays enabled once data has arrived; nothing in this class sets Enabled
            // back to false.
            if (!Enabled)
                Enabled = true;

            userControlStatusValue1._Description = ml.ml_string(252, "Aktuell");
            // The voltage readings are divided by 1000.0, so a reading of 12345 shows as 12.345 V.
            userControlStatusValue1._ValueDouble = value.USens / 1000.0;
            userControlStatusValue1._Unit = "V"; 
            userControlStatusValue2._Description = ml.ml_string(351, "Spannung Max");
            userControlStatusValue2._ValueDouble = value.USensMax / 1000.0;
            userControlStatusValue2._Unit = "V"; 
            userControlStatusValue3._Description = ml.ml_string(352, "Spannung Min");
            userControlStatusValue3._ValueDouble = value.USensMin / 1000.0;
            userControlStatusValue3._Unit = "V"; 

            userControlStatusValue4._Description = ml.ml_string(353, "Analog 1");
            userControlStatusValue4._ValueInt = value.AnalogA;
            userControlStatusValue4._Unit = "mV"; 
            userControlStatusValue5._Description = ml.ml_string(354, "Analog 2");
            userControlStatusValue5._ValueInt = value.AnalogB;
            userControlStatusValue5._Unit = "mV"; 
            userControlStatusValue6._Description = ml.ml_string(355, "Analog 3");
            userControlStatusValue6._ValueInt = value.AnalogC;
            userControlStatusValue6._Unit = "mV"; 

            userControlStatusValue7._Description = ml.ml_string(356, "Spannung Max");
            userControlStatusValue7._ValueDouble = value.UTrigMax / 1000.0;
            userControlStatusValue7._Unit = "V"; 
            userControlStatusValue8._Description = ml.ml_string(357, "Spannung Min");
            userControlStatusValue8._ValueDouble = value.UTrigMin / 1000.0;
            userControlStatusValue8._Unit = "V";

            userControlStatusValue9._Description = ml.ml_string(210, "Beschleunigung");
            // Beschleunigung 2500 becomes 2.5 in the displayed unit.
            userControlStatusValue9._ValueDouble = value.Beschleunigung / 1000.0;
            userControlStatusValue9._Unit = ml.ml_string(360, "min⁻¹/s");
            userControlStatusValue10._Description = ml.ml_string(417, "Gemessene Drehzahl");
            userControlStatusValue10._ValueInt = value.Drehzahl_un / (1000);
            userControlStatusValue10._Unit = ml.ml_string(87, "min⁻¹");
            
            userControlStatusValue18._Description = ml.ml_string(612, "Warmstarts (<24h)");
            userControlStatusValue18._ValueInt = value.Warm_start_counter;
            userControlStatusValue18._Unit = "";

            userControlStatusValue12._Description = ml.ml_string(419, "Kaltstarts Safe-µC");
            userControlStatusValue12._ValueInt = value.KaltstartSafe;
            userControlStatusValue12._Unit = "";
            userControlStatusValue13._Description = ml.ml_string(614, "Kaltstarts");
            userControlStatusValue13._ValueInt = value.KaltstartSub;
            userControlStatusValue13._Unit = "";

            userControlStatusValue11._Description = ml.ml_string(229, "Temperatur");
            // Temperatures arrive in tenths of a degree: Temp 253 gives 25.3 °C, stored in
            // _ValueDoubleEineNKS.
            userControlStatusValue11._ValueDoubleEineNKS = value.Temp / 10.0;
            userControlStatusValue11._Unit = ml.ml_string(362, "°C"); 
            userControlStatusValue14._Description = ml.ml_string(363, "Maximale Temperatur");
            userControlStatusValue14._ValueDoubleEineNKS = value.MaxTemperatur / 10.0;
            userControlStatusValue14._Unit = ml.ml_string(362, "°C");

            userControlStatusValue16._Description = ml.ml_string(364, "Strom Sollwert 1");
            // Setpoint 4000 becomes 4.0, shown with the unit mA.
            userControlStatusValue16._ValueDouble = value.StromSollwert1 / 1000.0;
            userControlStatusValue16._Unit = "mA"; 
            userControlStatusValue15._Description = ml.ml_string(365, "Strom Sollwert 2");
            userControlStatusValue15._ValueDouble = value.StromSollwert2 / 1000.0;
            userControlStatusValue15._Unit = "mA"; 
        }
        /// <summary>
        /// Fills the four version fields. The build numbers are converted to text with ToString,
        /// and the captions are re-applied with each call.
        /// </summary>
        public void SetExtVersionData(ExtVersionData value) {
            userControlStatusText6._Comment = ml.ml_string(279, "Firmware Safe-µC");
            userControlStatusText6._Value = value.VersionSafe;
            userControlStatusText7._Comment = ml.ml_string(511, "Build Safe-µC");
            userControlStatusText7._Value = value.uiReleaseSafe.ToString();
            userControlStatusText5._Comment = ml.ml_string(280, "Firmware Sub-µC");
            userControlStatusText5._Value = value.VersionSub;
            userControlStatusText9._Comment = ml.ml_string(512, "Build Sub-µC");
            userControlStatusText9._Value = value.uiReleaseNonSafe.ToString();
        }
        public void SetConfig(MMS6370ConfigData value) {

        }
        /// <summary>
        /// Disposes the designer container only on an explicit dispose, not from a finalizer, then
        /// hands off to the base class.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Without this removal, the static event would keep the disposed control alive and still
        /// call ml_UpdateControls on it.
        /// </summary>
        public void UserControlStatusServiceValues_Disposed(object sender, EventArgs e) {
            MLRuntime.MLRuntime.LanguageChanged -= ml_UpdateControls;
        }
        /// <summary>
        /// Runs on every language change. Each ml.ml_string call looks up a numbered text and falls
        /// back to the given default. It resets the version values to the placeholder text under
        /// key 510, so real versions show again only after SetExtVersionData runs. Numeric values
        /// are left unchanged. The method is virtual so a subclass can extend the refresh.
        /// </summary>
        protected virtual void ml_UpdateControls() {
            this.groupBox1.Text = ml.ml_string(315, "Sensor");
            this.groupBox2.Text = ml.ml_string(316, "Analogvergleich");
            this.groupBox3.Text = ml.ml_string(317, "Triggerschwelle");
            this.groupBox4.Text = ml.ml_string(318, "Verschiedene");
            this.groupBox5.Text = ml.ml_string(319, "Monitor Information");
            this.groupBox6.Text = ml.ml_string(5, "Analoge Ausgänge");
            this.groupBox7.Text = ml.ml_string(278, "Versionen");
            this.userControlStatusText5._Comment = ml.ml_string(280, "Firmware Sub-µC");
            this.userControlStatusText5._Value = ml.ml_string(510, "         0");
            this.userControlStatusText6._Comment = ml.ml_string(279, "Firmware Safe-µC");
            this.userControlStatusText6._Value = ml.ml_string(510, "         0");
            this.userControlStatusText7._Comment = ml.ml_string(511, "Build Safe-µC");
            this.userControlStatusText7._Value = ml.ml_string(510, "         0");
            this.userControlStatusText9._Comment = ml.ml_string(512, "Build Sub-µC");
            this.userControlStatusText9._Value = ml.ml_string(510, "         0");
            this.userControlStatusValue1._Description = ml.ml_string(252, "Spannung");
            this.userControlStatusValue10._Description = ml.ml_string(417, "Gemessene Drehzahl");
            this.userControlStatusValue11._Description = ml.ml_string(229, "Temperatur");
            this.userControlStatusValue12._Description = ml.ml_string(419, "Kaltstarts Safe-µC");
            this.userControlStatusValue13._Description = ml.ml_string(361, "Kaltstarts Sub-µC");
            this.userControlStatusValue14._Description = ml.ml_string(363, "Maximale Temperatur");
            this.userControlStatusValue15._Description = ml.ml_string(365, "Strom Sollwert 2");
            this.userControlStatusValue15._Unit = ml.ml_string(119, "mA");
            this.userControlStatusValue16._Description = ml.ml_string(364, "Strom Sollwert 1");
            this.userControlStatusValue16._Unit = ml.ml_string(119, "mA");
            this.userControlStatusValue18._Description = ml.ml_string(418, "Warmstarts Safe-µC");
            this.userControlStatusValue2._Description = ml.ml_string(351, "Spannung Max");
            this.userControlStatusValue3._Description = ml.ml_string(352, "Spannung Min");
            this.userControlStatusValue4._Description = ml.ml_string(644, "Analog A");
            this.userControlStatusValue5._Description = ml.ml_string(645, "Analog B");
            this.userControlStatusValue6._Description = ml.ml_string(646, "Analog C");
            this.userControlStatusValue7._Description = ml.ml_string(351, "Max");
            this.userControlStatusValue8._Description = ml.ml_string(352, "Min");
            this.userControlStatusValue9._Description = ml.ml_string(210, "Beschleunigung");
            this.userControlStatusValue9._Unit = ml.ml_string(360, "min⁻¹/s");
            this.userControlStatusValue10._Unit = ml.ml_string(87, "min⁻¹");
        }
        /// <summary>
        /// The path goes through the translation lookup, so each language can point to its own help
        /// file. The default is relative to the working directory.
        /// </summary>
        public string GetUrl() {
            return ml.ml_string(679, @".\help\GA_CSI_6300_3_SIS_DE.chm");
        }
        /// <summary>
        /// TopicId tells the help viewer to read GetParameter's result as a topic number.
        /// </summary>
        public HelpNavigator GetCommand() {
            return HelpNavigator.TopicId;
        }

        /// <summary>
        /// Returned as a string; it is the topic the help viewer opens when used with TopicId
        /// navigation.
        /// </summary>
        public object GetParameter() {
            return "131082";
        }
    }
}
