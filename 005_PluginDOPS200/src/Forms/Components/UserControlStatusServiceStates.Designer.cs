namespace Plugin_DOPS_300.Forms.Components
{
    partial class UserControlStatusServiceStates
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

        #region Vom Komponenten-Designer generierter Code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserControlStatusServiceStates));
            this.userControlStatusLed12 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed13 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed14 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed31 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed20 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed19 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed17 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed18 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed3 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed2 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed1 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed25 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed34 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed11 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed7 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed26 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed8 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed27 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed28 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed29 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed30 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed21 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed22 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed23 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed4 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed5 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed6 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed9 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed10 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed15 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed16 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.userControlStatusLed24 = new Plugin_DOPS_300.Forms.Components.UserControlStatusLed();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.SuspendLayout();
            // 
            // userControlStatusLed12
            // 
            resources.ApplyResources(this.userControlStatusLed12, "userControlStatusLed12");
            this.userControlStatusLed12._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed12.Name = "userControlStatusLed12";
            // 
            // userControlStatusLed13
            // 
            resources.ApplyResources(this.userControlStatusLed13, "userControlStatusLed13");
            this.userControlStatusLed13._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed13.Name = "userControlStatusLed13";
            // 
            // userControlStatusLed14
            // 
            resources.ApplyResources(this.userControlStatusLed14, "userControlStatusLed14");
            this.userControlStatusLed14._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed14.Name = "userControlStatusLed14";
            // 
            // userControlStatusLed31
            // 
            resources.ApplyResources(this.userControlStatusLed31, "userControlStatusLed31");
            this.userControlStatusLed31._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed31.Name = "userControlStatusLed31";
            // 
            // userControlStatusLed20
            // 
            resources.ApplyResources(this.userControlStatusLed20, "userControlStatusLed20");
            this.userControlStatusLed20._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed20.Name = "userControlStatusLed20";
            // 
            // userControlStatusLed19
            // 
            resources.ApplyResources(this.userControlStatusLed19, "userControlStatusLed19");
            this.userControlStatusLed19._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed19.Name = "userControlStatusLed19";
            // 
            // userControlStatusLed17
            // 
            resources.ApplyResources(this.userControlStatusLed17, "userControlStatusLed17");
            this.userControlStatusLed17._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed17.Name = "userControlStatusLed17";
            // 
            // userControlStatusLed18
            // 
            resources.ApplyResources(this.userControlStatusLed18, "userControlStatusLed18");
            this.userControlStatusLed18._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed18.Name = "userControlStatusLed18";
            // 
            // userControlStatusLed3
            // 
            resources.ApplyResources(this.userControlStatusLed3, "userControlStatusLed3");
            this.userControlStatusLed3._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed3.Name = "userControlStatusLed3";
            // 
            // userControlStatusLed2
            // 
            resources.ApplyResources(this.userControlStatusLed2, "userControlStatusLed2");
            this.userControlStatusLed2._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed2.Name = "userControlStatusLed2";
            // 
            // userControlStatusLed1
            // 
            resources.ApplyResources(this.userControlStatusLed1, "userControlStatusLed1");
            this.userControlStatusLed1._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed1.Name = "userControlStatusLed1";
            // 
            // userControlStatusLed25
            // 
            resources.ApplyResources(this.userControlStatusLed25, "userControlStatusLed25");
            this.userControlStatusLed25._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed25.Name = "userControlStatusLed25";
            // 
            // userControlStatusLed34
            // 
            resources.ApplyResources(this.userControlStatusLed34, "userControlStatusLed34");
            this.userControlStatusLed34._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed34.Name = "userControlStatusLed34";
            // 
            // userControlStatusLed11
            // 
            resources.ApplyResources(this.userControlStatusLed11, "userControlStatusLed11");
            this.userControlStatusLed11._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed11.Name = "userControlStatusLed11";
            // 
            // userControlStatusLed7
            // 
            resources.ApplyResources(this.userControlStatusLed7, "userControlStatusLed7");
            this.userControlStatusLed7._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed7.Name = "userControlStatusLed7";
            // 
            // userControlStatusLed26
            // 
            resources.ApplyResources(this.userControlStatusLed26, "userControlStatusLed26");
            this.userControlStatusLed26._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed26.Name = "userControlStatusLed26";
            // 
            // userControlStatusLed8
            // 
            resources.ApplyResources(this.userControlStatusLed8, "userControlStatusLed8");
            this.userControlStatusLed8._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed8.Name = "userControlStatusLed8";
            // 
            // userControlStatusLed27
            // 
            resources.ApplyResources(this.userControlStatusLed27, "userControlStatusLed27");
            this.userControlStatusLed27._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed27.Name = "userControlStatusLed27";
            // 
            // userControlStatusLed28
            // 
            resources.ApplyResources(this.userControlStatusLed28, "userControlStatusLed28");
            this.userControlStatusLed28._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed28.Name = "userControlStatusLed28";
            // 
            // userControlStatusLed29
            // 
            resources.ApplyResources(this.userControlStatusLed29, "userControlStatusLed29");
            this.userControlStatusLed29._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed29.Name = "userControlStatusLed29";
            // 
            // userControlStatusLed30
            // 
            resources.ApplyResources(this.userControlStatusLed30, "userControlStatusLed30");
            this.userControlStatusLed30._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed30.Name = "userControlStatusLed30";
            // 
            // userControlStatusLed21
            // 
            resources.ApplyResources(this.userControlStatusLed21, "userControlStatusLed21");
            this.userControlStatusLed21._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed21.Name = "userControlStatusLed21";
            // 
            // userControlStatusLed22
            // 
            resources.ApplyResources(this.userControlStatusLed22, "userControlStatusLed22");
            this.userControlStatusLed22._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed22.Name = "userControlStatusLed22";
            // 
            // userControlStatusLed23
            // 
            resources.ApplyResources(this.userControlStatusLed23, "userControlStatusLed23");
            this.userControlStatusLed23._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed23.Name = "userControlStatusLed23";
            // 
            // userControlStatusLed4
            // 
            resources.ApplyResources(this.userControlStatusLed4, "userControlStatusLed4");
            this.userControlStatusLed4._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed4.Name = "userControlStatusLed4";
            // 
            // userControlStatusLed5
            // 
            resources.ApplyResources(this.userControlStatusLed5, "userControlStatusLed5");
            this.userControlStatusLed5._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed5.Name = "userControlStatusLed5";
            // 
            // userControlStatusLed6
            // 
            resources.ApplyResources(this.userControlStatusLed6, "userControlStatusLed6");
            this.userControlStatusLed6._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed6.Name = "userControlStatusLed6";
            // 
            // userControlStatusLed9
            // 
            resources.ApplyResources(this.userControlStatusLed9, "userControlStatusLed9");
            this.userControlStatusLed9._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed9.Name = "userControlStatusLed9";
            // 
            // userControlStatusLed10
            // 
            resources.ApplyResources(this.userControlStatusLed10, "userControlStatusLed10");
            this.userControlStatusLed10._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed10.Name = "userControlStatusLed10";
            // 
            // userControlStatusLed15
            // 
            resources.ApplyResources(this.userControlStatusLed15, "userControlStatusLed15");
            this.userControlStatusLed15._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed15.Name = "userControlStatusLed15";
            // 
            // userControlStatusLed16
            // 
            resources.ApplyResources(this.userControlStatusLed16, "userControlStatusLed16");
            this.userControlStatusLed16._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed16.Name = "userControlStatusLed16";
            // 
            // userControlStatusLed24
            // 
            resources.ApplyResources(this.userControlStatusLed24, "userControlStatusLed24");
            this.userControlStatusLed24._Value = Plugin_DOPS_300.Forms.Components.Led.GREY;
            this.userControlStatusLed24.Name = "userControlStatusLed24";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupBox7);
            this.flowLayoutPanel1.Controls.Add(this.groupBox4);
            this.flowLayoutPanel1.Controls.Add(this.groupBox5);
            this.flowLayoutPanel1.Controls.Add(this.groupBox3);
            this.flowLayoutPanel1.Controls.Add(this.groupBox2);
            resources.ApplyResources(this.flowLayoutPanel1, "flowLayoutPanel1");
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.userControlStatusLed12);
            this.groupBox7.Controls.Add(this.userControlStatusLed13);
            this.groupBox7.Controls.Add(this.userControlStatusLed14);
            this.groupBox7.Controls.Add(this.userControlStatusLed31);
            resources.ApplyResources(this.groupBox7, "groupBox7");
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.TabStop = false;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.userControlStatusLed20);
            this.groupBox4.Controls.Add(this.userControlStatusLed19);
            this.groupBox4.Controls.Add(this.userControlStatusLed17);
            this.groupBox4.Controls.Add(this.userControlStatusLed18);
            resources.ApplyResources(this.groupBox4, "groupBox4");
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.TabStop = false;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.userControlStatusLed3);
            this.groupBox5.Controls.Add(this.userControlStatusLed2);
            this.groupBox5.Controls.Add(this.userControlStatusLed1);
            this.groupBox5.Controls.Add(this.userControlStatusLed25);
            this.groupBox5.Controls.Add(this.userControlStatusLed34);
            this.groupBox5.Controls.Add(this.userControlStatusLed11);
            this.groupBox5.Controls.Add(this.userControlStatusLed7);
            this.groupBox5.Controls.Add(this.userControlStatusLed26);
            this.groupBox5.Controls.Add(this.userControlStatusLed8);
            this.groupBox5.Controls.Add(this.userControlStatusLed27);
            this.groupBox5.Controls.Add(this.userControlStatusLed28);
            this.groupBox5.Controls.Add(this.userControlStatusLed29);
            this.groupBox5.Controls.Add(this.userControlStatusLed30);
            resources.ApplyResources(this.groupBox5, "groupBox5");
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.TabStop = false;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.userControlStatusLed21);
            this.groupBox3.Controls.Add(this.userControlStatusLed22);
            this.groupBox3.Controls.Add(this.userControlStatusLed23);
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.userControlStatusLed4);
            this.groupBox2.Controls.Add(this.userControlStatusLed5);
            this.groupBox2.Controls.Add(this.userControlStatusLed6);
            this.groupBox2.Controls.Add(this.userControlStatusLed9);
            this.groupBox2.Controls.Add(this.userControlStatusLed10);
            this.groupBox2.Controls.Add(this.userControlStatusLed15);
            this.groupBox2.Controls.Add(this.userControlStatusLed16);
            this.groupBox2.Controls.Add(this.userControlStatusLed24);
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // UserControlStatusServiceStates
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.flowLayoutPanel1);
            this.Name = "UserControlStatusServiceStates";
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupBox7.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupBox7;
        private UserControlStatusLed userControlStatusLed12;
        private UserControlStatusLed userControlStatusLed13;
        private UserControlStatusLed userControlStatusLed14;
        private UserControlStatusLed userControlStatusLed31;
        private System.Windows.Forms.GroupBox groupBox4;
        private UserControlStatusLed userControlStatusLed17;
        private UserControlStatusLed userControlStatusLed18;
        private UserControlStatusLed userControlStatusLed19;
        private UserControlStatusLed userControlStatusLed20;
        private System.Windows.Forms.GroupBox groupBox5;
        private UserControlStatusLed userControlStatusLed34;
        private UserControlStatusLed userControlStatusLed11;
        private UserControlStatusLed userControlStatusLed26;
        private UserControlStatusLed userControlStatusLed27;
        private UserControlStatusLed userControlStatusLed28;
        private UserControlStatusLed userControlStatusLed29;
        private UserControlStatusLed userControlStatusLed30;
        private System.Windows.Forms.GroupBox groupBox3;
        private UserControlStatusLed userControlStatusLed21;
        private UserControlStatusLed userControlStatusLed22;
        private UserControlStatusLed userControlStatusLed23;
        private System.Windows.Forms.GroupBox groupBox2;
        private UserControlStatusLed userControlStatusLed4;
        private UserControlStatusLed userControlStatusLed5;
        private UserControlStatusLed userControlStatusLed6;
        private UserControlStatusLed userControlStatusLed7;
        private UserControlStatusLed userControlStatusLed8;
        private UserControlStatusLed userControlStatusLed9;
        private UserControlStatusLed userControlStatusLed10;
        private UserControlStatusLed userControlStatusLed15;
        private UserControlStatusLed userControlStatusLed16;
        private UserControlStatusLed userControlStatusLed24;
        private UserControlStatusLed userControlStatusLed25;
        private UserControlStatusLed userControlStatusLed3;
        private UserControlStatusLed userControlStatusLed2;
        private UserControlStatusLed userControlStatusLed1;
    }
}
