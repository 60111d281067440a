/*
 * Hosts several child controls in one area, showing one at a time. Control types are registered by
 * name with AddCtrl. An instance is created only when it is first needed: by Show, by ForceLoad,
 * or one per application idle cycle after StartIdleLoad. Every created child is hidden, docked to
 * fill and added to Controls under its registered name. Later lookups find it there, so each name
 * is instantiated at most once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace JalsaLia.UICommon
{
    /// <summary>
    /// Receives the new control and the name it will carry; the control's Name is not set yet when
    /// this fires.
    /// </summary>
    public delegate void ControlLoadedEventHandler(object sender, String name, Control ctrl);

    public partial class MultiViewUserControl : UserControl
    {
        public event ControlLoadedEventHandler ControlLoaded;

        private Dictionary<String, Type> controlDictionary = new Dictionary<String, Type>();

        public MultiViewUserControl()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void StartIdleLoad()
        {
            // Calling this more than once subscribes the handler again and loads faster per idle
            // cycle.
            System.Windows.Forms.Application.Idle += new EventHandler(Application_Idle);
        }

        private int currentIndex = 0;
        private void Application_Idle(object sender, EventArgs e)
        {
            // Once every registered name has been visited the handler unsubscribes. Removing a new
            // delegate works because delegates compare equal by target and method.
            if (currentIndex >= controlDictionary.Count)
            {
                System.Windows.Forms.Application.Idle -= new EventHandler(Application_Idle);
                return;
            }

            var keys = controlDictionary.Keys.ToArray();

            // Names already created by Show or ForceLoad are returned as-is by InitCtrl, so they
            // cost nothing here.
            InitCtrl(keys[currentIndex++]);
        
        }


        public void AddCtrl(Type ctrlType, String name)
	    {
            // IsSubclassOf is false for Control itself, so only derived types are accepted. The
            // type also needs a public parameterless constructor for the later Activator call.
            if (!ctrlType.IsSubclassOf(typeof(Control)))
	        {
                throw new ArgumentException(ctrlType.Name + "is not a UserControl");
	        }
	
            if (controlDictionary.ContainsKey(name))
            {
                throw new ArgumentException("Name already exist");
            }

            controlDictionary.Add(name, ctrlType);
	    }

        public void Show(String name)
        {
            // Throws for an unregistered name not already among the children, so the check below
            // matters only for unexpected child layouts.
            InitCtrl(name); //man kann auch nicht angelegte Controls anzeigen
            if (!this.Controls.ContainsKey(name) )
            {
                throw new ArgumentException("Name doesn't exist");
            }

            Control visible = null;
            foreach (Control c in this.Controls)
            {
                if (c.Name == name)
                {
                    c.Visible = true;
                    c.Dock = DockStyle.Fill;
                    visible = c;
                }
                else
                {
                    c.Visible = false;
                }
            }

            if(visible != null)
            {
                // Index 0 moves the shown control to the front of the z-order so it draws over its
                // hidden siblings.
                this.Controls.SetChildIndex(visible, 0);
            }
        }

        public Control ForceLoad(String name)
        {
            return InitCtrl(name);
        }

        private Control InitCtrl(String name)
        {
            // Controls.ContainsKey matches by the Name given to the child below, which is what
            // makes creation happen once per name.
            if (this.Controls.ContainsKey(name))
            {
                return this.Controls[name];
            }

            if (!controlDictionary.ContainsKey(name))
            {
                throw new ArgumentException("Name doesn't exist");
            }

            // The handler runs before the control is named, hidden and docked, so these settings
            // override anything it sets for those properties.
            Control ctrl = (Control)Activator.CreateInstance(controlDictionary[name]);
            if(ControlLoaded != null)
                ControlLoaded(this, name, ctrl);
            ctrl.Name = name;
            ctrl.Visible = false;
            ctrl.Dock = DockStyle.Fill;
            // Layout of both the parent and the child is suspended so adding the docked control
            // triggers a single layout pass.
            ctrl.SuspendLayout();

            this.SuspendLayout();
            this.Controls.Add(ctrl);
            ctrl.ResumeLayout();
            this.ResumeLayout();

            return ctrl;
        }
    }
}
