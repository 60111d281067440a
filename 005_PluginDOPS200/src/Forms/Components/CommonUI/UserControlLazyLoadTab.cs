/*
 * Wraps a TabControl whose pages are registered with a UserControl type and filled only when first
 * needed. A page's control is created when the page is selected, by ShowTab or ForceLoadTab, or
 * one page per idle event after StartIdleLoad. Hidden pages stay registered, so index-based calls
 * keep working while the visible page set changes. The language-changed subscription made in the
 * constructor is removed on Disposed.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using MultiLang;

namespace Plugin_DOPS_300.Forms.Components.CommonUI
{
    public partial class UserControlLazyLoadTab : UserControl
    {
        public event TabControlLoadedEventHandler TabControlLoaded;
        public event SelectedTabChangedEventHandler SelectedTabChanged;

        /// <summary>
        /// Maps each registered page name to the type instantiated when that page is first loaded.
        /// </summary>
        private Dictionary<string, Type> controlDictionary = new Dictionary<string, Type>();
        /// <summary>
        /// All registered pages in registration order, hidden ones included; every int index the
        /// public methods take refers to this list, not to tabControl.TabPages.
        /// </summary>
        private List<TabPage> tabs = new List<TabPage>();

        public UserControlLazyLoadTab()
        {
            InitializeComponent();

            MLRuntime.MLRuntime.LanguageChanged += new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
            this.Disposed += new EventHandler(UserControlLazyLoadTab_Disposed);
        }

        public void AddTabCtrl(Type ctrlType, string name, string caption)
        {
            // IsSubclassOf is false for UserControl itself, so only derived types are accepted.
            if (!ctrlType.IsSubclassOf(typeof(UserControl)))
            {
                throw new ArgumentException(ctrlType.Name + "is not a UserControl");
            }
            if (controlDictionary.ContainsKey(name))
            {
                throw new ArgumentException("Name already exist");
            }
            controlDictionary.Add(name, ctrlType);
            tabControl.TabPages.Add(name, caption);

            tabControl.TabPages[tabControl.TabPages.Count - 1].UseVisualStyleBackColor = true;
            tabControl.TabPages[tabControl.TabPages.Count - 1].ForeColor = System.Drawing.SystemColors.ControlText;

            this.tabs.Add(tabControl.TabPages[tabControl.TabPages.Count - 1]);
        }

        public void StartIdleLoad()
        {
            Application.Idle += new EventHandler(Application_Idle);
        }

        private int currentIndex = 0;
        /// <summary>
        /// Loads at most one page per idle event, keeping the UI responsive, and unsubscribes once
        /// currentIndex reaches the number of pages currently in the tab control.
        /// </summary>
        private void Application_Idle(object sender, EventArgs e)
        {
            if (currentIndex >= tabControl.TabCount)
            {
                Application.Idle -= new EventHandler(Application_Idle);
                return;
            }
            InitTab(currentIndex++);
        }

        private void InitTab(int index)
        {
            // An index of -1 loads every registered page; a page already holding a control is
            // skipped, so repeated calls do no work.
            if (index == -1)
            {
                for (int i = 0; i < tabs.Count; i++)
                {
                    InitTab(i);
                }
                return;
            }
            if (tabs[index].Controls.Count > 0)
            {
                return;
            }
            if (controlDictionary.ContainsKey(tabs[index].Name))
            {
                UserControl ctrl = (UserControl)Activator.CreateInstance(controlDictionary[tabs[index].Name]);
                // Handlers receive the control before it is docked and added, so they can
                // configure it first.
                if (TabControlLoaded != null)
                {
                    TabControlLoaded(this, tabs[index].Name, ctrl);
                }

                ctrl.Dock = DockStyle.Fill;
                ctrl.SuspendLayout();
                tabControl.SuspendLayout();
                tabs[index].Controls.Add(ctrl);
                ctrl.ResumeLayout();
                tabControl.ResumeLayout();
            }
        }

        public void ForceLoadTab(int index)
        {
            InitTab(index);
        }

        public void ForceLoadTab(string name)
        {
            InitTab(GetIndexByName(name));
        }

        private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = GetIndexByName(tabControl.SelectedTab.Name);
            InitTab(index);
            if (SelectedTabChanged != null)
            {
                SelectedTabChanged(this, tabControl.SelectedTab.Name);
            }
        }

        public void SetCaption(int index, string value)
        {
            tabs[index].Text = value;
        }

        public void SetCaption(string name, string value)
        {
            // Hidden pages are not in TabPages, so setting a caption by name skips them silently,
            // unlike the index overload.
            if (tabControl.TabPages.ContainsKey(name))
            {
                tabControl.TabPages[name].Text = value;
            }
        }

        private int GetIndexByName(string name)
        {
            for (int i = 0; i < tabs.Count; i++)
            {
                if (tabs[i].Name == name)
                {
                    return i;
                }
            }
            // Every name-based overload goes through here, so an unknown name throws rather than
            // being ignored.
            throw new ArgumentException("Name doesn´t exist");
        }

        public void ShowTab(int index)
        {
            if (tabs[index].Controls.Count <= 0)
            {
                InitTab(index);
            }
            tabControl.SelectedTab = tabs[index];
        }

        public void ShowTab(string name)
        {
            ShowTab(GetIndexByName(name));
        }

        public void SetTabVisibility(int index, bool visible)
        {
            int oldIndex = 0;
            int newIndex = 0;

            tabControl.SuspendLayout();
            if (visible)
            {
                if (!tabControl.TabPages.Contains(tabs[index]))
                {
                    // Walks registered pages up to index, advancing newIndex past each one that is
                    // shown, so the page returns to its registration position. Example: tabs
                    // A,B,C,D with only A and D shown; showing C (index 2) matches A, then checks
                    // B and C against D without advancing, stops at oldIndex 3 and inserts at 1,
                    // giving A,C,D.
                    while (tabControl.TabPages.Count > newIndex && oldIndex <= index)
                    {
                        if (tabControl.TabPages[newIndex].Equals(tabs[oldIndex]))
                        {
                            newIndex = newIndex + 1;
                        }
                        oldIndex = oldIndex + 1;
                    }
                    tabControl.TabPages.Insert(newIndex, tabs[index]);
                }
            }
            else
            {
                // Hiding only removes the page from the tab control; it stays in tabs with any
                // loaded control, so showing it again needs no reload.
                tabControl.TabPages.Remove(tabs[index]);
            }
            tabControl.ResumeLayout();
        }

        public void SetTabVisibility(string name, bool visible)
        {
            SetTabVisibility(GetIndexByName(name), visible);
        }

        public TabPage SelectedTab
        {
            get { return tabControl.SelectedTab; }
        }

        protected virtual void ml_UpdateControls()
        {
        }

        public void UserControlLazyLoadTab_Disposed(object sender, System.EventArgs e)
        {
            MLRuntime.MLRuntime.LanguageChanged -= new MLRuntime.MLRuntime.LanguageChangedDelegate(ml_UpdateControls);
        }
    }
}
