/*
 * Event arguments carrying a single flag, LoadConfig, which the constructor sets and which stays
 * writable afterwards.
 */
using System;

namespace Plugin_DOPS_200.Controller
{
    public class WithOrWithoutConfigArg : EventArgs
    {
        public bool LoadConfig { get { return _loadConfig; } set { _loadConfig = value; } }
        private bool _loadConfig = true;
        
        public WithOrWithoutConfigArg(bool bLoadConfig)
        {
            _loadConfig = bLoadConfig;
        }
    }   // end class
}   // end namespace 
