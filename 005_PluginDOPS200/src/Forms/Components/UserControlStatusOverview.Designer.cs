using JalsaLia.UserControlAdditions;

namespace Plugin_DOPS_300.Forms.Components
{
    partial class UserControlStatusOverview
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlStatusOverview));
            this.panel1 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonCheckValues = new System.Windows.Forms.Button();
            this.userControlStatusLed11 = new UserControlStatusLed();
            this.buttonAlarm = new System.Windows.Forms.Button();
            this.userControlStatusLed1 = new UserControlStatusLed();
            this.userControlStatusLed3 = new UserControlStatusLed();
            this.buttonWarning = new System.Windows.Forms.Button();
            this.userControlStatusLed4 = new UserControlStatusLed();
            this.userControlStatusLed2 = new UserControlStatusLed();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.userControlStatusValue1 = new UserControlStatusValue();
            this.userControlStatusLed32 = new UserControlStatusLed();
            this.userControlStatusLed15 = new UserControlStatusLed();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.userControlStatusLed5 = new UserControlStatusLed();
            this.userControlStatusLed6 = new UserControlStatusLed();
            this.userControlStatusLed10 = new UserControlStatusLed();
            this.userControlStatusLed9 = new UserControlStatusLed();
            this.userControlStatusLed8 = new UserControlStatusLed();
            this.userControlStatusLed7 = new UserControlStatusLed();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.userControlStatusText4 = new UserControlStatusText();
            this.userControlStatusText3 = new UserControlStatusText();
            this.userControlStatusText2 = new UserControlStatusText();
            this.userControlStatusText1 = new UserControlStatusText();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.userControlStatusText6 = new UserControlStatusText();
            this.userControlStatusText9 = new UserControlStatusText();
            this.panel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupBox1);
            this.flowLayoutPanel1.Controls.Add(this.groupBox8);
            this.flowLayoutPanel1.Controls.Add(this.groupBox2);
            this.flowLayoutPanel1.Controls.Add(this.groupBox4);
            this.flowLayoutPanel1.Controls.Add(this.groupBox5);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonCheckValues);
            this.groupBox1.Controls.Add(this.userControlStatusLed11);
            this.groupBox1.Controls.Add(this.buttonAlarm);
            this.groupBox1.Controls.Add(this.userControlStatusLed1);
            this.groupBox1.Controls.Add(this.userControlStatusLed3);
            this.groupBox1.Controls.Add(this.buttonWarning);
            this.groupBox1.Controls.Add(this.userControlStatusLed4);
            this.groupBox1.Controls.Add(this.userControlStatusLed2);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // buttonCheckValues
            // 
            resources.ApplyResources(this.buttonCheckValues, "buttonCheckValues");
            this.buttonCheckValues.Name = "buttonCheckValues";
            this.buttonCheckValues.UseVisualStyleBackColor = true;
            // 
            // userControlStatusLed11
            // 
            resources.ApplyResources(this.userControlStatusLed11, "userControlStatusLed11");
            this.userControlStatusLed11._Value = Led.GREY;
            this.userControlStatusLed11.Name = "userControlStatusLed11";
            // 
            // buttonAlarm
            // 
            resources.ApplyResources(this.buttonAlarm, "buttonAlarm");
            this.buttonAlarm.Name = "buttonAlarm";
            this.buttonAlarm.UseVisualStyleBackColor = true;
            // 
            // userControlStatusLed1
            // 
            resources.ApplyResources(this.userControlStatusLed1, "userControlStatusLed1");
            this.userControlStatusLed1._Value = Led.GREY;
            this.userControlStatusLed1.Name = "userControlStatusLed1";
            // 
            // userControlStatusLed3
            // 
            resources.ApplyResources(this.userControlStatusLed3, "userControlStatusLed3");
            this.userControlStatusLed3._Value = Led.GREY;
            this.userControlStatusLed3.Name = "userControlStatusLed3";
            // 
            // buttonWarning
            // 
            resources.ApplyResources(this.buttonWarning, "buttonWarning");
            this.buttonWarning.Name = "buttonWarning";
            this.buttonWarning.UseVisualStyleBackColor = true;
            // 
            // userControlStatusLed4
            // 
            resources.ApplyResources(this.userControlStatusLed4, "userControlStatusLed4");
            this.userControlStatusLed4._Value = Led.GREY;
            this.userControlStatusLed4.Name = "userControlStatusLed4";
            // 
            // userControlStatusLed2
            // 
            resources.ApplyResources(this.userControlStatusLed2, "userControlStatusLed2");
            this.userControlStatusLed2._Value = Led.GREY;
            this.userControlStatusLed2.Name = "userControlStatusLed2";
            // 
            // groupBox8
            // 
            this.groupBox8.Controls.Add(this.userControlStatusValue1);
            this.groupBox8.Controls.Add(this.userControlStatusLed32);
            this.groupBox8.Controls.Add(this.userControlStatusLed15);
            resources.ApplyResources(this.groupBox8, "groupBox8");
            this.groupBox8.Name = "groupBox8";
            this.groupBox8.TabStop = false;
            // 
            // userControlStatusValue1
            // 
            this.userControlStatusValue1._Description = "Maximale Drehzahl";
            this.userControlStatusValue1._Text = "         0";
            this.userControlStatusValue1._Unit = "min⁻¹";
            this.userControlStatusValue1._Value_UInt32 = ((uint)(0u));
            this.userControlStatusValue1._ValueDouble = 0D;
            this.userControlStatusValue1._ValueDoubleEineNKS = 0D;
            this.userControlStatusValue1._ValueInt = 0;
            resources.ApplyResources(this.userControlStatusValue1, "userControlStatusValue1");
            this.userControlStatusValue1.Name = "userControlStatusValue1";
            // 
            // userControlStatusLed32
            // 
            resources.ApplyResources(this.userControlStatusLed32, "userControlStatusLed32");
            this.userControlStatusLed32._Value = Led.GREY;
            this.userControlStatusLed32.Name = "userControlStatusLed32";
            // 
            // userControlStatusLed15
            // 
            resources.ApplyResources(this.userControlStatusLed15, "userControlStatusLed15");
            this.userControlStatusLed15._Value = Led.GREY;
            this.userControlStatusLed15.Name = "userControlStatusLed15";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.userControlStatusLed5);
            this.groupBox2.Controls.Add(this.userControlStatusLed6);
            this.groupBox2.Controls.Add(this.userControlStatusLed10);
            this.groupBox2.Controls.Add(this.userControlStatusLed9);
            this.groupBox2.Controls.Add(this.userControlStatusLed8);
            this.groupBox2.Controls.Add(this.userControlStatusLed7);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // userControlStatusLed5
            // 
            resources.ApplyResources(this.userControlStatusLed5, "userControlStatusLed5");
            this.userControlStatusLed5._Value = Led.GREY;
            this.userControlStatusLed5.Name = "userControlStatusLed5";
            // 
            // userControlStatusLed6
            // 
            resources.ApplyResources(this.userControlStatusLed6, "userControlStatusLed6");
            this.userControlStatusLed6._Value = Led.GREY;
            this.userControlStatusLed6.Name = "userControlStatusLed6";
            // 
            // userControlStatusLed10
            // 
            resources.ApplyResources(this.userControlStatusLed10, "userControlStatusLed10");
            this.userControlStatusLed10._Value = Led.GREY;
            this.userControlStatusLed10.Name = "userControlStatusLed10";
            // 
            // userControlStatusLed9
            // 
            resources.ApplyResources(this.userControlStatusLed9, "userControlStatusLed9");
            this.userControlStatusLed9._Value = Led.GREY;
            this.userControlStatusLed9.Name = "userControlStatusLed9";
            // 
            // userControlStatusLed8
            // 
            resources.ApplyResources(this.userControlStatusLed8, "userControlStatusLed8");
            this.userControlStatusLed8._Value = Led.GREY;
            this.userControlStatusLed8.Name = "userControlStatusLed8";
            // 
            // userControlStatusLed7
            // 
            resources.ApplyResources(this.userControlStatusLed7, "userControlStatusLed7");
            this.userControlStatusLed7._Value = Led.GREY;
            this.userControlStatusLed7.Name = "userControlStatusLed7";
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.userControlStatusText4);
            this.groupBox4.Controls.Add(this.userControlStatusText3);
            this.groupBox4.Controls.Add(this.userControlStatusText2);
            this.groupBox4.Controls.Add(this.userControlStatusText1);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // userControlStatusText4
            // 
            resources.ApplyResources(this.userControlStatusText4, "userControlStatusText4");
            this.userControlStatusText4._Value = "";
            this.userControlStatusText4.Name = "userControlStatusText4";
            // 
            // userControlStatusText3
            // 
            resources.ApplyResources(this.userControlStatusText3, "userControlStatusText3");
            this.userControlStatusText3._Value = "";
            this.userControlStatusText3.Name = "userControlStatusText3";
            // 
            // userControlStatusText2
            // 
            resources.ApplyResources(this.userControlStatusText2, "userControlStatusText2");
            this.userControlStatusText2._Value = "";
            this.userControlStatusText2.Name = "userControlStatusText2";
            // 
            // userControlStatusText1
            // 
            resources.ApplyResources(this.userControlStatusText1, "userControlStatusText1");
            this.userControlStatusText1._Value = "";
            this.userControlStatusText1.Name = "userControlStatusText1";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.userControlStatusText6);
            this.groupBox5.Controls.Add(this.userControlStatusText9);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // userControlStatusText6
            // 
            resources.ApplyResources(this.userControlStatusText6, "userControlStatusText6");
            this.userControlStatusText6._Value = "";
            this.userControlStatusText6.Name = "userControlStatusText6";
            // 
            // userControlStatusText9
            // 
            resources.ApplyResources(this.userControlStatusText9, "userControlStatusText9");
            this.userControlStatusText9._Value = "";
            this.userControlStatusText9.Name = "userControlStatusText9";
            // 
            // UserControlStatusOverview
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel1);
            this.Name = "UserControlStatusOverview";
            this.panel1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox8.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private UserControlStatusLed userControlStatusLed1;
        private UserControlStatusLed userControlStatusLed4;
        private UserControlStatusLed userControlStatusLed5;
        private UserControlStatusLed userControlStatusLed6;
        private UserControlStatusLed userControlStatusLed7;
        private UserControlStatusLed userControlStatusLed8;
        private UserControlStatusLed userControlStatusLed9;
        private UserControlStatusLed userControlStatusLed10;
        private UserControlStatusLed userControlStatusLed15;
        private UserControlStatusLed userControlStatusLed32;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox8;
        private UserControlStatusValue userControlStatusValue1;
        private UserControlStatusLed userControlStatusLed2;
        private UserControlStatusLed userControlStatusLed3;
        private System.Windows.Forms.GroupBox groupBox4;
        private UserControlStatusText userControlStatusText4;
        private UserControlStatusText userControlStatusText3;
        private UserControlStatusText userControlStatusText2;
        private UserControlStatusText userControlStatusText1;
        private System.Windows.Forms.GroupBox groupBox5;
        private UserControlStatusText userControlStatusText9;
        private UserControlStatusLed userControlStatusLed11;
        private UserControlStatusText userControlStatusText6;
        public System.Windows.Forms.Button buttonAlarm;
        public System.Windows.Forms.Button buttonWarning;
        public System.Windows.Forms.Button buttonCheckValues;
    }
}
