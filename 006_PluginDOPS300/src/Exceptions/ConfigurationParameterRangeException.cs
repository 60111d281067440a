/*
 * Range error that carries only a message text, with no stored values.
 */
using System;

namespace Plugin_DOPS_300.Exceptions
{
    public class ConfigurationParameterRangeException : Exception
    {
        public ConfigurationParameterRangeException(string msg) : base(msg)
        {
        }
    }
}
