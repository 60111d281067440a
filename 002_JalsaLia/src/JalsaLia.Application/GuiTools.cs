using System.ComponentModel;

namespace JalsaLia.Application
{
    public static class GuiTools
    {
        /// <summary>
        /// True while a designer hosts the controls, not at run time.
        /// </summary>
        public static bool DesignMode
        {
            get { return LicenseManager.UsageMode == LicenseUsageMode.Designtime; }
        }
    }
}
