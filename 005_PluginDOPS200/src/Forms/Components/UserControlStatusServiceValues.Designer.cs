namespace Plugin_DOPS_200.Forms.Components
{
    partial class UserControlStatusServiceValues
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlStatusServiceValues));
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.userControlStatusValue3 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue2 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue1 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.userControlStatusValue6 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue5 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue4 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.userControlStatusValue8 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue7 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.userControlStatusValue15 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue16 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.userControlStatusValue14 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue13 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue12 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue11 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue18 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.userControlStatusText6 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusText7 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusText5 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusText9 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.userControlStatusValue10 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
            this.userControlStatusValue9 = new Plugin_DOPS_200.Forms.Components.UserControlStatusValue();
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
            // userControlStatusValue3
            // 
            this.userControlStatusValue3._Description = "Sensorspannung Min";
            this.userControlStatusValue3._Text = "         0";
            this.userControlStatusValue3._Unit = "V";
            this.userControlStatusValue3._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue3._ValueDouble = 0D;
            this.userControlStatusValue3._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue3._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue3, "userControlStatusValue3");
            this.userControlStatusValue3.Name = "userControlStatusValue3";
            // 
            // userControlStatusValue2
            // 
            this.userControlStatusValue2._Description = "Sensorspannung Max";
            this.userControlStatusValue2._Text = "         0";
            this.userControlStatusValue2._Unit = "V";
            this.userControlStatusValue2._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue2._ValueDouble = 0D;
            this.userControlStatusValue2._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue2._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue2, "userControlStatusValue2");
            this.userControlStatusValue2.Name = "userControlStatusValue2";
            // 
            // userControlStatusValue1
            // 
            this.userControlStatusValue1._Description = "Sensorspannung";
            this.userControlStatusValue1._Text = "         0";
            this.userControlStatusValue1._Unit = "V";
            this.userControlStatusValue1._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue1._ValueDouble = 0D;
            this.userControlStatusValue1._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue1._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue1, "userControlStatusValue1");
            this.userControlStatusValue1.Name = "userControlStatusValue1";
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
            // userControlStatusValue6
            // 
            this.userControlStatusValue6._Description = "Analog 3";
            this.userControlStatusValue6._Text = "         0";
            this.userControlStatusValue6._Unit = "mV";
            this.userControlStatusValue6._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue6._ValueDouble = 0D;
            this.userControlStatusValue6._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue6._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue6, "userControlStatusValue6");
            this.userControlStatusValue6.Name = "userControlStatusValue6";
            // 
            // userControlStatusValue5
            // 
            this.userControlStatusValue5._Description = "Analog 2";
            this.userControlStatusValue5._Text = "         0";
            this.userControlStatusValue5._Unit = "mV";
            this.userControlStatusValue5._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue5._ValueDouble = 0D;
            this.userControlStatusValue5._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue5._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue5, "userControlStatusValue5");
            this.userControlStatusValue5.Name = "userControlStatusValue5";
            // 
            // userControlStatusValue4
            // 
            this.userControlStatusValue4._Description = "Analog 1";
            this.userControlStatusValue4._Text = "         0";
            this.userControlStatusValue4._Unit = "mV";
            this.userControlStatusValue4._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue4._ValueDouble = 0D;
            this.userControlStatusValue4._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue4._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue4, "userControlStatusValue4");
            this.userControlStatusValue4.Name = "userControlStatusValue4";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.userControlStatusValue8);
            this.groupBox3.Controls.Add(this.userControlStatusValue7);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // userControlStatusValue8
            // 
            this.userControlStatusValue8._Description = "Triggerschwelle Min";
            this.userControlStatusValue8._Text = "         0";
            this.userControlStatusValue8._Unit = "V";
            this.userControlStatusValue8._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue8._ValueDouble = 0D;
            this.userControlStatusValue8._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue8._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue8, "userControlStatusValue8");
            this.userControlStatusValue8.Name = "userControlStatusValue8";
            // 
            // userControlStatusValue7
            // 
            this.userControlStatusValue7._Description = "Triggerschwelle Max";
            this.userControlStatusValue7._Text = "         0";
            this.userControlStatusValue7._Unit = "V";
            this.userControlStatusValue7._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue7._ValueDouble = 0D;
            this.userControlStatusValue7._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue7._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue7, "userControlStatusValue7");
            this.userControlStatusValue7.Name = "userControlStatusValue7";
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.userControlStatusValue15);
            this.groupBox6.Controls.Add(this.userControlStatusValue16);
            resources.ApplyResources(this.groupBox6, "groupBox6");
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.TabStop = false;
            // 
            // userControlStatusValue15
            // 
            this.userControlStatusValue15._Description = "Strom Sollwert 2";
            this.userControlStatusValue15._Text = "         0";
            this.userControlStatusValue15._Unit = "mA";
            this.userControlStatusValue15._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue15._ValueDouble = 0D;
            this.userControlStatusValue15._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue15._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue15, "userControlStatusValue15");
            this.userControlStatusValue15.Name = "userControlStatusValue15";
            // 
            // userControlStatusValue16
            // 
            this.userControlStatusValue16._Description = "Strom Sollwert 1";
            this.userControlStatusValue16._Text = "         0";
            this.userControlStatusValue16._Unit = "mA";
            this.userControlStatusValue16._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue16._ValueDouble = 0D;
            this.userControlStatusValue16._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue16._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue16, "userControlStatusValue16");
            this.userControlStatusValue16.Name = "userControlStatusValue16";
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
            // userControlStatusValue14
            // 
            this.userControlStatusValue14._Description = "Maximale Temperatur";
            this.userControlStatusValue14._Text = "         0";
            this.userControlStatusValue14._Unit = "°C";
            this.userControlStatusValue14._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue14._ValueDouble = 0D;
            this.userControlStatusValue14._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue14._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue14, "userControlStatusValue14");
            this.userControlStatusValue14.Name = "userControlStatusValue14";
            // 
            // userControlStatusValue13
            // 
            this.userControlStatusValue13._Description = "Kaltstarts";
            this.userControlStatusValue13._Text = "         0";
            this.userControlStatusValue13._Unit = "";
            this.userControlStatusValue13._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue13._ValueDouble = 0D;
            this.userControlStatusValue13._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue13._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue13, "userControlStatusValue13");
            this.userControlStatusValue13.Name = "userControlStatusValue13";
            // 
            // userControlStatusValue12
            // 
            this.userControlStatusValue12._Description = "Warmstarts";
            this.userControlStatusValue12._Text = "         0";
            this.userControlStatusValue12._Unit = "";
            this.userControlStatusValue12._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue12._ValueDouble = 0D;
            this.userControlStatusValue12._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue12._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue12, "userControlStatusValue12");
            this.userControlStatusValue12.Name = "userControlStatusValue12";
            // 
            // userControlStatusValue11
            // 
            this.userControlStatusValue11._Description = "Temperatur";
            this.userControlStatusValue11._Text = "         0";
            this.userControlStatusValue11._Unit = "°C";
            this.userControlStatusValue11._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue11._ValueDouble = 0D;
            this.userControlStatusValue11._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue11._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue11, "userControlStatusValue11");
            this.userControlStatusValue11.Name = "userControlStatusValue11";
            // 
            // userControlStatusValue18
            // 
            this.userControlStatusValue18._Description = "Warmstarts (<24h)";
            this.userControlStatusValue18._Text = "         0";
            this.userControlStatusValue18._Unit = "";
            this.userControlStatusValue18._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue18._ValueDouble = 0D;
            this.userControlStatusValue18._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue18._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue18, "userControlStatusValue18");
            this.userControlStatusValue18.Name = "userControlStatusValue18";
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
            // userControlStatusText6
            // 
            this.userControlStatusText6._Description = "Firmware Safe µC";
            this.userControlStatusText6._Text = "         0";
            this.userControlStatusText6._Unit = "";
            this.userControlStatusText6._Value_UInt32 = ((uint)(0u));
            this.userControlStatusText6._ValueDouble = 0D;
            this.userControlStatusText6._ValueDoubleEineNKS = 0D;
            this.userControlStatusText6._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusText6, "userControlStatusText6");
            this.userControlStatusText6.Name = "userControlStatusText6";
            // 
            // userControlStatusText7
            // 
            this.userControlStatusText7._Description = "Build Safe µC";
            this.userControlStatusText7._Text = "         0";
            this.userControlStatusText7._Unit = "";
            this.userControlStatusText7._Value_UInt32 = ((uint)(0u));
            this.userControlStatusText7._ValueDouble = 0D;
            this.userControlStatusText7._ValueDoubleEineNKS = 0D;
            this.userControlStatusText7._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusText7, "userControlStatusText7");
            this.userControlStatusText7.Name = "userControlStatusText7";
            // 
            // userControlStatusText5
            // 
            this.userControlStatusText5._Description = "Firmware Sub µC";
            this.userControlStatusText5._Text = "         0";
            this.userControlStatusText5._Unit = "";
            this.userControlStatusText5._Value_UInt32 = ((uint)(0u));
            this.userControlStatusText5._ValueDouble = 0D;
            this.userControlStatusText5._ValueDoubleEineNKS = 0D;
            this.userControlStatusText5._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusText5, "userControlStatusText5");
            this.userControlStatusText5.Name = "userControlStatusText5";
            // 
            // userControlStatusText9
            // 
            this.userControlStatusText9._Description = "Build Sub µC";
            this.userControlStatusText9._Text = "         0";
            this.userControlStatusText9._Unit = "";
            this.userControlStatusText9._Value_UInt32 = ((uint)(0u));
            this.userControlStatusText9._ValueDouble = 0D;
            this.userControlStatusText9._ValueDoubleEineNKS = 0D;
            this.userControlStatusText9._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusText9, "userControlStatusText9");
            this.userControlStatusText9.Name = "userControlStatusText9";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.userControlStatusValue10);
            this.groupBox4.Controls.Add(this.userControlStatusValue9);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // userControlStatusValue10
            // 
            this.userControlStatusValue10._Description = "Drehzahl unbeeinflusst";
            this.userControlStatusValue10._Text = "         0";
            this.userControlStatusValue10._Unit = "";
            this.userControlStatusValue10._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue10._ValueDouble = 0D;
            this.userControlStatusValue10._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue10._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue10, "userControlStatusValue10");
            this.userControlStatusValue10.Name = "userControlStatusValue10";
            // 
            // userControlStatusValue9
            // 
            this.userControlStatusValue9._Description = "Beschleunigung";
            this.userControlStatusValue9._Text = "         0";
            this.userControlStatusValue9._Unit = "";
            this.userControlStatusValue9._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue9._ValueDouble = 0D;
            this.userControlStatusValue9._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue9._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue9, "userControlStatusValue9");
            this.userControlStatusValue9.Name = "userControlStatusValue9";
            // 
            // $this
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

        #endregion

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
        private UserControlStatusValue userControlStatusText6;
        private UserControlStatusValue userControlStatusText7;
        private UserControlStatusValue userControlStatusText5;
        private UserControlStatusValue userControlStatusText9;
    }
}
